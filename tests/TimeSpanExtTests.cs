/*
 * Checks Sum over TimeSpans, including zero for an empty array and OverflowException past
 * MaxValue. It also checks that ToString_H_M prints total hours with the sign, so 1 day 2:05 is
 * 26:05.
 */
using System;
using Xunit;

namespace RalraVel.Tests
{
  public class TimeSpanExtTests
  {
    [Fact]
    public void Sum_AndHoursMinutes()
    {
      var sum = new[] { TimeSpan.FromMinutes(90), TimeSpan.FromHours(24), TimeSpan.FromMinutes(35) }.Sum();
      Assert.Equal(new TimeSpan(1, 2, 5, 0), sum);
      Assert.Equal("26:05", sum.ToString_H_M());
      Assert.Equal("-1:30", TimeSpan.FromMinutes(-90).ToString_H_M());
      Assert.Equal(TimeSpan.Zero, new TimeSpan[0].Sum());
    }

    [Fact]
    public void Sum_PastMaxValue_Throws()
    {
      Assert.Throws<OverflowException>(() => new[] { TimeSpan.MaxValue, TimeSpan.FromTicks(1) }.Sum());
    }
  }
}
