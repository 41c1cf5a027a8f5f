using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public delegate void CPVariableChangedEventHandler(object sender, CPVariableChangedEventArgs e);

    public class CPVariableChangedEventArgs : EventArgs
    {
        public CPVariableChangedEventArgs(string name, string newValue)
        {
            Name = name;
            NewValue = newValue;
        }

        /// <summary>
        /// Only this overload sets NewRawValue. With the two-argument form it stays null.
        /// </summary>
        public CPVariableChangedEventArgs(string name, string newValue, object oNewValue)
        {
            Name = name;
            NewValue = newValue;
            NewRawValue = oNewValue;
            
        }

        public string Name { get; private set; }

        public string NewValue { get; private set; }

        /// <summary>
        /// Since the DataChanged event does not have access to the new value
        /// it only knows the new value as a string
        /// SetVariableValue can return the value as the proper datatype like a list of strings
        /// Expose this via the DataChanged event handler
        /// </summary>
        public object NewRawValue { get; private set; }
    }
}
