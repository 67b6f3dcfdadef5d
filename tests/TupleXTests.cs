/*
 * Checks that TupleX items can be set after Create, for both the two-item and the three-item form.
 */
using Xunit;

namespace RalraVel.Tests
{
  public class TupleXTests
  {
    [Fact]
    public void ItemsCanBeSetLater()
    {
      var t2 = TupleX.Create(1, "a");
      t2.Item2 = "b";
      Assert.Equal("b", t2.Item2);
      var t3 = TupleX.Create(1, "a", true);
      t3.Item1 = 2;
      Assert.Equal(2, t3.Item1);
      Assert.True(t3.Item3);
    }
  }
}
