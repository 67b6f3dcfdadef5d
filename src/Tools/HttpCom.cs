/*
 * Sends a serialized object as an HTTP POST and blocks the caller until the asynchronous request
 * and response chain ends. PostAndWait packs the data with UniCom, Post starts the request,
 * GetRequestStreamCallback writes the body and starts the response, and GetResponseCallback reads
 * the reply into outBuff; each way that chain can end sets allDone. Progress events report whole
 * percentages after every 100 kB chunk. Cancel only raises a flag that CopyTo checks between
 * chunks, and every Post resets the shared per-call fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using System.IO;

namespace RalraVel.Tools
{
  public class HttpCom
  {
    /// <summary>
    /// Events fire in send order; all of them except RequestBegin are raised from asynchronous
    /// callbacks, not from the caller's thread.
    /// </summary>
    public event Action RequestBegin;
    public event Action<int> RequestProgress;
    public event Action RequestFinish;

    public event Action ResponseStart;
    public event Action<int> ResponseProgress;
    public event Action ResponseFinish;

    /// <summary>
    /// Last error caught by a callback; it stays null for a run that succeeds, because Post clears
    /// it.
    /// </summary>
    public Exception Exception { get { return exception; } }
    public byte[] Response { get { return outBuff; } }

    /// <summary>
    /// After the wait, a transport error is rethrown first, wrapped in ApplicationException, then
    /// cancellation as HttpComCanceledException; a reply whose deserialization throws is reported
    /// as HttpComInvalidResponse with its text.
    /// </summary>
    public T PostAndWait<T>(string url, object data)
    {
      // Created before Post so the callbacks, which may run at once, always have an event to set.
      allDone = new ManualResetEvent(false);
      byte[] buff = UniCom.Pack(data);
      Post(url, buff);
      allDone.WaitOne();
      if (exception != null) throw new ApplicationException(StringExt.Fmt("Při komunikaci došlo k chybě {0}.", url), exception);
      if (canceled) throw new HttpComCanceledException(url);
      UniCom response = null;
      try
      {
        response = UniCom.UnPackToUniCom(outBuff);
      }
      catch (Exception ex)
      {
        Encoding encoding = Encoding.UTF8; // default encoding
        // The decoded text goes into the exception, so a non-UniCom reply such as an error page
        // stays readable.
        if (!string.IsNullOrEmpty(outBuffCharSet)) encoding = Encoding.GetEncoding(outBuffCharSet);
        string respText = encoding.GetString(outBuff);
        throw new HttpComInvalidResponse(respText, ex);
      }
      return UniCom.UnPackToData<T>(response);
    }

    /// <summary>
    /// Only requests a stop; a copy in progress stops after its current chunk, and a cancel made
    /// after both copies end has no effect.
    /// </summary>
    public void Cancel()
    {
      cancelRequest = true;
    }

    private byte[] inBuff;
    private byte[] outBuff;
    private string outBuffCharSet = null;
    private ManualResetEvent allDone;
    private Exception exception = null;
    /// <summary>
    /// cancelRequest is what the caller asked for; canceled records that CopyTo actually stopped
    /// early.
    /// </summary>
    private bool cancelRequest = false;
    private bool canceled = false;

    /// <summary>
    /// Resets the per-call state, keeps the body in inBuff for the request callback and starts the
    /// asynchronous chain.
    /// </summary>
    private void Post(string url, byte[] data)
    {
      exception = null;
      cancelRequest = false;
      canceled = false;
      WebRequest request = WebRequest.Create(url);
      request.Method = "POST";
      request.ContentType = "application/x-www-form-urlencoded";
      request.ContentLength = data.Length;
      inBuff = data;
      if (RequestBegin != null) RequestBegin();
      request.BeginGetRequestStream(new AsyncCallback(GetRequestStreamCallback), request);
    }


    private void GetRequestStreamCallback(IAsyncResult asynchronousResult)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;

        // pripojeni klienta
        using (Stream postStream = request.EndGetRequestStream(asynchronousResult))
        {
          // zapisovani dat post pozadavkem
          WriteAllBytes(postStream, inBuff, inBuff.Length, RequestProgress);
          postStream.Close();
          // kontrola pozadavku na preruseni komunikace (stornovani)
          if (canceled)
          {
            // Signals without starting the response, so PostAndWait wakes and throws the
            // cancellation.
            allDone.Set();
            return;
          }
        }

        if (RequestFinish != null) RequestFinish();
        var result = request.BeginGetResponse(new AsyncCallback(GetResponseCallback), request);
        // BeginGetResponse ignores request.Timeout, so the request is aborted once it passes
        ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, (state, timedOut) => { if (timedOut) ((WebRequest)state).Abort(); }, request, request.Timeout, true);
      }
      catch (Exception ex)
      {
        // A failure while writing the body or starting the response ends the wait here, since the
        // response callback may never run.
        exception = ex;
        allDone.Set();
      }
    }

    private void GetResponseCallback(IAsyncResult asynchronousResult)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
        if (ResponseStart != null) ResponseStart();

        // Responze
        using (HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult))
        {
          using (Stream response_stream = response.GetResponseStream())
          {
            // The charset is kept so PostAndWait can decode a reply it cannot deserialize.
            outBuffCharSet = response.CharacterSet;
            // ContentLength only feeds the percentages; reading continues until the stream ends.
            outBuff = ReadAllBytes(response_stream, (int)response.ContentLength, ResponseProgress);
            response_stream.Close();
            response.Close();
            // kontrola pozadavku na preruseni komunikace (stornovani)
            if (canceled)
            {
              allDone.Set();
              return;
            }
          }
        }
        if (ResponseFinish != null) ResponseFinish();

      }
      catch (Exception ex)
      {
        exception = ex;
      }
      finally
      {
        // Set on every path, including errors and cancellation, so PostAndWait is always released
        // once this callback runs.
        allDone.Set();
      }
    }

    private void WriteAllBytes(Stream output, byte[] buff, int wholeSize, Action<int> progress)
    {
      using (MemoryStream inputStream = new MemoryStream(buff))
      {
        CopyTo(inputStream, output, wholeSize, progress);
      }
    }

    private byte[] ReadAllBytes(Stream input, int wholeSize, Action<int> progress)
    {
      using (MemoryStream ms = new MemoryStream())
      {
        CopyTo(input, ms, wholeSize, progress);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Copies until Read returns 0 and reports progress after each chunk; on a pending cancel it
    /// stops after the current chunk and sets canceled.
    /// </summary>
    private void CopyTo(Stream input, Stream output, int wholeSize, Action<int> progress)
    {
      byte[] buffer = new byte[1024 * 100]; // 100 kB
      int read;
      int doneSize = 0;
      while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
      {
        output.Write(buffer, 0, read);
        doneSize += read;
        int perc = Percent(wholeSize, doneSize);
        if (progress != null) progress(perc);
        // kontrola pozadavku na preruseni komunikace (stornovani)
        if (cancelRequest)
        {
          canceled = true;
          return;
        }
      }
    }
    /// <summary>
    /// Truncates to a whole percent, so 102400 of 204800 bytes gives 50; a zero total reports 0.
    /// </summary>
    private int Percent(int wholeSize, int doneSize)
    {
      if (wholeSize == 0) return 0;
      double perc = ((double)doneSize / wholeSize) * 100;
      return (int)perc;
    }
  }

  /// <summary>
  /// Thrown by PostAndWait when a copy stopped because of Cancel; Url names the request.
  /// </summary>
  public class HttpComCanceledException : ApplicationException
  {
    public string Url { get; private set; }

    public HttpComCanceledException(string url)
    {
      Url = url;
    }
  }

  /// <summary>
  /// Thrown when the reply cannot be deserialized; ResponseText holds the decoded body, which is
  /// also appended to the message.
  /// </summary>
  public class HttpComInvalidResponse : ApplicationException
  {
    public string ResponseText { get; private set; }

    public HttpComInvalidResponse(string respText, Exception inner)
      : base("Invalid response: " + respText, inner)
    {
      ResponseText = respText;
    }
  }
}
