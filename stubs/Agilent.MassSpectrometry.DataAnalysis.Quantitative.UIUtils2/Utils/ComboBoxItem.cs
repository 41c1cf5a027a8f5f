// Stands in for the Quant UI helper assembly's combo-box item: a value with its display text.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2.Utils
{
    public class ComboBoxItem<T>
    {
        public ComboBoxItem(T value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public T Value { get; private set; }

        public string DisplayText { get; private set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
