/*
 * Stateless string helpers used across the program: joining that skips empty parts, Czech plural
 * selection, length limiting, HTML line-break conversion, Deflate compression of UTF-8 text,
 * formatting shortcuts and raw byte conversions. Most methods stand alone; the overloads of
 * JoinIfNotEmpty and the Zip/UnZip pair work together. The only shared field is a comparer
 * instance that sorts null and empty strings last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Globalization;

namespace RalraVel
{
  public static class StringExt
  {
    /// <summary>
    /// One shared instance; the comparer holds no state, so any sort can reuse it.
    /// </summary>
    public static IComparer<string> NullOrEmptyLastComparer = new StrCompEmptyLast();

    class StrCompEmptyLast : IComparer<string>
    {
      /// <summary>
      /// Null and empty count as equal and sort after every non-empty string, e.g. sorting "b", "",
      /// "a", null gives "a", "b" and then the two empties; non-empty strings use string.CompareTo,
      /// which depends on the current culture.
      /// </summary>
      public int Compare(string x, string y)
      {
        if (String.IsNullOrEmpty(x) && String.IsNullOrEmpty(y))
          return 0;
        else if (String.IsNullOrEmpty(x))
          return 1;
        else if (String.IsNullOrEmpty(y))
          return -1;
        else
          return x.CompareTo(y);
      }
    }

    public static string JoinIfNotEmpty(string clue, params string[] toJoin)
    {
      return JoinIfNotEmpty(clue, toJoin.AsEnumerable());
    }

    public static string JoinIfNotEmpty(string clue, IEnumerable<string> toJoin)
    {
      // Null and empty items are dropped before joining, so "a", "", null, "b" with ", " gives "a,
      // b" instead of "a, , , b".
      var f = toJoin.Where(tj => !string.IsNullOrEmpty(tj));
      return String.Join(clue, f);
    }

    public static string JoinIfNotEmptyWithSpecLast(string clue, string clueLast, IEnumerable<string> toJoin)
    {
      var f = toJoin.Where(s => !String.IsNullOrEmpty(s));
      // The filter is lazy and each Count, Take and Last runs it again, so the source is
      // enumerated several times and must yield the same items each time.
      if (f.Count() == 0)
        return "";
      else if (f.Count() == 1)
        return f.First();
      else
      {
        // Example: "a", "b", "c" with ", " and " and " gives "a, b" here and then "a, b and c".
        string ret = String.Join(clue, f.Take(f.Count() - 1));
        ret += clueLast + f.Last();
        return ret;
      }
    }

    public static string IfNullOrEmptyReturn(this string s1, string s2)
    {
      if (string.IsNullOrEmpty(s1))
        return s2;
      else
        return s1;
    }

    /// <summary>
    /// Jsou přípony cz. Pokud je jejich hodnota nulová vrací desáté. Jinak podle posledních číslic dělá desáté nebo stovky.
    /// Příklady
    /// 0 záznamů; 100 záznamů
    /// 1 záznam; 201 záznam
    /// 101 záznam; 278 záznamů
    /// 113 záznamů
    /// 132 záznamy
    /// 2 záznamy
    /// 56 záznamů
    /// </summary>
    /// <param name="jedna">Tvar pro číslo končící jedničkou (kromě výjimky 11)</param>
    /// <param name="doPeti">Tvar pro číslo končící 2,3,4</param>
    /// <param name="nadPet">Tvar pro číslo končící 5,6,7,8,9,0 a taky 11,12,13,14</param>
    public static string Cislovani(int c, string jedna, string doPeti, string nadPet)
    {
      // The teens 11 to 14, also inside larger numbers such as 111 or 212, take the many-form
      // before the last digit is looked at; e.g. 112 gives nadPet, 132 ends in 2 and gives doPeti,
      // 201 ends in 1 and gives jedna.
      int mo100 = c % 100;
      if (mo100 >= 11 && mo100 <= 14)
        return nadPet;
      int mo = c % 10;
      if (mo == 0)
        return nadPet;
      else if (mo == 1)
        return jedna;
      else if (mo < 5)
        return doPeti;
      else
        return nadPet;
    }

    public static string JednotneMnozne(this string[] jm, int cnt)
    {
      // Only exactly 1 picks the first element; 0 and every other count pick the second, so the
      // array needs at least two elements.
      if (cnt == 1)
        return jm[0];
      else
        return jm[1];
    }

    public static string Truncate(this string source, int length)
    {
      // Null and empty come back unchanged; otherwise the first length characters are kept.
      if (String.IsNullOrEmpty(source))
        return source;

      if (source.Length > length)
        source = source.Substring(0, length);

      return source;
    }

    public static string TruncateEnd(this string source, int length)
    {
      if (String.IsNullOrEmpty(source))
        return source;

      // Keeps the last characters: "abcdef" with length 2 gives "ef".
      if (source.Length > length)
        source = source.Substring(source.Length - length);

      return source;
    }

    public static string Limit(this string source, int length, string znackaLimitu)
    {
      if (String.IsNullOrEmpty(source))
        return source;

      // The marker is appended after the cut, so the result exceeds length by the marker's length,
      // e.g. "abcdef", 3, "..." gives "abc...".
      if (source.Length > length)
        source = source.Substring(0, length) + znackaLimitu;

      return source;
    }

    public static string Repeat(this string s, int n)
    {
      // Each repetition contributes all characters of s: "ab" repeated 3 times gives "ababab"; n
      // of 0 gives an empty string.
      return new string(Enumerable.Range(0, n).SelectMany(x => s).ToArray());
    }

    public static string Repeat(this char c, int n)
    {
      return new string(c, n);
    }

    public static string SpToNbSp(this string src)
    {
      return src.Replace(" ", "&nbsp;");
    }

    public static string NLToBR(this string src)
    {
      // The full platform newline is replaced first, so a "\r\n" pair on Windows becomes one tag;
      // handling "\n" first would leave a stray "\r" before each tag.
      string tgt = src.Replace(Environment.NewLine, "<br />");
      tgt = tgt.Replace("\n", "<br />");
      return tgt;
    }

    public static string BRToNL(this string src)
    {
      // Only these three exact lower-case spellings are recognised; others such as "<BR>" or
      // "<br/>" stay in the text.
      string tgt = src.Replace("</br>", Environment.NewLine);
      tgt = tgt.Replace("<br>", Environment.NewLine);
      tgt = tgt.Replace("<br />", Environment.NewLine);
      return tgt;
    }

    /// <summary>
    /// Vrátí index v params nebo -1
    /// </summary>
    public static int IndexIn(this string str, params string[] pars) 
    {
      // Exact, case-sensitive match; the first matching position wins.
      return Array.IndexOf(pars, str);
    }

    public static byte[] Zip(this string str)
    {
      using (var msi = new MemoryStream())
      {
        // The output is raw Deflate data without a gzip or zlib header, so it must be read with a
        // raw Deflate reader such as UnZip below.
        using (var dfs = new DeflateStream(msi, CompressionMode.Compress)) 
        {
          using (var sw = new StreamWriter(dfs, Encoding.UTF8))
          {
            sw.Write(str);
          }
        }

        // The writer and the Deflate stream are disposed before this point, which flushes the last
        // compressed bytes into msi; MemoryStream.ToArray still works after the stream is closed.
        return msi.ToArray();
      }
    } //zip

    public static string UnZip(this byte[] input)
    {

      using (var output = new MemoryStream(input))
      {
        using (var dfs = new DeflateStream(output, CompressionMode.Decompress))
        {
          using (var streamReader = new StreamReader(dfs, Encoding.UTF8))
          {
            // Reads the whole decompressed text as UTF-8, the encoding Zip writes.
            return streamReader.ReadToEnd();
          }
        }
      }

    } //un zip

    public static string Fmt(this string fmt, params object[] args) 
    {
      return string.Format(fmt, args);
    }


    public static string FmtInvariant(this string fmt, params object[] args) 
    {
      return string.Format(CultureInfo.InvariantCulture, fmt, args);
    }

    public static string FmtReplace(this string fmt, params object[] args)
    {
      var allSb = new StringBuilder(fmt);
      for (int i = 0; i < args.Length; i++)
      {
        object a = args[i];
        // Replaces the literal markers "{0}", "{1}" and so on, so unlike string.Format other
        // braces and format items such as "{0:N2}" stay untouched; text inserted for an earlier
        // index is also searched for later markers.
        allSb.Replace("{" + i + "}", a.ToString());
      }
      return allSb.ToString();
    }

    public static string RemoveIllegalFilenameChars(this string inStr)
    {
      var ret = inStr;
      // Each invalid character becomes a space and then every dot is removed, so "a.b" gives "ab";
      // the set of invalid characters depends on the operating system.
      foreach (char c in Path.GetInvalidFileNameChars())
        ret = ret.Replace(c.ToString(), " ");
      ret = ret.Replace(".", "");
      return ret;
    }

    public static byte[] GetBytes(string str)
    {
      //Unicode
      byte[] bytes = new byte[str.Length * sizeof(char)];
      // Copies the raw UTF-16 code units, two bytes per character in the machine's byte order,
      // with no byte-order mark; GetString below reverses this.
      Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
      return bytes;
    }

    public static string GetString(byte[] bytes)
    {
      //Unicode
      char[] chars = new char[bytes.Length / sizeof(char)];
      Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
      return new string(chars);
    }

    public static bool AllNullOrEmpty(params string[] args)
    {
      foreach (var item in args)
        if (String.IsNullOrEmpty(item) == false)
          return false;
      // With no arguments the loop never runs and the result is true.
      return true;
    }

    public static bool AnyNullOrEmpty(params string[] args)
    {
      foreach (var item in args)
        if (String.IsNullOrEmpty(item) == true)
          return true;
      // With no arguments the result is false.
      return false;
    }

    /// <summary>
    /// Bere v potaz taky češtinu, protože bere bez diakritiky, kdežto string.ToUpper bere v potaz jazyk systému :(
    /// </summary>
    public static bool ComplexContains(string source, string value)
    {
      // IgnoreNonSpace drops diacritic marks, IgnoreSymbols drops spaces and punctuation and case
      // is ignored under the invariant culture, so "Příliš" contains "PRILIS".
      int index = CultureInfo.InvariantCulture.CompareInfo.IndexOf(source, value, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreSymbols);
      return index != -1;
    }

  }
}
