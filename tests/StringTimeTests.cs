/*
 * Tests StringTime, a value of days, hours and minutes that ToString2 prints as hh:mm and
 * ToString3 as dd:hh:mm. It covers construction, the lenient ParseTime2, addition, both kinds of
 * rounding, conversions and comparison.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace RalraVel.Tests
{
  public class StringTimeTests
  {
    [Fact]
    public void Constructors()
    {
      // Spaces around the parts are trimmed and single digits are padded to two.
      Assert.Equal("01:30", new StringTime(" 1 : 30 ").ToString2());
      Assert.Equal("01:02:30", new StringTime("1:02:30").ToString3());
      Assert.Equal("00:00:00", new StringTime("").ToString3());
      // From a DateTime only the hour and minute are kept.
      Assert.Equal("09:05", new StringTime(new DateTime(2020, 1, 2, 9, 5, 7)).ToString2());
      // From a TimeSpan the day goes into the hours: 1 day 2:30:45 becomes 0 days, 26 hours and 30
      // minutes, and the seconds are dropped.
      Assert.Equal("00:26:30", new StringTime(new TimeSpan(1, 2, 30, 45)).ToString3());
    }

    [Fact]
    public void Constructor_BadText_Throws()
    {
      // A bad part in two-part text gives an ApplicationException, but three-part text lets the
      // FormatException from number parsing through.
      Assert.Throws<ApplicationException>(() => new StringTime("x:30"));
      Assert.Throws<ApplicationException>(() => new StringTime("1:x"));
      Assert.Throws<FormatException>(() => new StringTime("1:x:30"));
    }

    /// <summary>
    /// Four digits split into hh and mm, and a lone number is the hour. Hours over the default
    /// limit clamp to 23 and minutes to 59; three parts keep only the last two. A one-digit minute
    /// is read as tens ("1,5" is 1:50). With carkaJakoDesetina true, the part after a comma or dot
    /// is a fraction of an hour: 1,25 is 1:15 and 1.05 is 1:03.
    /// </summary>
    [Theory]
    [InlineData(false, "", "00:00")]
    [InlineData(false, "0930", "09:30")]
    [InlineData(false, "7", "07:00")]
    [InlineData(false, "30", "23:00")]
    [InlineData(false, "1:2:3", "02:30")]
    [InlineData(false, "10:99", "10:59")]
    [InlineData(true, "1,25", "01:15")]
    [InlineData(false, "1,5", "01:50")]
    [InlineData(true, "1.05", "01:03")]
    [InlineData(false, "1.05", "01:05")]
    public void ParseTime2(bool carkaJakoDesetina, string text, string expected)
    {
      Assert.Equal(expected, StringTime.ParseTime2(carkaJakoDesetina, text).ToString2());
    }

    [Fact]
    public void ParseTime2_NullOrUnknown_GivesNull_HourLimit()
    {
      // Null input and any part that is not a number give null instead of throwing, unlike the
      // constructor.
      Assert.Null(StringTime.ParseTime2(false, null));
      Assert.Null(StringTime.ParseTime2(false, "x:10"));
      Assert.Null(StringTime.ParseTime2(false, "1:x"));
      Assert.Null(StringTime.ParseTime2(false, "ab"));
      Assert.Null(StringTime.ParseTime2(true, "1,ab"));
      Assert.Null(StringTime.ParseTime2(true, "1.ab"));
      // The third argument raises the hour limit, so 30 is kept and not clamped to 23.
      Assert.Equal("30:00", StringTime.ParseTime2(false, "30", 99).ToString2());
    }

    [Fact]
    public void Add_CarriesMinutes_AndDaysOnlyWithUseDays()
    {
      // 1:45 plus 0:30 carries 60 minutes into the hour, giving 2:15. Adding 23:00 then gives
      // 25:15, shown as 00:25:15, so without the flag hours do not roll into days.
      var t = new StringTime("1:45");
      t.Add(new StringTime("0:30"));
      Assert.Equal("02:15", t.ToString2());
      t.Add("23:00");
      Assert.Equal("00:25:15", t.ToString3());
      t = new StringTime("23:30");
      // With the flag, 23:30 plus 1:00 gives 24:30, which rolls into 1 day 0:30.
      t.Add("1:00", true);
      Assert.Equal("01:00:30", t.ToString3());
    }

    [Fact]
    public void Rounding()
    {
      var t = new StringTime("1:07");
      // Rounding up to 15 moves 1:07 to 1:15; a value already on the step, or a step of 0, leaves
      // it unchanged.
      t.ZaokrouhliNahoru(15);
      Assert.Equal("01:15", t.ToString2());
      t.ZaokrouhliNahoru(15);
      Assert.Equal("01:15", t.ToString2());
      t.ZaokrouhliNahoru(0);
      Assert.Equal("01:15", t.ToString2());
      t = new StringTime("26:07");
      // 26:07 rounds to 26:15 and comes out as 1 day 2:15, so rounding also moves whole days out
      // of the hours.
      t.ZaokrouhliNahoru(15);
      Assert.Equal("01:02:15", t.ToString3());
      t = new StringTime("1:02:10");
      t.ZaokrouhliNahoru(15);
      Assert.Equal("01:02:15", t.ToString3());

      t = new StringTime("1:10");
      // Zaokrouhli goes to the nearest step. 1:10, exactly halfway, goes up to 1:20, while 1:05
      // goes down to 1:00.
      t.Zaokrouhli(20);
      Assert.Equal("01:20", t.ToString2());
      t = new StringTime("1:05");
      t.Zaokrouhli(20);
      Assert.Equal("01:00", t.ToString2());
      t = new StringTime("1:02:10");
      t.Zaokrouhli(20);
      Assert.Equal("01:02:20", t.ToString3());
    }

    [Fact]
    public void ShowAndConvert()
    {
      var t = new StringTime("5:03");
      Assert.Equal("01:00", StringTime.ToString2(1500));
      // ToString2_3 pads hours to three digits, and ToString2 widens past two digits when the
      // hours need it.
      Assert.Equal("005:03", t.ToString2_3());
      Assert.Equal("123:03", new StringTime("123:03").ToString2());
      Assert.Equal(new TimeSpan(5, 3, 0), t.ToTimeSpan2());
      Assert.Equal(303, t.ToMinutes());
      Assert.Equal(new DateTime(1, 1, 1, 5, 3, 0), t.ToDateTime2());
      // 24 hours cannot be a time of day, so ToDateTime2 throws.
      Assert.Throws<ArgumentOutOfRangeException>(() => new StringTime("24:00").ToDateTime2());
    }

    [Fact]
    public void ToDecimalHours_IsExact()
    {
      // 1 day, 2 hours and 30 minutes is exactly 26.5 as a decimal, with no rounding error.
      Assert.Equal(26.5m, new StringTime("1:02:30").ToDecimalHours());
      Assert.Equal("2.5", new StringTime("2:30").ToDecimalHours().ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    [Fact]
    public void Compare_DaysThenHoursThenMinutes()
    {
      var a = new StringTime("1:30");
      // Equality and hashing go by value, so 1:30 and 01:30 make one HashSet entry. The operators
      // accept null, and a whole day outranks any hours and minutes.
      Assert.True(a == new StringTime("01:30"));
      Assert.True(a.Equals(new StringTime("1:30")));
      Assert.Single(new HashSet<StringTime> { a, new StringTime("01:30") });
      Assert.True(a != new StringTime("1:31"));
      Assert.True(a < new StringTime("1:31"));
      Assert.True(new StringTime("1:00:00") > new StringTime("23:59"));
      Assert.True(a <= new StringTime("1:30") && a >= new StringTime("1:30"));
      Assert.False(a >= new StringTime("2:00"));
      Assert.False(a == null);
      Assert.True((StringTime)null == null);
    }
  }
}
