/*
 * Maps file extensions to MIME types through a fixed, process-wide list of entries, each holding
 * an extension in lower case without a dot, one or more MIME types and a Czech description. The
 * single public lookup strips one leading dot and finds the first entry whose extension matches
 * regardless of case. It returns that entry's first MIME type, so the order of types inside each
 * entry decides the default. A null or empty argument throws, while an unknown extension returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalraVel
{
  /// <summary>
  /// All shown members are static, so the class keeps no per-instance state.
  /// </summary>
  public class MimeTypy
  {
    #region "inner class"

    /// <summary>
    /// One row of the table; it is private, so rows can only be reached through the lookup below.
    /// </summary>
    private class MTyp
    {
      public string Pripona { get; set; }
      /// <summary>
      /// The lookup reads only the first element; later elements are alternative types for the same
      /// extension.
      /// </summary>
      public string[] MimeTypy { get; set; }
      public string Popis { get; set; }
      public MTyp(string prip, string[] typy, string popis)
      {
        Pripona = prip;
        this.MimeTypy = typy;
        Popis = popis;
      }
    }

    #endregion

    /// <summary>
    /// Built once when the class is first used and not changed afterwards by the shown code.
    /// Extensions in the list are unique, but the lookup takes the first match, so a duplicate
    /// added further down would never be returned. Several extensions share the same types, e.g.
    /// jpg, jpeg and jfif all default to image/jpeg.
    /// </summary>
    private static readonly List<MTyp> mimeTypes = new List<MTyp> {
      new MTyp("cer",new[] {"application/x-x509-ca-cert"},"Certifikát"),
      new MTyp("crt",new[] {"application/x-x509-ca-cert"},"Certifikát"),
      new MTyp("der",new[] {"application/x-x509-ca-cert"},"Certifikát"),
      new MTyp("doc",new[] {"application/msword"},"MS Word 97-2003"),
      new MTyp("docx",new[] {"application/vnd.openxmlformats-officedocument.wordprocessingml.document"},"MS Word od verze 2007"),
      new MTyp("dbf",new[] {"application/octet-stream"},"ESRI Shapefile/dBase Datafile"),
      new MTyp("dgn",new[] {"application/octet-stream"},"Bentley MicroStation Format"),
      new MTyp("dwg",new[] {"image/vnd.dwg"},"AutoCAD Drawing"),
      new MTyp("edi",new[] {"application/edifact", "application/edi-x12", "application/edi-consent","text/plain",
                      "text/xml", "application/xml" },
               "mezinárodní standard EDIFACT, standardy ODETTE a EANCOM pro elektronickou výměnu obchodních dokumentů"),
      new MTyp("fo",new[] {"application/vnd.software602.filler.form+xml", "application/xml"},"602XML formulář"),
      new MTyp("gfs",new[] {"application/xml", "text/xml"},"Geography Markup Language Document"),
      new MTyp("gif",new[] {"image/gif"},"Graphics Interchange Format Image"),
      new MTyp("gml",new[] {"application/xml", "text/xml"},"Geography Markup Language Document"),
      new MTyp("html",new[] {"text/html"},"HyperText Markup Language Document"),
      new MTyp("htm",new[] {"text/html"},"HyperText Markup Language Document"),
      new MTyp("isdoc",new[] {"text/isdoc"},"od verze 5.2"),
      new MTyp("isdocx",new[] {"text/isdocx"},"od verze 5.2"),
      new MTyp("jfif",new[] {"image/jpeg", "image/pjpeg"},"JPEG File Interchange Format Image"),
      new MTyp("jpeg",new[] {"image/jpeg", "image/pjpeg"},"Joint Photographic Experts Group Format Image"),
      new MTyp("jpg",new[] {"image/jpeg", "image/pjpeg"},"Joint Photographic Experts Group Format Image"),
      new MTyp("mpeg",new[] {"video/mpeg", "video/mpeg1", "video/mpeg2", 
                      "video/mpg"},"Motion Picture Experts Group Format Video"),
      new MTyp("mpeg1",new[] {"video/mpeg", "video/mpeg1", "video/mpeg2", 
                      "video/mpg"},"Motion Picture Experts Group Format Video"),
      new MTyp("mpeg2",new[] {"video/mpeg", "video/mpeg1", "video/mpeg2", 
                      "video/mpg"},"Motion Picture Experts Group Format Video"),
      new MTyp("mpg",new[] {"video/mpeg", "video/mpeg1", "video/mpeg2", 
                      "video/mpg"},"Motion Picture Experts Group Format Video"),
      new MTyp("mp2",new[] {"audio/mpeg"},"Motion Picture Experts Group Layer II Format Audio"),
      new MTyp("mp3",new[] {"audio/mpeg"},"Motion Picture Experts Group Layer III Format Audio"),
      new MTyp("odp",new[] {"application/vnd.oasis.opendocument.presentation"},"Open Office prezentace"),
      new MTyp("ods",new[] {"application/vnd.oasis.opendocument.spreadsheet"},"Open Office spreadsheet"),
      new MTyp("odt",new[] {"application/vnd.oasis.opendocument.text"},"Open Office dokument"),
      new MTyp("pdf",new[] {"application/pdf"},"Formát PDF i PDF/A"),
      new MTyp("pk7",new[] {"application/pkcs7-mime", "application/x-pkcs7-mime"},"Formáty podpisů dle PKCS#7"),
      new MTyp("png",new[] {"image/png","image/x-png"},"Portable Network Graphics Format Image"),
      new MTyp("ppt",new[] {"application/vnd.ms-powerpoint"},"MS PowerPoint 97-2003"),
      new MTyp("pptx",new[] {"application/vnd.openxmlformats-officedocument.presentationml.presentation"},"MS PowerPoint od verze 2007"),
      new MTyp("prj",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("p7b",new[] {"application/pkcs7-certificates", "application/pkcs7-mime", "application/x-pkcs7-certificates"},"Certifikáty dle PKCS#7"),
      new MTyp("p7c",new[] {"application/pkcs7-mime", "application/x-pkcs7-mime"},"Formáty podpisů dle PKCS#7"),
      new MTyp("p7f",new[] {"application/pkcs7-signature"},"Formáty podpisů dle PKCS#7"),
      new MTyp("p7m",new[] {"application/pkcs7-mime", "application/x-pkcs7-mime"},"Formáty podpisů dle PKCS#7"),
      new MTyp("p7s",new[] {"application/pkcs7-signature","application/x-pkcs7-signature"},"Formáty podpisů dle PKCS#7"),
      new MTyp("qix",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("rtf",new[] {"application/msword", "text/rtf", "application/rtf"},"Rich Text Format Document"),
      new MTyp("sbn",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("sbx",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("shp",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("shx",new[] {"application/octet-stream"},"ESRI Shapefile"),
      new MTyp("tiff",new[] {"image/tiff"},"Tagged Image File Format"),
      new MTyp("tif",new[] {"image/tiff"},"Tagged Image File Format"),
      new MTyp("tst",new[] {"application/timestamp-reply"},"Časové razítko"),
      new MTyp("tsr",new[] {"application/timestamp-reply"},"Časové razítko"),
      new MTyp("txt",new[] {"text/plain"},"Textový soubor"),
      new MTyp("wav",new[] {"audio/wav", "audio/wave", 
                      "audio/x-wav"},"Waveform audio file format"),
      new MTyp("xls",new[] {"application/vnd.ms-excel"},"MS Excel 97-2003"),
      new MTyp("xlsx",new[] {"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"},"MS Excel od verze 2007"),
      new MTyp("xml",new[] {"application/xml", "text/xml"},"Extensible Markup Language Format Document"),
      new MTyp("xsd",new[] {"application/xml", "text/xml"},"XML Schema Definition Format Document"),
      new MTyp("zfo",new[] {"application/vnd.software602.filler.form-xml-zip"},"602XML formulář nebo datová zpráva"),
    };

    /// <summary>
    /// Na základě přípony (bez tečky a bez rozlišování velikosti) vrati defaultní mime typ.
    /// </summary>
    public static string VratDefaultMimeProPriponu(string pripona)
    {
      // Null and empty are rejected with an exception rather than returning null, so callers can
      // tell a missing argument from an unknown extension.
      if (string.IsNullOrEmpty(pripona))
        throw new ApplicationException("Nebyla předána přípona pro zjištění mime typu.");
      // Only one dot is removed: ".PDF" becomes "PDF" and then matches "pdf", but "..pdf" becomes
      // ".pdf" and finds nothing.
      if (pripona.StartsWith("."))
        pripona = pripona.Substring(1);
      // The invariant-culture, case-insensitive comparison keeps the match independent of the
      // user's regional settings; the list is scanned in order on every call.
      var ret = mimeTypes.FirstOrDefault(k => k.Pripona.Equals(pripona, StringComparison.InvariantCultureIgnoreCase));
      // For "edi" the entry lists six types and the result is the first one,
      // "application/edifact"; every row has at least one type, so index 0 is always present.
      if (ret == null)
        return null;
      else
        return ret.MimeTypy[0];
    }
  }

}
