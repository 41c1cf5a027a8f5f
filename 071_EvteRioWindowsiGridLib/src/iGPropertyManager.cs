using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Property infrastructure relatimng to features such as resetting and 
    /// checking if a property has been modified etc.
    /// </summary>
    public static class iGPropertyManager
    {
        static private void CheckObject(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
        }
        static private PropertyInfo GetPropertyInfo(object obj, string property)
        {
            if (String.IsNullOrEmpty(property))
                throw new ArgumentException("Property name cannot be empty", "property");

            // The lookup is case-sensitive and finds public properties only. A name declared more
            // than once in the hierarchy, for example one hidden with 'new', makes GetProperty
            // throw AmbiguousMatchException.
            PropertyInfo propertyInfo = obj.GetType().GetProperty(property);
            if (propertyInfo == null)
                throw new ArgumentException("Property '" + property + "' not found.", "property");
            return propertyInfo;
        }
        /// <summary>
        /// Resets the property. Throws an exception if it cannot be reset.
        /// </summary>
        /// <param name="obj">The object to program.</param>
        /// <param name="property">The property to reset.</param>
        static public void ResetProperty(object obj, string property)
        {
            // This must run before GetPropertyInfo, which calls GetType on the object and would
            // otherwise fail with NullReferenceException.
            CheckObject(obj);
            PropertyInfo propInfo = GetPropertyInfo(obj, property);
            // A false result from the infrastructure becomes an exception, so callers cannot tell
            // an unresettable property from success without this throw.
            if (!iGInternalInfrastructure.ResetProperty(obj, propInfo))
            {
                throw new InvalidOperationException("Property '" + property + "' cannot be reset.");
            }
        }
        /// <summary>
        /// Determine if the property can be reset.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="property">The property.</param>
        /// <returns>True if can reset, False otherwise.</returns>
        static public bool CanResetProperty(object obj, string property)
        {
            CheckObject(obj);
            return iGInternalInfrastructure.CanResetProperty(
                GetPropertyInfo(obj, property));
        }
        /// <summary>
        /// Gets the list of properties that can be reset.
        /// </summary>
        static public IEnumerable<string> GetResettableProperties(object obj)
        {
            // Because this method is an iterator, this check runs only when enumeration starts, so
            // a null object throws on the first MoveNext, not at the call.
            CheckObject(obj);
            // Only public instance properties are listed; static and non-public properties are
            // never returned, even if resettable.
            PropertyInfo[] props = obj.GetType().GetProperties(
                BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propInfo in props)
            {
                if (iGInternalInfrastructure.CanResetProperty(propInfo))
                {
                    yield return propInfo.Name;
                }
            }
        }
        /// <summary>
        /// Determines if the specified property has been modified. 
        /// Only for a resettable property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="property">The property.</param>
        /// <returns>True if it is modified, false otherwise.</returns>
        static public bool? IsPropertyModified(object obj, string property)
        {
            CheckObject(obj);
            PropertyInfo propInfo = GetPropertyInfo(obj, property);
            // The nullable result is passed through unchanged from the infrastructure.
            return iGInternalInfrastructure.IsPropertyModified(obj, propInfo);
        }
    }
}
