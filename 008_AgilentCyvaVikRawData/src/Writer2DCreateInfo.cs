/*
 * Holds the settings needed to create a 2D signal trace: device name and number, channel, sampling
 * frequency, units, description, slope and whether the signal is integrable. It can be filled
 * through the full constructor or built empty and set property by property.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class Writer2DCreateInfo : IWriter2DCreateInfo
    {
        /// <summary>
        /// Copies each argument straight into its property without validation. Description is not a
        /// parameter, so it stays null until set.
        /// </summary>
        public Writer2DCreateInfo(string traceId, string deviceName, string deviceNumber, string channelName, double sampleFrequency, string signalUnits, string signalDescription, double slope, bool isIntegrable)
        {
            TraceId = traceId;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;
            ChannelName = channelName;
            SampleFrequency = sampleFrequency;
            SignalUnits = signalUnits;
            SignalDescription = signalDescription;
            Slope = slope;
            IsIntegrable = isIntegrable;
        }

        /// <summary>
        /// The parameterless form leaves every property at its default until the setters are used.
        /// </summary>
        public Writer2DCreateInfo() { }

        public string DeviceName { get; set; }
        public string DeviceNumber { get; set; }
        public string ChannelName { get; set; }
        public double SampleFrequency { get; set; }
        public string SignalUnits { get; set; }
        public string SignalDescription { get; set; }
        public double Slope { get; set; }

        //added to specify this data is integrable or not
        public bool IsIntegrable { get; set; }

        public string TraceId { get; set; }

        public string Description { get; set; }
    }
}
