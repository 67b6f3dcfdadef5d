using System;
using System.Collections.Generic;

namespace RalraVel
{
  public static class TimeSpanExt
  {
    public static string ToString_H_M(this TimeSpan ts)
    {
      // Hours are truncated and use the current culture's group separator. Minutes use Math.Abs,
      // so only the hour part carries a sign.
      return String.Format("{0:N0}:{1:00}", (int)ts.TotalHours, Math.Abs(ts.Minutes));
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
