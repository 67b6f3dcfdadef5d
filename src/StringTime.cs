/*
 * Stores a duration or time of day as separate days, hours and minutes and converts it from text,
 * DateTime and TimeSpan and back to several text and numeric forms. ParseTime2 turns loose input
 * such as "8", "0830", "8,5" or "8:30" into a normalised "hh:mm" string and hands that to the
 * string constructor. Add and the two rounding methods change the instance in place. Most
 * conversions read only hours and minutes, while ToDecimalHours, ToString3, the hash and the
 * comparison operators also include days.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Diagnostics;

namespace RalraVel {
  [DebuggerDisplay("days:{days}, hours:{hours}, minutes:{minutes}")]
  public class StringTime {
    /*time stamp*/
    private int days = 0;
    /// <summary>
    /// Hours are not always below 24: the TimeSpan constructor and Add without useDays can leave
    /// larger values here.
    /// </summary>
    private int hours = 0;
    private int minutes = 0;
    
    public StringTime(string time) {
      // Null or empty text gives zero.
      if (string.IsNullOrEmpty(time)) {
        days = 0;
        hours = 0;
        minutes = 0;
      }
      else {
        // Splitting with a null separator array splits on whitespace, so joining the pieces
        // removes every space, e.g. " 8 : 30 " becomes "8:30".
        time = string.Join("", time.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        string[] parts = time.Split(new[] { ':' });
        // Three or more parts are read as days, hours and minutes with int.Parse, which throws
        // FormatException on bad numbers, and further parts are ignored; with fewer parts bad
        // numbers raise ApplicationException instead.
        if (parts.Length > 2) {
          days = int.Parse(parts[0]);
          hours = int.Parse(parts[1]);
          minutes = int.Parse(parts[2]);
        }
        else {
          days = 0;
          if (!int.TryParse(parts[0], out hours))
            throw new ApplicationException("Neznámý formát data - hodiny:{0}".Fmt(parts[0]));
          if (!int.TryParse(parts[1], out minutes))
            throw new ApplicationException("Neznámý formát data - minut:{0}".Fmt(parts[1]));
        }
      }
    }


    /// <summary>
    /// Takes only the time of day; the date is dropped.
    /// </summary>
    public StringTime(DateTime dt) {
      days = 0;
      hours = dt.Hour;
      minutes = dt.Minute;
    }

    /// <summary>
    /// Whole days are folded into hours and days stays 0, e.g. 1 day 2:30 gives hours 26 and
    /// minutes 30; seconds are truncated.
    /// </summary>
    public StringTime(TimeSpan ts) {
      hours = (int)ts.TotalHours;
      minutes = (int)ts.TotalMinutes - hours * 60;
    }


    /// <param name="hourLimit">maximální hodnota pro hodiny</param>
    public static StringTime ParseTime2(bool carkaJakoDesetina, string time, int hourLimit = 23) {
      // Null gives null and blank text gives zero time; a part that cannot be read as a number
      // makes the result null.
      if (time == null)
        return null;

      time = time.Trim();

      if (time == "")
        return new StringTime("00:00");

      // Only the last two colon-separated parts are used, so "1:08:30" gives "08:30"; a missing
      // side counts as zero, e.g. "8:" gives "08:00".
      if (time.Contains(':')) {
        var mm = time.Split(new[] { ':' });
        var mins = ParseOnePart(mm[mm.Length - 1], hourLimit, asMinutes: true);
        if (mins == null)
          return null;
        var hours = ParseOnePart(mm[mm.Length - 2], hourLimit);
        if (hours == null)
          return null;
        return new StringTime(hours + ":" + mins);
      }
      else if (time.Contains(',')) {
        var mm = time.Split(new[] { ',' });

        string mins;
        // With the flag set, the part after the comma is a fraction of an hour: "1,5" gives 0.5 ×
        // 60 = 30 and "01:30". Without it the digits are minutes padded on the right, so "1,5"
        // gives "01:50".
        if (carkaJakoDesetina) {
          var dParesTo = "0." + mm[mm.Length - 1];
          decimal dParsed;
          if (!decimal.TryParse(dParesTo, NumberStyles.Number, CultureInfo.InvariantCulture, out dParsed))
            return null;
          // Rounding is half away from zero: a fraction of 0.125 gives 7.5, rounded to 8 and
          // padded to "08".
          mins = Convert.ToInt32(Math.Round(60 * dParsed, 0, MidpointRounding.AwayFromZero)).ToString();
          if (mins.Length == 1)
            mins = "0" + mins;
        }
        else
          mins = ParseOnePart(mm[mm.Length - 1], hourLimit, asMinutes: true);

        if (mins == null)
          return null;
        var hours = ParseOnePart(mm[mm.Length - 2], hourLimit);
        if (hours == null)
          return null;
        return new StringTime(hours + ":" + mins);
      }
      else if (time.Contains('.')) {
        // Same handling as the comma branch, with a dot as separator.
        var mm = time.Split(new[] { '.' });

        string mins;
        if (carkaJakoDesetina) {
          var dParesTo = "0." + mm[mm.Length - 1];
          decimal dParsed;
          if (!decimal.TryParse(dParesTo, NumberStyles.Number, CultureInfo.InvariantCulture, out dParsed))
            return null;
          mins = Convert.ToInt32(Math.Round(60 * dParsed, 0, MidpointRounding.AwayFromZero)).ToString();
          if (mins.Length == 1)
            mins = "0" + mins;
        }
        else
          mins = ParseOnePart(mm[mm.Length - 1], hourLimit, asMinutes: true);

        if (mins == null)
          return null;
        var hours = ParseOnePart(mm[mm.Length - 2], hourLimit);
        if (hours == null)
          return null;
        return new StringTime(hours + ":" + mins);
      }
      else if (time.Length == 4) {
        // Exactly four characters without a separator are split two and two, so "0830" gives
        // "08:30".
        var mm = new string[] { time.Substring(0, 2), time.Substring(2, 2) };
        var mins = ParseOnePart(mm[mm.Length - 1], hourLimit, asMinutes: true);
        if (mins == null)
          return null;
        var hours = ParseOnePart(mm[mm.Length - 2], hourLimit);
        if (hours == null)
          return null;
        return new StringTime(hours + ":" + mins);
      }
      else {
        // Anything else is read as whole hours, e.g. "8" gives "08:00" and "30" with the default
        // limit gives "23:00".
        var hours = ParseOnePart(time, hourLimit);
        if (hours == null)
          return null;
        return new StringTime(hours + ":00");
      }
    }

    /// <summary>
    /// Vraci null kdyz je format neznamy.
    /// </summary>
    /// <param name="part">Cast casu ke zpracovani</param>
    /// <param name="hourLimit">maximální hodnota pro hodiny</param>
    /// <param name="asMinutes">Zda za part pripadne doplnit nuly aby to tvorilo minuty - napr 1 bude pak interpretovano jako 10</param>
    /// <returns></returns>
    private static string ParseOnePart(string part, int hourLimit, bool asMinutes = false) {
      // An empty part counts as zero.
      if (string.IsNullOrEmpty(part))
        return "00";

      string ret;

      // Minutes take at most two leading characters padded on the right with zeros, so "5" means
      // 50, "05" stays 05 and "123" is read as 12; values above 59 become 59. Hours are clamped to
      // hourLimit and padded to two digits on the left.
      if (asMinutes) {
        int mins = 0;
        if (part.Length > 2)
          part = part.Substring(0, 2);
        part = part.PadRight(2, '0');
        if (!int.TryParse(part, out mins))
          return null;
        if (mins > 59)
          ret = "59";
        else if (part.Length > 1 && mins < 10)
          ret = mins.ToString().PadLeft(2, '0');
        else
          ret = mins.ToString();
      }
      else {
        int hr;
        if (!int.TryParse(part, out hr))
          return null;
        if (hr > hourLimit)
          hr = hourLimit;

        ret = hr.ToString().PadLeft(2, '0');
      }


      return ret;
    }

    public void Add(StringTime timeToAddToCurrent, bool useDays = false) {
      // When both minute values lie within 0..59 their sum is at most 118, so one carry of 60 is
      // enough.
      minutes += timeToAddToCurrent.minutes;
      if (minutes > 59) {
        minutes -= 60;
        hours++;
      }

      hours += timeToAddToCurrent.hours;

      // Without useDays hours keep growing past 23; with it at most one 24-hour carry is made, so
      // adding 30 hours to zero gives days 1 and hours 6.
      if (useDays) {
        if (hours > 23) { //musi se rozlisovat, protoze Add muze volat dva puvodce
          hours -= 24;
          days++;
        }
      }
    }

    /// <summary>
    /// The text goes through the string constructor first, so its format rules and exceptions
    /// apply.
    /// </summary>
    public void Add(string timeToAddToCurrent, bool useDays = false) {
      var stime = new StringTime(timeToAddToCurrent);
      Add(stime, useDays);
    }

    /// <summary>
    /// zaokrouhlení nahoru (se kterým se pracuje v dalších výpočtech)
    /// </summary>
    public void ZaokrouhliNahoru(int poKolikaMinutach) {
      // A step of 0 would divide by zero, so the value is left unchanged.
      if (poKolikaMinutach == 0)
        return;

      // ToTimeSpan2 leaves out days, which stay as they are. Rounding up: 67 minutes by 15 gives d=4
      // and z=7, so 75, which is 1:15.
      int mi = (int)ToTimeSpan2().TotalMinutes;
      int d = mi / poKolikaMinutach;
      int z = mi % poKolikaMinutach;

      mi = d * poKolikaMinutach;
      if (z != 0)
        mi += poKolikaMinutach;

      var nts = TimeSpan.FromMinutes(mi);
      // Hours above 23 move into days here, e.g. 26:15 adds 1 to days and gives hours 2.
      minutes = nts.Minutes;
      hours = nts.Hours;
      days += nts.Days;
    }

    /// <summary>
    /// zaokrouhleni (10 mintinek + 6 minutek = 20 minutek kdyby se zaokrouhlovalo na 20 minutny)
    /// </summary>
    public void Zaokrouhli(int poKolikaMinutach) {
      // A step of 0 leaves the value unchanged.
      if (poKolikaMinutach == 0)
        return;

      int mi = (int)ToTimeSpan2().TotalMinutes;
      // Rounds to the nearest multiple with halves going up: with a step of 20, 16 minutes is 0.8
      // steps and 10 minutes is 0.5 steps, both giving 20, while 9 minutes gives 0.
      mi = poKolikaMinutach * (int)Math.Round((decimal)mi / poKolikaMinutach, 0, MidpointRounding.AwayFromZero);
      // As in ZaokrouhliNahoru, whole days of the rounded total are moved into days.
      var nts = TimeSpan.FromMinutes(mi);
      minutes = nts.Minutes;
      hours = nts.Hours;
      days += nts.Days;
    }

    public string ToString2() {
      // "####00" gives at least two hour digits and allows more, e.g. 5:07 gives "05:07" and 123
      // hours give "123:07"; days are not shown.
      return "{0:####00}:{1:00}".Fmt(hours, minutes);
    }

    public static string ToString2(int minutes) {
      var ts = TimeSpan.FromMinutes(minutes);
      // The "hh" specifier shows only the Hours component of the TimeSpan, which wraps at 24: 1500
      // minutes, i.e. 25 hours, gives "01:00".
      return "{0:hh\\:mm}".Fmt(ts);
    }

    public string ToString2_3() {
      // At least three hour digits: 5:07 gives "005:07".
      return "{0:###000}:{1:00}".Fmt(hours, minutes);
    }

    public string ToString3() {
      // Each part has at least two digits, e.g. days 1, hours 2, minutes 30 give "01:02:30".
      return "{0:00}:{1:00}:{2:00}".Fmt(days, hours, minutes);
    }

    public TimeSpan ToTimeSpan2() {
      // The TimeSpan constructor accepts hours above 23 and normalises them; the days field is not
      // included.
      return new TimeSpan(hours, minutes, 0);
    }

    /// <summary>
    /// Trunc - ignoruje zbytek po desetinne carce
    /// </summary>
    public int ToMinutes() {
      // Days are left out, as in ToTimeSpan2.
      return Convert.ToInt32(this.ToTimeSpan2().TotalMinutes);
    }

    public DateTime ToDateTime2() {
      // Needs hours within 0..23 and minutes within 0..59, otherwise the DateTime constructor
      // throws ArgumentOutOfRangeException; the date is fixed at 1 January of year 1.
      return new DateTime(1, 1, 1, hours, minutes, 0);
    }

    public decimal ToDecimalHours() {
      // Unlike the TimeSpan and minute conversions this includes days: 1 day, 2 hours, 30 minutes
      // gives 24 + 2 + 0.5 = 26.5.
      decimal fnl = 24 * days;
      fnl += hours;
      fnl += minutes / 60m;
      return fnl;
    }

    public override int GetHashCode() {
      // Total minutes including days; instances equal under == have equal fields and so equal
      // hashes.
      return (days * 24 + hours) * 60 + minutes;
    }

    public override bool Equals(object obj) {
      // Delegates to == so Equals and the operators agree.
      return this == (StringTime)obj;
    }

    public static bool operator ==(StringTime x, StringTime y) {
      // Casting to object compares references and avoids calling this operator recursively; two
      // nulls are equal and null never equals an instance.
      if ((object)x == null && (object)y == null)
        return true;
      else if ((object)x != null && (object)y == null)
        return false;
      else if ((object)x == null && (object)y != null)
        return false;
      else
        return x.minutes == y.minutes && x.hours == y.hours && x.days == y.days;
    }

    public static bool operator !=(StringTime x, StringTime y) {
      return !(x == y);
    }

    public static bool operator <(StringTime x, StringTime y) {
      // Compares days first, then hours, then minutes.
      if (x.days < y.days)
        return true;
      else if (x.days == y.days && x.hours < y.hours)
        return true;
      else if (x.days == y.days && x.hours == y.hours && x.minutes < y.minutes)
        return true;
      return false;
    }

    public static bool operator >(StringTime x, StringTime y) {
      if (x.days > y.days)
        return true;
      else if (x.days == y.days && x.hours > y.hours)
        return true;
      else if (x.days == y.days && x.hours == y.hours && x.minutes > y.minutes)
        return true;
      return false;
    }

    public static bool operator <=(StringTime x, StringTime y) {
      return x < y || x == y;
    }

    public static bool operator >=(StringTime x, StringTime y) {
      return x > y || x == y;
    }
  }
}
