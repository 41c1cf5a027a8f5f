// Stands in for the data-system data-access parameter set PSetDeviceDelayInfo (BaseDataAccess): the delay
// (minutes) of one device, named by its type and ordinal number. Members the callers do not reach throw
// NotSupportedException.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetDeviceDelayInfo : ParameterSet, IPSetDeviceDelayInfo
    {
        public PSetDeviceDelayInfo(DeviceType deviceType, int ordinalNumber, double delay)
        {
            DeviceType = deviceType;
            OrdinalNumber = ordinalNumber;
            Delay = delay;
        }

        public DeviceType DeviceType { get; private set; }
        public int OrdinalNumber { get; private set; }
        public double Delay { get; private set; }

        public bool Add(DeviceType devType, int ordinalNumber) { throw new NotSupportedException(); }
        public void Remove(DeviceType devType, int ordinalNumber) { throw new NotSupportedException(); }
        public bool AddMissingDevices(IBDAFileInformation[] fileInfoArray) { throw new NotSupportedException(); }
        public void CalculateDeviceDelay() { throw new NotSupportedException(); }
        protected override IParameter MakeClone() { return (IParameter)MemberwiseClone(); }
        public new IPSetDeviceDelayInfo Clone() { return (IPSetDeviceDelayInfo)MakeClone(); }
        public bool Equals(IPSetDeviceDelayInfo other)
        {
            PSetDeviceDelayInfo o = other as PSetDeviceDelayInfo;
            return o != null && o.DeviceType == DeviceType && o.OrdinalNumber == OrdinalNumber && o.Delay == Delay;
        }
    }
}
