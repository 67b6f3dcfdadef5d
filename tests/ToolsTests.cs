/*
 * Tests helpers from RalraVel.Tools: StackList, button keys in form data, the password pattern,
 * number and date conversions under cs-CZ, the last day of the previous month, the company name
 * from a path, property names from expressions, and UniCom packing.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using RalraVel.Tools;
using Xunit;

namespace RalraVel.Tests
{
  public class ToolsTests
  {
    [Fact]
    public void StackList_PushPopPeek()
    {
      var s = new StackList<int>();
      s.Push(1);
      // Push returns the item pushed, and popping an empty StackList throws
      // ArgumentOutOfRangeException.
      Assert.Equal(2, s.Push(2));
      Assert.Equal(2, s.Peek());
      Assert.Equal(2, s.Pop());
      Assert.Equal(1, s.Pop());
      Assert.Throws<ArgumentOutOfRangeException>(() => s.Pop());
    }

    [Fact]
    public void ButtonKeys_IdAndPresence()
    {
      // A button key is the button constant, a pipe and the id; GetId reads 42 from after the
      // pipe.
      var form = new NameValueCollection { { "name", "x" }, { Constants.SubmitButtonDelete + "|42", "" } };
      Assert.Equal(42, BaseButtonsTools.GetId(form.Keys, Constants.SubmitButtonDelete));
      Assert.True(BaseButtonsTools.IsKeyExist(form.Keys, "name"));
      // Without the third argument the key must match whole; with true, a key that contains the
      // name counts, as the |42 suffix shows.
      Assert.False(BaseButtonsTools.IsKeyExist(form.Keys, Constants.SubmitButtonDelete));
      Assert.True(BaseButtonsTools.IsKeyExist(form.Keys, Constants.SubmitButtonDelete, true));
      Assert.False(BaseButtonsTools.IsKeyExist(form.Keys, Constants.SubmitButtonSave, true));
      // No key starts with the save button, so GetId throws a plain Exception with this message.
      Assert.Equal("Id not found.", Assert.Throws<Exception>(() => BaseButtonsTools.GetId(form.Keys, Constants.SubmitButtonSave)).Message);
      // A key that matches but has no |id part throws IndexOutOfRangeException instead of the Id
      // not found message.
      Assert.Throws<IndexOutOfRangeException>(() => BaseButtonsTools.GetId(form.Keys, "name"));
    }

    [Fact]
    public void PasswordRegex()
    {
      // The cases trace the rule: at least 8 characters with a lowercase and an uppercase letter,
      // a digit and a special character, and dropping any one of these fails.
      Assert.Matches(Constants.PasswordRegex, "Abcdef1!");
      Assert.DoesNotMatch(Constants.PasswordRegex, "Abcde1!");
      Assert.DoesNotMatch(Constants.PasswordRegex, "abcdef1!");
      Assert.DoesNotMatch(Constants.PasswordRegex, "ABCDEF1!");
      Assert.DoesNotMatch(Constants.PasswordRegex, "Abcdefg!");
      Assert.DoesNotMatch(Constants.PasswordRegex, "Abcdefg1");
    }

    [Fact]
    public void Conversions_CsDatesAndMySqlDecimalPoint()
    {
      var old = Thread.CurrentThread.CurrentCulture;
      try
      {
        // cs-CZ uses a decimal comma, and the old culture is restored in finally so that later
        // tests and the date checks below see the original.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
        // The MySQL string is accepted with a dot or a comma, and the culture's comma comes out.
        Assert.Equal("1,5", Conversions.MySqlDoubleStringToEditString("1.5"));
        Assert.Equal("1,5", Conversions.MySqlDoubleStringToEditString("1,5"));
        Assert.Equal("1.5", Conversions.DoubleStringToMySqlDoubleString("1,5"));
        Assert.Null(Conversions.DoubleStringToMySqlDoubleString(null));
        Assert.Equal("1.5", Conversions.DoubleToMySqlDoubleString(1.5));
        Assert.Equal("1,5", Conversions.DoubleToEditString(1.5));
        // DoubleToEditString gives null for 0 unless the second argument is false.
        Assert.Null(Conversions.DoubleToEditString(0));
        Assert.Equal("0", Conversions.DoubleToEditString(0, false));
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = old;
      }
      // Date text is day.month.year. The round trip checks that DateTimeToStringDate output parses
      // back, and the string overload formats the same text.
      Assert.Equal(new DateTime(2014, 9, 18), Conversions.StringDateToDateTime("18.9.2014"));
      Assert.Null(Conversions.StringDateToDateTime(""));
      var text = Conversions.DateTimeToStringDate(new DateTime(2014, 9, 18));
      Assert.Equal(new DateTime(2014, 9, 18), Conversions.StringDateToDateTime(text));
      Assert.Equal(text, Conversions.DateTimeToStringDate("18.9.2014"));
      Assert.Equal("", Conversions.DateTimeToStringDate((DateTime?)null));
    }

    [Fact]
    public void LastDayFromEndedMonth()
    {
      var now = DateTime.Now;
      var last = DateTimeTools.GetLastDayFromEndedMonth();
      // The expected value is the day before the first of this month, which is the last day of the
      // previous month.
      Assert.Equal(new DateTime(now.Year, now.Month, 1).AddDays(-1), last);
      Assert.Equal(DateTime.DaysInMonth(last.Year, last.Month), last.Day);
    }

    [Fact]
    public void CompanyName_FromVirtualPath()
    {
      // The first segment after the leading slash is returned. The test expects "/a" to throw not
      // found and a path without a leading slash to throw Bad virtual path.
      Assert.Equal("firma", HtmlTools.GetCompanyName("/firma/Home/Index"));
      Assert.Equal("firma", HtmlTools.GetCompanyName("/firma"));
      Assert.Equal("Company name not found in virtual path.", Assert.Throws<Exception>(() => HtmlTools.GetCompanyName("/a")).Message);
      Assert.Equal("Bad virtual path.", Assert.Throws<Exception>(() => HtmlTools.GetCompanyName("firma/")).Message);
    }

    public string Jmeno { get; set; }

    [Fact]
    public void PropertyName_FromExpression()
    {
      // Jmeno lives on the test class, so the lambda reads a member of this and the member's name
      // comes back.
      Assert.Equal("Jmeno", ReflectionTools.GetPropertyName(() => Jmeno));
    }

    [Fact]
    public void UniCom_PackAndBack()
    {
      var packed = UniCom.Pack(new[] { "a", "b" });
      var uniCom = UniCom.UnPackToUniCom(packed);
      // Pack records the full type name, which UnPackToUniCom exposes before the data is read back
      // as a typed value; the TimeSpan round trip covers a struct.
      Assert.Equal("System.String[]", uniCom.FullTypeName);
      Assert.Equal(new[] { "a", "b" }, UniCom.UnPackToData<string[]>(uniCom));
      Assert.Equal(new TimeSpan(1, 2, 3), UniCom.UnPackToData<TimeSpan>(UniCom.UnPackToUniCom(UniCom.Pack(new TimeSpan(1, 2, 3)))));
    }
  }
}
