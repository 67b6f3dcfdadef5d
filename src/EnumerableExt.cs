using System;
using System.Collections.Generic;
using System.Linq;

namespace RalraVel
{
  public static class EnumerableExt
  {
    /// <summary>
    /// Runs action for every item of src, in order.
    /// </summary>
    public static void Each<T>(this IEnumerable<T> src, Action<T> action)
    {
      foreach (var item in src)
        action(item);
    }

    /// <summary>
    /// The number of items of src. Not an extension, so .Count() calls keep binding to Linq.
    /// </summary>
    public static int Count<T>(IEnumerable<T> src)
    {
      return Enumerable.Count(src);
    }

  }
}
