/*
 * Two- and three-item generic holders with settable items, plus a static class whose Create
 * methods infer the type arguments from the values passed.
 */
using System;

namespace RalraVel
{
  public class TupleX<T1, T2>
  {
    public T1 Item1 { get; set; }
    public T2 Item2 { get; set; }

    /// <summary>
    /// Marked obsolete so direct calls in code give a warning; it leaves every item at its default
    /// value.
    /// </summary>
    [Obsolete("Pouze pro automat")]
    public TupleX()
    {
    }

    public TupleX(T1 item1, T2 item2)
    {
      Item1 = item1;
      Item2 = item2;
    }
  }

  public class TupleX<T1, T2, T3>
  {
    public T1 Item1 { get; set; }
    public T2 Item2 { get; set; }
    public T3 Item3 { get; set; }

    [Obsolete("Pouze pro automat")]
    public TupleX()
    {
    }

    public TupleX(T1 item1, T2 item2, T3 item3)
    {
      Item1 = item1;
      Item2 = item2;
      Item3 = item3;
    }
  }


  public static class TupleX
  {

    public static TupleX<T1, T2> Create<T1, T2>(T1 t1, T2 t2) 
    {
      return new TupleX<T1, T2>(t1, t2);
    }

    public static TupleX<T1, T2, T3> Create<T1, T2, T3>(T1 t1, T2 t2, T3 t3) 
    {
      return new TupleX<T1, T2, T3>(t1, t2, t3);
    }

  }

}
