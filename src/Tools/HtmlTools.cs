/*
 * Extracts the first segment of a virtual path, so "/abc/page" gives "abc"; paths shorter than
 * three characters or without a leading slash throw.
 */
using System;

namespace RalraVel.Tools
{
  public class HtmlTools
  {
    public static string GetCompanyName(string path)
    {
      if (path.Length < 3) throw new Exception("Company name not found in virtual path.");
      if (path[0] != '/') throw new Exception("Bad virtual path.");
      int i = 1;
      string res = "";
      while ((i < path.Length) && (path[i] != '/')) { res += path[i]; i++; };
      return res;
    }
  }
}
