using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A single named value of an analysis: it knows its usage key, whether it applies, how it is validated,
    /// reset to its default, copied, compared and written to and read from XML.
    /// </summary>
    public interface IParameter : ICollectionElement, ICloneable
    {
        string UsageKey { get; set; }

        string DisplayName { get; set; }

        bool Applicable { get; set; }

        ConversionSupport ConversionSupport { get; }

        event ValueChangeEventHandler ValueChangedEvent;

        bool Validate();

        void SetToDefault();

        void CopyFrom(IParameter source);

        bool Equals(IParameter other);

        new IParameter Clone();
    }
}
