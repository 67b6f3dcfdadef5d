/*
 * Runs HttpCom against a UniComServer on a free loopback port. It checks a round trip and the
 * order of the six events, a cancel raised from a progress handler, and a post to a port where
 * nothing listens; each using block closes its server's listener when the test ends.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using RalraVel.Stubs;
using RalraVel.Tools;
using Xunit;

namespace RalraVel.Tests
{
  public class HttpComTests
  {
    static int FreePort()
    {
      // Port 0 lets the system pick an unused port, and the listener is stopped at once so the
      // server can bind it.
      var l = new TcpListener(IPAddress.Loopback, 0);
      l.Start();
      var port = ((IPEndPoint)l.LocalEndpoint).Port;
      l.Stop();
      return port;
    }

    [Fact]
    public void PostAndWait_RoundTrip_EventsInOrder()
    {
      var port = FreePort();
      using (new UniComServer(port))
      {
        var com = new HttpCom();
        var events = new List<string>();
        int requestPerc = 0, responsePerc = 0;
        com.RequestBegin += () => events.Add("RequestBegin");
        // Only the first progress call adds an event, so each progress kind appears once however
        // often it fires; the last value is kept to check it ends at 100.
        com.RequestProgress += p => { if (requestPerc == 0) events.Add("RequestProgress"); requestPerc = p; };
        com.RequestFinish += () => events.Add("RequestFinish");
        com.ResponseStart += () => events.Add("ResponseStart");
        com.ResponseProgress += p => { if (responsePerc == 0) events.Add("ResponseProgress"); responsePerc = p; };
        com.ResponseFinish += () => events.Add("ResponseFinish");

        var sent = new[] { "a", "Žluťoučký", "" };
        Assert.Equal(sent, com.PostAndWait<string[]>("http://127.0.0.1:" + port + "/", sent));
        Assert.Equal(new[] { "RequestBegin", "RequestProgress", "RequestFinish", "ResponseStart", "ResponseProgress", "ResponseFinish" }, events);
        Assert.Equal(100, requestPerc);
        Assert.Equal(100, responsePerc);
      }
    }

    [Fact]
    public void Cancel_FromProgress_ThrowsCanceledWithUrl()
    {
      var port = FreePort();
      var url = "http://127.0.0.1:" + port + "/";
      using (new UniComServer(port))
      {
        var com = new HttpCom();
        Action<int> cancel = p => com.Cancel();
        com.RequestProgress += cancel;
        // The handler cancels mid-request, so PostAndWait is expected to throw
        // HttpComCanceledException carrying the posted URL.
        Assert.Equal(url, Assert.Throws<HttpComCanceledException>(() => com.PostAndWait<string[]>(url, new[] { "a" })).Url);
        com.RequestProgress -= cancel;
        // With the handler removed, the same HttpCom must post normally, so a cancel does not
        // leave it unusable.
        Assert.Equal(new[] { "b" }, com.PostAndWait<string[]>(url, new[] { "b" }));
      }
    }

    [Fact]
    public void NothingListening_ThrowsWithInnerCause()
    {
      // Nothing binds the port FreePort returns, so the connect fails; the test expects an
      // ApplicationException wrapping that WebException.
      var ex = Assert.Throws<ApplicationException>(() => new HttpCom().PostAndWait<string[]>("http://127.0.0.1:" + FreePort() + "/", new[] { "a" }));
      Assert.Equal(WebExceptionStatus.ConnectFailure, Assert.IsType<WebException>(ex.InnerException).Status);
    }
  }
}
