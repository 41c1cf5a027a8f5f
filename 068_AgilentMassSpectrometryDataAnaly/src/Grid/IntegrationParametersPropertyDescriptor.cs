/*
 * Wraps another property descriptor so that a grid sees the property as a read-only string.
 * GetValue passes the wrapped value through ConvertValue. ComponentType, CanResetValue and
 * ShouldSerializeValue delegate to the wrapped descriptor, while ResetValue and SetValue throw
 * NotSupportedException.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    #region IntegrationParametersPropertyDescriptor

    #region SEE ALSO comments

    /// <summary>
    /// Property descriptor class for customizing the integration parameters
    /// grid properties. This descriptor displays any non-empty string value
    /// as "...".
    /// </summary>

    #endregion

    public class IntegrationParametersPropertyDescriptor : PropertyDescriptor
    {
        public IntegrationParametersPropertyDescriptor(PropertyDescriptor baseDescriptor) :
            base(baseDescriptor)
        {
            m_descriptor = baseDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return m_descriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return m_descriptor.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return ConvertValue(m_descriptor.GetValue(component));
        }

        /// <summary>
        /// Always read-only, consistent with SetValue and ResetValue throwing.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Reports string whatever the wrapped property's type is.
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return m_descriptor.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Only a non-empty string is replaced. For example, "abc" becomes "...", while null, an
        /// empty string or a non-string value such as 5 passes through unchanged.
        /// </summary>
        public static object ConvertValue(object value)
        {
            if (!String.IsNullOrEmpty(value as string))
                return "...";

            return value;
        }

        #region Member Variables

        /// <summary>
        /// Wrapped descriptor that supplies the real value and metadata.
        /// </summary>
        private PropertyDescriptor m_descriptor;

        #endregion
    }

    #endregion
}
