/*
 * Wraps another property descriptor so that a grid shows any non-empty string value as "..." and
 * passes every other value through unchanged. The wrapped descriptor supplies the component type
 * and the reset and serialization checks, while writes and resets through this wrapper always
 * throw.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    public class XmlContentPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Set once in the constructor. All reads and checks go to it.
        /// </summary>
        private PropertyDescriptor m_descriptor;

        public XmlContentPropertyDescriptor(PropertyDescriptor baseDescriptor)
            : base(baseDescriptor)
        {
            this.m_descriptor = baseDescriptor;
        }

        public override Boolean CanResetValue(Object component)
        {
            return m_descriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get
            {
                return m_descriptor.ComponentType;
            }
        }
        public override Object GetValue(Object component)
        {
            return ConvertValue(m_descriptor.GetValue(component));
        }
        public override Boolean IsReadOnly
        {
            get
            {
                return true;
            }
        }
        public override Type PropertyType
        {
            get 
            {
                // Reported as string whatever type the wrapped property has.
                return typeof(string);
            }
        }
        public override void ResetValue(Object component)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Writes are refused even when the wrapped IsReadOnly reports false, so this descriptor
        /// reports itself read-only and SetValue raises NotSupportedException.
        /// </summary>
        public override void SetValue(object component, Object value)
        {
            throw new NotSupportedException();
        }
        public override Boolean ShouldSerializeValue(object component)
        {
            return m_descriptor.ShouldSerializeValue(component);
        }
        public static Object ConvertValue(Object value)
        {
            // For example, "abc" becomes "...", while null, an empty string or a non-string value
            // such as 5 is returned as it is.
            if (!String.IsNullOrEmpty(value as String))
                return "...";

            return value;
        }
    }
}
