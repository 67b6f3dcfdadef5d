/*
 * Returns the member name from a lambda such as () => x.Prop; any other expression body throws
 * InvalidCastException.
 */
using System;
using System.Linq.Expressions;

namespace RalraVel.Tools
{
  public class ReflectionTools
  {
    public static string GetPropertyName<T>(Expression<Func<T>> expression)
    {
      var memberEx = (MemberExpression)expression.Body;
      return memberEx.Member.Name;
    }
  }
}
