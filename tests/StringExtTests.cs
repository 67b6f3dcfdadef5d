/*
 * Covers the StringExt helpers: null-or-empty checks and joins, sorting empties last, the
 * Cislovani and JednotneMnozne form choosers, shortening, repeating, HTML line-break conversions,
 * zipping, formatting, raw UTF-16 bytes and a search that ignores case and diacritics.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace RalraVel.Tests
{
  public class StringExtTests
  {
    [Fact]
    public void NullOrEmptyLastComparer_SortsThemLast()
    {
      var list = new List<string> { "b", null, "", "a" };
      list.Sort(StringExt.NullOrEmptyLastComparer);
      // The comparer puts null and "" after the other strings, but their order between themselves
      // is not checked, only that both are at the end.
      Assert.Equal(new[] { "a", "b" }, list.GetRange(0, 2));
      Assert.True(StringExt.AllNullOrEmpty(list[2], list[3]));
    }

    [Fact]
    public void JoinIfNotEmpty_DropsOnlyNullAndEmpty()
    {
      // Only null and empty items are dropped; a single space counts as content and stays, giving
      // "a, ,b".
      Assert.Equal("a, ,b", StringExt.JoinIfNotEmpty(",", "a", "", null, " ", "b"));
      // The last kept item is joined with the special separator; with one kept item no separator
      // appears, and with none the result is empty.
      Assert.Equal("a, b a c", StringExt.JoinIfNotEmptyWithSpecLast(", ", " a ", new[] { "a", "", "b", "c" }));
      Assert.Equal("x", StringExt.JoinIfNotEmptyWithSpecLast(", ", " a ", new[] { null, "x" }));
      Assert.Equal("", StringExt.JoinIfNotEmptyWithSpecLast(", ", " a ", new[] { "", null }));
    }

    [Fact]
    public void NullOrEmptyChecks()
    {
      Assert.Equal("b", ((string)null).IfNullOrEmptyReturn("b"));
      Assert.Equal("b", "".IfNullOrEmptyReturn("b"));
      Assert.Equal(" ", " ".IfNullOrEmptyReturn("b"));
      // With no arguments, AllNullOrEmpty is true and AnyNullOrEmpty is false.
      Assert.True(StringExt.AllNullOrEmpty());
      Assert.False(StringExt.AllNullOrEmpty(null, "a"));
      Assert.False(StringExt.AnyNullOrEmpty());
      Assert.True(StringExt.AnyNullOrEmpty("a", ""));
      Assert.False(StringExt.AnyNullOrEmpty("a", " "));
    }

    [Fact]
    public void Cislovani_AndJednotneMnozne()
    {
      // The cases trace the rule. 201 ends in 1 and takes the first form, while 132 and 122 end in
      // 2 and take the second. 0, 56, 11 and 112 take the third, so 11 to 14 in the last two
      // digits count as the third form.
      Func<int, string> zaznam = c => StringExt.Cislovani(c, "záznam", "záznamy", "záznamů");
      Assert.Equal("záznamů", zaznam(0));
      Assert.Equal("záznam", zaznam(201));
      Assert.Equal("záznamy", zaznam(132));
      Assert.Equal("záznamů", zaznam(56));
      Assert.Equal("záznamů", zaznam(11));
      Assert.Equal("záznamů", zaznam(112));
      Assert.Equal("záznamy", zaznam(122));
      var jm = new[] { "kus", "kusy" };
      // The first form is only for 1; 0 and 5 both take the second.
      Assert.Equal("kus", jm.JednotneMnozne(1));
      Assert.Equal("kusy", jm.JednotneMnozne(0));
      Assert.Equal("kusy", jm.JednotneMnozne(5));
    }

    [Fact]
    public void Shorten()
    {
      Assert.Equal("abc", "abcdef".Truncate(3));
      Assert.Equal("ef", "abcdef".TruncateEnd(2));
      // Limit appends the suffix only when it actually cut something, so "ab" stays as it is.
      Assert.Equal("abc...", "abcdef".Limit(3, "..."));
      Assert.Equal("ab", "ab".Limit(3, "..."));
      Assert.Null(((string)null).Truncate(3));
      Assert.Equal("", "".TruncateEnd(3));
    }

    [Fact]
    public void Repeat()
    {
      Assert.Equal("ababab", "ab".Repeat(3));
      Assert.Equal("", "ab".Repeat(0));
      Assert.Equal("xxx", 'x'.Repeat(3));
    }

    [Fact]
    public void HtmlConversions()
    {
      var nl = Environment.NewLine;
      Assert.Equal("a&nbsp;b", "a b".SpToNbSp());
      // Both Environment.NewLine and a bare \n become <br />.
      Assert.Equal("a<br />b<br />c", ("a" + nl + "b\nc").NLToBR());
      // <br>, </br> and <br /> become new lines, but the uppercase <BR> stays, so the matching is
      // case-sensitive.
      Assert.Equal("a" + nl + "b" + nl + "c" + nl + "d<BR>", "a<br>b</br>c<br />d<BR>".BRToNL());
    }

    [Fact]
    public void IndexIn_FirstExactMatch()
    {
      Assert.Equal(1, "b".IndexIn("a", "b", "b"));
      Assert.Equal(-1, "B".IndexIn("a", "b"));
    }

    [Fact]
    public void ZipAndUnZip_RoundTrip()
    {
      var text = "Příliš žluťoučký kůň " + "a".Repeat(1000);
      var zipped = text.Zip();
      // The repeated text compresses well, so a length under 100 shows real compression and not
      // just a re-encoding.
      Assert.True(zipped.Length < 100);
      Assert.Equal(text, zipped.UnZip());
    }

    [Fact]
    public void Formatting()
    {
      Assert.Equal("1-a", "{0}-{1}".Fmt(1, "a"));
      Assert.Equal("1.5", "{0}".FmtInvariant(1.5));
      // Only plain {n} placeholders are replaced; {0:d} and its format are left as they are.
      Assert.Equal("x {0:d} 2", "{0} {0:d} {1}".FmtReplace("x", 2));
    }

    [Fact]
    public void RemoveIllegalFilenameChars()
    {
      // The dot is dropped while the slash becomes a space.
      Assert.Equal("ab c", "a.b/c".RemoveIllegalFilenameChars());
    }

    [Fact]
    public void GetBytesAndGetString_RawUtf16()
    {
      var bytes = StringExt.GetBytes("aČ");
      // The bytes are UTF-16 little-endian with no byte order mark: 'a' is 97,0 and U+010C is
      // 0x0C,0x01.
      Assert.Equal(new byte[] { 97, 0, 0x0C, 0x01 }, bytes);
      Assert.Equal("aČ", StringExt.GetString(bytes));
    }

    [Fact]
    public void ComplexContains_IgnoresCaseAndDiacritics()
    {
      // Case and diacritics are ignored on both sides: in the text and in the part searched for.
      Assert.True(StringExt.ComplexContains("Pan Černý", "cer"));
      Assert.True(StringExt.ComplexContains("Pan Cerny", "ČERNÝ"));
      Assert.False(StringExt.ComplexContains("Pan Černý", "bily"));
    }
  }
}
