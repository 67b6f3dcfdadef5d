/*
 * Checks that WriteAllBytes appends at the current position, that ReadAllBytes reads from the
 * current position to the end, and that the stream stays open afterwards.
 */
using System.IO;
using Xunit;

namespace RalraVel.Tests
{
  public class StreamExtTests
  {
    [Fact]
    public void ReadAndWriteAllBytes_FromCurrentPosition_LeaveStreamOpen()
    {
      var ms = new MemoryStream();
      ms.WriteAllBytes(new byte[] { 1, 2, 3 });
      ms.WriteAllBytes(new byte[] { 4 });
      ms.Position = 1;
      Assert.Equal(new byte[] { 2, 3, 4 }, ms.ReadAllBytes());
      Assert.True(ms.CanRead);
    }
  }
}
