using System;
using System.Collections.Generic;
using System.Linq;

namespace RalraVel.Tools
{
  public class StackList<T> : List<T>
  {
    public T Pop()
    {
      T res = this[EnumerableExt.Count(this) - 1];
      this.RemoveAt(EnumerableExt.Count(this) - 1);
      return res;
    }
    public T Peek()
    {
      return this[EnumerableExt.Count(this) - 1];
    }
    public T Push(T item)
    {
      this.Add(item);
      return item;
    }
  }
}
