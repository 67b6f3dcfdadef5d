/*
 * Tests StringEnum against an enum in which two members carry a StringValue and C has none, so C
 * maps to null.
 */
using Xunit;

namespace RalraVel.Tests
{
  public class StringEnumTests
  {
    enum E
    {
      [StringValue("a")] A,
      [StringValue("b")] B,
      C
    }

    [Fact]
    public void StringValues_AndParse()
    {
      Assert.Equal("b", StringEnum.GetStringValue(E.B));
      Assert.Null(StringEnum.GetStringValue(E.C));
      Assert.Equal(new[] { "b", "a", null }, StringEnum.ValuesToStringArray(E.B, E.A, E.C));
      Assert.Equal(E.B, StringEnum.Parse<E>("b"));
      // Matching is case-sensitive by default; on a miss, here "B" and "zzz", the test expects A,
      // the member with value zero.
      Assert.Equal(E.A, StringEnum.Parse<E>("B"));
      Assert.Equal(E.B, StringEnum.Parse<E>("B", true));
      Assert.Equal(E.A, StringEnum.Parse<E>("zzz"));
    }

    [Fact]
    public void IsStringDefined_OnlyForAValueOfAMember()
    {
      Assert.True(StringEnum.IsStringDefined<E>("b"));
      Assert.False(StringEnum.IsStringDefined<E>("zzz"));
      // IsStringDefined is true only when some member's StringValue matches; the second argument
      // switches on case-insensitive matching.
      Assert.False(StringEnum.IsStringDefined<E>("zzz", true));
      Assert.False(StringEnum.IsStringDefined<E>("B"));
      Assert.False(StringEnum.IsStringDefined<E>("B", false));
      Assert.True(StringEnum.IsStringDefined<E>("B", true));
    }
  }
}
