using System;

namespace RalraVel.Tools
{
  public class DateTimeTools
  {
    // For example: {now is 2014-09-18} => this method returns 2014-08-31
    public static DateTime GetLastDayFromEndedMonth()
    {
      DateTime dt = System.DateTime.Now;
      dt = new DateTime(dt.Year, dt.Month, 1);
      // Stepping back one day from the 1st handles every month length and rolls January back into
      // the previous year.
      dt = dt.AddDays(-1);
      return dt;
    }
  }
}
