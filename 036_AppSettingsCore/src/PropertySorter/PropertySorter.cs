using System;
using System.ComponentModel;
using System.Linq;

namespace AppSettingsCore.PropertySorter
{
    /// <summary>
    /// Properties without this attribute count as -1 and so come before any ordered one.
    /// </summary>
    internal  class PropertyOrderAttribute : Attribute
    {
        public int Order { get; set; }
    }

    public class PropertySorter : ExpandableObjectConverter
    {
        private static int GetOrder(PropertyDescriptor prop)
        {
            var attribute = (PropertyOrderAttribute)prop.Attributes[typeof(PropertyOrderAttribute)];
            return attribute?.Order ?? -1;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = base.GetProperties(context, value, attributes).Cast<PropertyDescriptor>().ToList();

            // List.Sort is not stable, so properties with equal order may appear in any order.
            properties.Sort(delegate (PropertyDescriptor x, PropertyDescriptor y)
            {
                return GetOrder(x).CompareTo(GetOrder(y));
            });

            // The collection is read-only.
            return new PropertyDescriptorCollection(properties.ToArray(), true);
        }
    }
}
