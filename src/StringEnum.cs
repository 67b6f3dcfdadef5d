using System;
using System.Collections;
using System.Linq;
using System.Reflection;


namespace RalraVel
{
  /// <summary>
  /// Helper class for working with 'extended' enums using <see cref="StringValueAttribute"/> attributes.
  /// </summary>
  public class StringEnum
  {
    /// <summary>
    /// Returns the string value associated with the given enum value.
    /// </summary>
    /// <param name="value">Name of the enum value.</param>
    /// <returns>String Value</returns>
    public static string GetStringValue(Enum value)
    {
      // Stays null when the member has no StringValueAttribute.
      string output = null;
      Type type = value.GetType();

      //Look for our 'StringValueAttribute' 

      //in the field's custom attributes

      FieldInfo fi = type.GetField(value.ToString());
      // Only the first StringValueAttribute counts. The member name is never used as a fallback.
      StringValueAttribute[] attrs =
         fi.GetCustomAttributes(typeof(StringValueAttribute),
                                 false) as StringValueAttribute[];
      if (attrs.Length > 0)
      {
        output = attrs[0].Value;
      }

      return output;
    }


    /// <summary>
    /// Gets the enum value associated with the given string value.
    /// </summary>
    /// <typeparam name="T">The enum type</typeparam>
    /// <param name="stringValue">String value.</param>
    /// <returns></returns>
    public static T Parse<T>(string stringValue)
    {
      // Case-sensitive match.
      return Parse<T>(stringValue, false);
    }
    

    /// <summary>
    /// Gets the enum value associated with the given string value.
    /// </summary>
    /// <typeparam name="T">Enum type</typeparam>
    /// <param name="stringValue">String value.</param>
    /// <param name="ignoreCase">Denotes whether to conduct a case-insensitive match on the supplied string value</param>
    /// <returns>The enum value, or the default value if there is no match</returns>
    public static T Parse<T>(string stringValue, bool ignoreCase)
    {
      // When no member's string matches, the result is default(T), the enum value 0.
      T output =default(T);
      string enumStringValue = null;


      //Loop through the field members and check if we have a match
      foreach (FieldInfo fi in output.GetType().GetFields())
      {
        StringValueAttribute[] attrs =
           fi.GetCustomAttributes(typeof(StringValueAttribute),
                                   false) as StringValueAttribute[];
        if (attrs.Length > 0)
          enumStringValue = attrs[0].Value;

        // With ignoreCase set, case is ignored. String.Compare here uses the current culture.
        if (String.Compare(enumStringValue, stringValue, ignoreCase) == 0)
        {
          // Converts back through the member name. The first match stops the loop.
          output = (T)Enum.Parse(output.GetType(), fi.Name);
          break;
        }
      }

      return output;
    }

    /// <summary>
    /// Return the existence the given string value within a enum.
    /// </summary>
    /// <typeparam name="T">Enum type</typeparam>
    /// <param name="stringValue">String value.</param>
    /// <returns>The existence of the string value</returns>
    public static bool IsStringDefined<T>(string stringValue)
    {
      return IsStringDefined<T>(stringValue, false);
    }


    /// <summary>
    /// Return the existence the given string value within a enum.
    /// </summary>
    /// <typeparam name="T">Enum type</typeparam>
    /// <param name="stringValue">String value.</param>
    /// <param name="ignoreCase">Denotes whether to conduct a case-insensitive match on the supplied string value</param>
    /// <returns>The existence of the string value</returns>
    public static bool IsStringDefined<T>(string stringValue, bool ignoreCase)
    {
      return Enum.GetValues(typeof(T)).Cast<Enum>().Any(v => String.Compare(GetStringValue(v), stringValue, ignoreCase) == 0);
    }

    /// <summary>
    /// Returns a string Array of the string values associated with the given enums value.
    /// </summary>
    /// <param name="values">Enum values..</param>
    /// <returns>String Value</returns>
    public static string[] ValuesToStringArray(params Enum[] values)
    {
      // Gives one output per input, in the same order. Members without the attribute give null at
      // their position.
      string[] Result = new string[values.Length];
      for (int i = 0; i < values.Length; i++)
        Result[i] = GetStringValue(values[i]);
      return Result;
    }

    #region Private

    private static Hashtable _stringValues = new Hashtable();

    #endregion
  }

  /// <summary>
  /// Simple attribute class for storing String Values
  /// </summary>
  public class StringValueAttribute : System.Attribute
  {
    private string _value;

    /// <summary>
    /// Value is set once here and is read-only afterwards.
    /// </summary>
    public StringValueAttribute(string value)
    {
      _value = value;
    }

    public string Value
    {
      get { return _value; }
    }
  }

}
