using System;
using System.Collections.Specialized;
using System.Web;

namespace RalraVel.Tools
{
  public class BaseButtonsTools
  {
    /// <summary>
    /// Reads an id from a form key shaped "key|id", e.g. "submit_button_delete|42" gives 42. The
    /// first key starting with key wins.
    /// </summary>
    public static int GetId(NameObjectCollectionBase.KeysCollection FormKeys, string key)
    {
      foreach (string item in FormKeys)
      {
        if (item.IndexOf(key) == 0)
        {
          var itemsplit = item.Split(new char[] { '|' });
          // Throws if the key has no '|' or the part after it is not a number.
          return System.Convert.ToInt32(itemsplit[1]);
        }
      }
      // A missing key is an exception, not a default id.
      throw new System.Exception("Id not found.");
    }

    /// <summary>
    /// Existuje položka s daným klíčem v Request.Form.
    /// </summary>
    /// <param name="FormKeys"></param>
    /// <param name="key"></param>
    /// <param name="indexof">Pro pomem. Existuje položka, jejíž cesta začíná na daný klíč</param>
    /// <returns></returns>
    public static bool IsKeyExist(NameObjectCollectionBase.KeysCollection FormKeys, string key, bool indexof = false)
    {
      // The prefix match uses IndexOf, which is culture-sensitive.
      if (indexof)
      {
        foreach (string item in FormKeys)
        {
          if (item.IndexOf(key) == 0)
            return true;
        }
        return false;
      }
      else
      {
        foreach (string item in FormKeys)
        {
          if (item == key)
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Existuje položka s daným klíčem v Request.Form.
    /// </summary>
    /// <param name="request"></param>
    /// <param name="key"></param>
    /// <param name="indexof">Pro pomem. Existuje položka, jejíž cesta začíná na daný klíč</param>
    /// <returns></returns>
    public static bool IsKeyExist(HttpRequestBase request, string key, bool indexof = false)
    {
      return IsKeyExist(request.Form.Keys, key, indexof);
    }
  } //BaseButtonsTools
}
