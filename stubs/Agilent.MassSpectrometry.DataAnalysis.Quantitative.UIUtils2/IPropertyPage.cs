// Stands in for the Quant UI controls' property page contract: a page of the application's options dialog, which
// activates it when shown, applies it on OK and asks it for defaults.
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    public interface IPropertyPage
    {
        Control Control { get; }

        string DisplayName { get; set; }

        bool IsDirty { get; }

        event EventHandler PageChanged;

        void SetActive();

        void Apply();

        void DoDefault();
    }
}
