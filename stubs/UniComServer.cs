// Stand-in for the back end's UniCom server, which this repository does not hold. It listens on
// 127.0.0.1 and answers each POST with the object it was sent, opened and packed again with UniCom.
// The tests and the example compile it from here.
using System;
using System.Net;
using System.Threading;
using RalraVel.Tools;

namespace RalraVel.Stubs
{
  public class UniComServer : IDisposable
  {
    private readonly HttpListener listener = new HttpListener();

    public UniComServer(int port)
    {
      listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
      listener.Start();
      new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
      while (true)
      {
        HttpListenerContext ctx;
        try
        {
          ctx = listener.GetContext();
        }
        catch (Exception)
        {
          return; // disposed
        }
        using (var response = ctx.Response)
        {
          try
          {
            var uniCom = UniCom.UnPackToUniCom(ctx.Request.InputStream.ReadAllBytes());
            var buff = UniCom.Pack(UniCom.UnPackToData<object>(uniCom));
            response.ContentLength64 = buff.Length;
            response.OutputStream.WriteAllBytes(buff);
          }
          catch (Exception)
          {
            response.StatusCode = 400;
          }
        }
      }
    }

    public void Dispose()
    {
      listener.Close();
    }
  }
}
