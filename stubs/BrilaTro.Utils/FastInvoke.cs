// Stands in for BrilaTro.Utils.FastInvoke of the BrilaTro.Utils helper assembly: compiles a
// property getter once, so reading a property of many objects needs no reflection call each time.
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace BrilaTro.Utils
{
    public static class FastInvoke
    {
        public static Func<T, object> BuildUntypedGetter<T>(PropertyInfo propertyInfo)
        {
            var target = Expression.Parameter(typeof(T), "t");
            Expression instance = propertyInfo.DeclaringType == typeof(T) ? (Expression)target : Expression.Convert(target, propertyInfo.DeclaringType);
            var body = Expression.Convert(Expression.Property(instance, propertyInfo), typeof(object));
            return Expression.Lambda<Func<T, object>>(body, target).Compile();
        }
    }
}
