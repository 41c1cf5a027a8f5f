using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region ITimedEvent Interface

    /// <summary>
    /// GrSp Integrator time-value event, commands Integrator when to perform
    /// non-generic actions, usually special in nature.
    /// </summary>
    public interface IGenieTimedEvent : ICloneable
    {
        /// <summary><see cref="GenieTimedEventCode"/>Provides the code for the event command.</summary>
        GenieTimedEventCode Code { get; set; }

        /// <summary>The command will occur at this timeing value.</summary>
        double Time { get; set; }

        /// <summary>Value associated with the command.</summary>
        double Value { get; set; }

        /// <summary>Equals comparison</summary>
        bool Equals(IGenieTimedEvent other);

        /// <summary>Return a new object that is a copy of this.</summary>
        new IGenieTimedEvent Clone();
    }
    #endregion

    #region ITimedEventList

    /// <summary>Add, remove, find, clone TimedEvents -
    /// GrSp Integrator timing/value event driver commands.
    /// Accepts duplicate commands, and has an encompassing parameter.</summary>
    public interface IGenieTimedEventCollection : IEnumerable<IGenieTimedEvent>, ICloneable
    {
        /// <summary>Number of events</summary>
        int Count { get; }

        /// <summary>Add a single new TimedEvent to the list.</summary>
        void Add(IGenieTimedEvent te);

        /// <summary>Remove an event at a specific index location.</summary>
        void RemoveAt(int index);

        /// <summary>Returns a timed event.</summary>
        IGenieTimedEvent this[int index] { get; set;}

        /// <summary>Remove all timed events.</summary>
        void Clear();

        /// <summary>Sort all timed events by time, in ascending order.</summary>
        void Sort();

        /// <summary>Sort by a given comparison method, in ascending order.</summary>
        void Sort(Comparison<IGenieTimedEvent> comparison);

        /// <summary>Search the same as BinarySearch(IGenieTimedEvent te)
        /// but using the code and time fields independently.</summary>
        int BinarySearch(IGenieTimedEvent te);

        /// <summary>Search for a TimedEvent, using code and time fields.</summary>
        int BinarySearch(GenieTimedEventCode code, double time);

        /// <summary>Does the name and all contents values of the current instance
        /// equal values held in the other parameter.
        /// Inlude encapsulated parameter names and multiple values of encapsulated parameters.
        /// </summary>
        /// <param name="other">The <see cref="IGenieTimedEventCollection"/> to compare values with.</param>
        /// <returns>true if the two parameters are of the same parameter type, have the same
        /// name, and all mulitple and encapsulated values are equal.</returns>
        bool Equals(IGenieTimedEventCollection other);

        /// <summary>
        /// Returns a copy of the instance.  Performs a deep copy, meaning that 
        /// any ICollectionElement members are cloned too, not simply copied.
        /// </summary>
        new IGenieTimedEventCollection Clone();
    }
    #endregion
}
