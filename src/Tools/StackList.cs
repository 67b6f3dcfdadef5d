/*
 * Adds stack operations to List<T>, using the list's end as the top; Pop and Peek on an empty list
 * throw ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalraVel.Tools
{
  public class StackList<T> : List<T>
  {
    public T Pop()
    {
      T res = this[Count - 1];
      this.RemoveAt(Count - 1);
      return res;
    }
    public T Peek()
    {
      return this[Count - 1];
    }
    public T Push(T item)
    {
      this.Add(item);
      return item;
    }
  }
}
