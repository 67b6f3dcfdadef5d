/*
 * Defines a leveled logging contract with five levels, Debug, Info, Warn, Error and Fatal; each
 * level has a plain message method, a message with an exception, and two composite-format
 * variants, one of which also takes an exception.
 */
using System;

namespace RalraVel.Logging
{
  public interface ILogger
  {
    void Debug(string msg);
    void Debug(string msg, Exception ex);
    void DebugFormat(string fmt, params object[] args);
    void DebugFormat(Exception ex, string fmt, params object[] args);
    void Info(string msg);
    void Info(string msg, Exception ex);
    void InfoFormat(string fmt, params object[] args);
    void InfoFormat(Exception ex, string fmt, params object[] args);
    void Warn(string msg);
    void Warn(string msg, Exception ex);
    void WarnFormat(string fmt, params object[] args);
    void WarnFormat(Exception ex, string fmt, params object[] args);
    void Error(string msg);
    void Error(string msg, Exception ex);
    void ErrorFormat(string fmt, params object[] args);
    void ErrorFormat(Exception ex, string fmt, params object[] args);
    void Fatal(string msg);
    void Fatal(string msg, Exception ex);
    void FatalFormat(string fmt, params object[] args);
    void FatalFormat(Exception ex, string fmt, params object[] args);
    /// <summary>
    /// Lets callers test a level before building costly messages; NullLogger reports false for all
    /// five levels.
    /// </summary>
    bool IsDebugEnabled { get; }
    bool IsInfoEnabled { get; }
    bool IsWarnEnabled { get; }
    bool IsErrorEnabled { get; }
    bool IsFatalEnabled { get; }
  }
}
