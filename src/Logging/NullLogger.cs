/*
 * Implements ILogger as a logger that discards everything: every method body is empty and every
 * Is*Enabled property returns false, so callers that check those flags skip building their
 * messages.
 */
using System;

namespace RalraVel.Logging
{
    public class NullLogger : ILogger
    {
      /// <summary>
      /// Single shared instance; because the constructor is private, LogManager's default factory
      /// and any other caller reuse this object.
      /// </summary>
      public static NullLogger Instance = new NullLogger();

      private NullLogger()
      {}
      /// <summary>
      /// Each call is a no-op and its arguments are ignored, so format strings are never expanded
      /// and passed exceptions are dropped.
      /// </summary>
      public void Debug(string msg){}
      public void Debug(string msg, Exception ex){}
      public void DebugFormat(string fmt, params object[] args){}
      public void DebugFormat(Exception ex, string fmt, params object[] args){}

      public void Info(string msg){}
      public void Info(string msg, Exception ex){}
      public void InfoFormat(string fmt, params object[] args){}
      public void InfoFormat(Exception ex, string fmt, params object[] args){}

      public void Warn(string msg){}
      public void Warn(string msg, Exception ex){}
      public void WarnFormat(string fmt, params object[] args){}
      public void WarnFormat(Exception ex, string fmt, params object[] args){}

      public void Error(string msg){}
      public void Error(string msg, Exception ex){}
      public void ErrorFormat(string fmt, params object[] args){}
      public void ErrorFormat(Exception ex, string fmt, params object[] args){}

      public void Fatal(string msg){}
      public void Fatal(string msg, Exception ex){}
      public void FatalFormat(string fmt, params object[] args){}
      public void FatalFormat(Exception ex, string fmt, params object[] args){}

      /// <summary>
      /// Returning false here means code guarded by IsDebugEnabled and the other flags does no
      /// formatting work at all.
      /// </summary>
      public bool IsDebugEnabled { get { return false; } }
      public bool IsInfoEnabled { get { return false; } }
      public bool IsWarnEnabled { get { return false; } }
      public bool IsErrorEnabled { get { return false; } }
      public bool IsFatalEnabled { get { return false; } }
    }
}
