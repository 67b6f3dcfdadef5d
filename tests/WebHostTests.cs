/*
 * Hosts a throwaway web application in-process so that WebConfigTools and BaseButtonsTools run
 * against a real HttpContext. WebApp.Create writes a temporary folder with a web.config and copies
 * the needed assemblies into bin. It returns a WebApp proxy living in the hosted AppDomain, and
 * each call on that proxy builds a fresh HttpContext there before running a helper.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using RalraVel.Tools;
using Xunit;

namespace RalraVel.Tests
{
  /// <summary>
  /// Runs inside a web application that Mono's System.Web hosts in-process; the test plays the host.
  /// </summary>
  public class WebApp : MarshalByRefObject
  {
    /// <summary>
    /// Fakes a POST whose form-urlencoded body is fully preloaded, so Request.Form is parsed from
    /// these bytes with no connection behind it.
    /// </summary>
    class FormRequest : SimpleWorkerRequest
    {
      readonly byte[] body;

      public FormRequest(string form) : base("", "", new StringWriter())
      {
        // ASCII is enough because the form text arrives already URL-encoded, as %7C for the pipe
        // shows.
        body = Encoding.ASCII.GetBytes(form);
      }

      public override string GetHttpVerbName() { return "POST"; }
      public override byte[] GetPreloadedEntityBody() { return body; }
      public override bool IsEntireEntityBodyIsPreloaded() { return true; }

      public override string GetKnownRequestHeader(int index)
      {
        // Only content type and length are supplied here; every other header comes from the base
        // request.
        if (index == HeaderContentType)
          return "application/x-www-form-urlencoded";
        if (index == HeaderContentLength)
          return body.Length.ToString();
        return base.GetKnownRequestHeader(index);
      }
    }

    public string ReadSettings(string key)
    {
      // Each call sets a fresh HttpContext.Current on the hosted domain's thread before the helper
      // runs.
      HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
      return new WebConfigTools().ReadSettings(key);
    }

    /// <summary>
    /// IsKeyExist with indexof true and false, and GetId, of a posted form.
    /// </summary>
    public Tuple<bool, bool, int> PostButton(string form, string key)
    {
      HttpContext.Current = new HttpContext(new FormRequest(form));
      var request = new HttpRequestWrapper(HttpContext.Current.Request);
      return Tuple.Create(BaseButtonsTools.IsKeyExist(request, key, true), BaseButtonsTools.IsKeyExist(request, key, false),
        BaseButtonsTools.GetId(request.Form.Keys, key));
    }

    public static WebApp Create(string appSettings)
    {
      // A Guid-named folder per call keeps separate apps in one run from sharing a web.config.
      var dir = Path.Combine(Path.GetTempPath(), "ralravel-web-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(dir, "bin"));
      File.WriteAllText(Path.Combine(dir, "web.config"),
        "<?xml version=\"1.0\"?>\n<configuration>\n" + appSettings + "</configuration>\n");
      // Both this test assembly and the one holding WebConfigTools go into bin so the hosted
      // domain can load WebApp and the helpers.
      foreach (var type in new[] { typeof(WebApp), typeof(WebConfigTools) })
        File.Copy(type.Assembly.Location, Path.Combine(dir, "bin", Path.GetFileName(type.Assembly.Location)));
      // WebApp derives from MarshalByRefObject, so the object returned is a proxy into the new
      // domain and calls run there.
      return (WebApp)ApplicationHost.CreateApplicationHost(typeof(WebApp), "/", dir);
    }
  }

  public class WebHostTests
  {
    [Fact]
    public void ReadSettings_FromTheApplicationsWebConfig()
    {
      // Two keys are written into appSettings and read back through the hosted app.
      var app = WebApp.Create("<appSettings>\n<add key=\"Firma\" value=\"Ralra\" />\n<add key=\"Port\" value=\"8080\" />\n</appSettings>\n");
      Assert.Equal("Ralra", app.ReadSettings("Firma"));
      Assert.Equal("8080", app.ReadSettings("Port"));

      var empty = WebApp.Create("");
      // With no appSettings in web.config, ReadSettings is expected to throw a message starting
      // with Settings not found in webconfig.
      Assert.StartsWith("Settings not found in webconfig", Assert.Throws<Exception>(() => empty.ReadSettings("Firma")).Message);
    }

    [Fact]
    public void ButtonKey_OfAPostedForm()
    {
      var app = WebApp.Create("");
      // %7C decodes to the pipe, so the posted key is the delete button with id 42.
      // Contains-matching finds it, while whole-key matching does not.
      var res = app.PostButton("name=x&submit_button_delete%7C42=Smazat", Constants.SubmitButtonDelete);
      Assert.True(res.Item1);
      Assert.False(res.Item2);
      Assert.Equal(42, res.Item3);
    }
  }
}
