/*
 * Holds an immutable description of a detector signal: device name, instance ordinal and signal
 * name, with MS as the default device. It can be built from a compound row, where null columns
 * fall back to "MS", 1 and an empty name. Any device other than the exact string "MS" counts as
 * non-MS, which changes how the signal is rendered as text.
 */
using System;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class Signal
    {
        public const string MS_DEVICE = "MS";
        public const string DAD_DEVICE = "DAD";
        private readonly string m_deviceName;
        private readonly int m_ordinalNumber;
        private readonly string m_signalName;
        private readonly bool m_isMS;

        public Signal() :
            this(MS_DEVICE, 1, string.Empty)
        { }

        public Signal(ITargetCompoundRow compoundRow) :
            this(compoundRow.IsSignalTypeNull() ? MS_DEVICE : compoundRow.SignalType, 
            compoundRow.IsSignalInstanceNull() ? 1 : compoundRow.SignalInstance,
            compoundRow.IsSignalNameNull() ? string.Empty : compoundRow.SignalName)
        {
        }

        public Signal(string deviceName, int ordinalNumber, string signalName)
        {
            // An empty signal name is accepted, and the parameterless constructor relies on that.
            // A null signal name, or a null or empty device name, throws ArgumentException, and
            // the ordinal is not range-checked.
            if (deviceName == null || string.Empty == deviceName || signalName == null)
            {
                throw new ArgumentException();
            }
            m_deviceName = deviceName;
            m_ordinalNumber = ordinalNumber;
            m_signalName = signalName;
            // The comparison is case-sensitive, so "ms" counts as a non-MS device.
            m_isMS = m_deviceName == Signal.MS_DEVICE;
        }

        #region Public Properties
        public string DeviceName
        {
            get { return m_deviceName; }
        }

        public string SignalName
        {
            get { return m_signalName; }
        }

        public int OrdinalNumber
        {
            get { return m_ordinalNumber; }
        }

        public bool IsMS
        {
            get { return m_isMS; }
        }
        #endregion

        public override string ToString()
        {
            // MS signals render as just "MS", hiding the ordinal and name. Others render as
            // device, ordinal, a space, then the name: "DAD", 2, "Sig A" gives "DAD2 Sig A".
            if (IsMS)
            {
                return MS_DEVICE;
            }
            else
            {
                StringBuilder sb = new StringBuilder(16);
                sb.Append(m_deviceName);
                sb.Append(m_ordinalNumber);
                sb.Append(' ');
                sb.Append(m_signalName);
                return sb.ToString();
            }
        }

        public string GetDeviceNameOrdinalNumberString()
        {
            // No separator is inserted, so ("DAD", 2) gives "DAD2" and the default MS signal gives
            // "MS1".
            return m_deviceName + m_ordinalNumber;
        }
    }
}
