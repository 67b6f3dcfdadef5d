/*
 * Checks that LogManager hands out NullLogger by default, which reports errors as disabled and
 * takes calls without effect, and that its Factory can be swapped; the default is restored in
 * finally so other tests still see it.
 */
using System;
using RalraVel.Logging;
using Xunit;

namespace RalraVel.Tests
{
  public class LoggingTests
  {
    class AskedFactory : ILoggerFactory
    {
      public Type Asked;
      public ILogger GetLogger(Type type)
      {
        // Records the requested type so the test can see that the type is passed through to the
        // factory.
        Asked = type;
        return NullLogger.Instance;
      }
    }

    [Fact]
    public void SilentByDefault_CallerMayPlugInItsOwnFactory()
    {
      var logger = LogManager.Factory.GetLogger(typeof(LoggingTests));
      Assert.Same(NullLogger.Instance, logger);
      Assert.False(logger.IsErrorEnabled);
      logger.ErrorFormat(new Exception("x"), "{0}", 1);

      var def = LogManager.Factory;
      var own = new AskedFactory();
      try
      {
        LogManager.Factory = own;
        LogManager.Factory.GetLogger(typeof(string));
        Assert.Equal(typeof(string), own.Asked);
      }
      finally
      {
        LogManager.Factory = def;
      }
    }
  }
}
