/*
 * Holds the process-wide logger factory, which defaults to NullLoggerFactory and hands out the
 * shared NullLogger for every type; the Factory setter replaces it.
 */
using System;

namespace RalraVel.Logging
{
  public static class LogManager
  {
    static ILoggerFactory lf = new NullLoggerFactory();
    public static ILoggerFactory Factory { get { return lf; } set { lf = value; } }

    public class NullLoggerFactory : ILoggerFactory
    {
      public ILogger GetLogger(Type type)
      {
        return NullLogger.Instance;
      }
    }
  }
}
