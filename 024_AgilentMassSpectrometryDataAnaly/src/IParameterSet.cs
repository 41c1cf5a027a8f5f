using System;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter that holds a list of parameters keyed by their usage keys.
    /// </summary>
    public interface IParameterSet : IParameter, IEnumerable
    {
        int Count { get; }

        IParameter this[string key] { get; }

        event ParameterChangedEventHandler ParameterChangedEvent;

        bool ContainsKey(string key);

        IParameter GetParameter(string internalKey);

        bool Equals(IParameterSet other);

        bool ValueEquals(IParameter other);

        bool ConvertUnits(IPSetUnits units, IUnitsConverter converter);

        bool UpdatePrecision();
    }
}
