using System;
using System.Collections.Generic;

namespace RalraVel
{
  public static class TimeSpanExt
  {
    public static string ToString_H_M(this TimeSpan ts)
    {
      // Hours are truncated and use the current culture's group separator. The sign stands before
      // the hours, also when they are 0, e.g. minus thirty minutes gives "-0:30".
      return String.Format("{0}{1:N0}:{2:00}", (int)ts.TotalMinutes < 0 ? "-" : "", Math.Abs((int)ts.TotalHours), Math.Abs(ts.Minutes));
    }

    public static TimeSpan Sum(this IEnumerable<TimeSpan> src) 
    {
      TimeSpan ret = new TimeSpan();
      // TimeSpan addition throws OverflowException when the total passes TimeSpan.MaxValue.
      src.Each(ts => { ret += ts; });
      return ret;
    }
  }
}
