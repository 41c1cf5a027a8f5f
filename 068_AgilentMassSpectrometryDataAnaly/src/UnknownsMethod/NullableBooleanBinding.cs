/*
 * Provides a Windows Forms binding that turns a null or DBNull source value into false before the
 * standard formatting runs. A bound checkbox therefore shows unchecked instead of failing.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
    public class NullableBooleanBinding : Binding
    {
        public NullableBooleanBinding(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember)
        {
        }
        protected override void OnFormat(ConvertEventArgs cevent)
        {
            // For checkbox controls, a null value is acceptable
            //
            if (cevent.Value == null)
            {
                cevent.Value = false;
            }
            else if (cevent.Value is DBNull)
            {
                cevent.Value = false;
            }
            // Runs last, so the base formatting and any Format handlers see the replaced value.
            base.OnFormat(cevent);
        }
    }
}
