using System;
using System.Collections.Generic;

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

  }
}
