// Stands in for the Quant UI helper assembly's base of view models: raises PropertyChanged for a property name.
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public class NotifyPropertyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
