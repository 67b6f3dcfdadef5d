/*
 * Returns an ILogger for a given type; LogManager.Factory holds the active factory.
 */
using System;

namespace RalraVel.Logging
{
  public interface ILoggerFactory
  {
    ILogger GetLogger(Type type);
  }
}
