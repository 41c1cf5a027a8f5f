using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region ITimedEventListParameter interface

    /// <summary>Gr/Sp Integrator related timed events,
    /// parameter for List of TimeEvents.</summary>
    public interface IGenieTimedEventCollectionParameter : IParameter
    {
        /// <summary>The time value event collection.</summary>
        IGenieTimedEventCollection Collection { get; }

        /// <summary>Return a new object that is a copy of this.</summary>
        new IGenieTimedEventCollectionParameter Clone();
    }
    #endregion
}
