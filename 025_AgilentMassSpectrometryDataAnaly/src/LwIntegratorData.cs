/*
 * Holds the Genie integrator's starting settings and its list of timed events as named entries of
 * a ParameterSet, behind the IPSetGenieIntegrator interface. The default constructor registers one
 * entry per setting under a private string key, and each accessor fetches that entry by the same
 * key and casts it to its parameter type. Because the interface is implemented explicitly, callers
 * reach these values only through an IPSetGenieIntegrator reference. LwGenieFindPeaks reads them
 * before a run, copying the four initial values and every timed event into the integrator.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region IPSetGenieIntegrator interface for PSetGenieIntegrator class

    /// <summary>
    /// LwGenieFindPeaks copies InitialThreshold, InitialPeakWidth, InitialAreaReject and
    /// InitialEnableShoulders into the integrator's detect_threshold, exp_pk_width, area_reject and
    /// shoulders_enabled.
    /// </summary>
    public interface IPSetGenieIntegrator : IPSetPeakFind
    {
        double InitialThreshold { get; set;}
        double InitialPeakWidth { get; set; }
        double InitialAreaReject { get; set; }
        bool InitialEnableShoulders { get; set; }
        /// <summary>
        /// When false, LwGenieFindPeaks divides each returned peak area by 10, so an area of 500 is
        /// reported as 50.
        /// </summary>
        bool UseDataScaleFactor { get; set; }
        /// <summary>
        /// There is no setter, so events are changed through the returned collection.
        /// LwGenieFindPeaks hands each event's code to the integrator by name, not by number.
        /// </summary>
        IGenieTimedEventCollection TimedEvents { get; }    
        IPSetGenieIntegrator Clone();
    }
    #endregion

    #region PSetGenieIntegrator class, an IParameterSet for holding GrSpIntegrator values

    /// <summary>
    /// Parameter set holding the Genie Integrator values.
    /// </summary>
    
    [Serializable]
    public class PSetGenieIntegrator : ParameterSet, IPSetGenieIntegrator
    {
        /// <summary>
        /// Every key that the accessors read is registered here, so the accessors have an entry to
        /// find. Doubles start at 0.0, shoulders at false, the scale factor at true, and the timed
        /// events start as a new collection parameter.
        /// </summary>
        public PSetGenieIntegrator()
        {
            DoubleParameter deltaTime = new DoubleParameter(
                deltaValue: 0.0, startValue: 0.0, valueType: DataValueType.Double,
                dataUnit: DataUnit.None, displayPrecisionType: DisplayPrecisionType.None
                );
            SetParameter(KeyInitialThreshold, deltaTime);

            deltaTime = new DoubleParameter(
                deltaValue: 0.0, startValue: 0.0, valueType: DataValueType.Double,
                dataUnit: DataUnit.None, displayPrecisionType: DisplayPrecisionType.None
                );

            SetParameter(KeyInitialPeakWidth, deltaTime);

            deltaTime = new DoubleParameter(
                deltaValue: 0.0, startValue: 0.0, valueType: DataValueType.Double,
                dataUnit: DataUnit.None, displayPrecisionType: DisplayPrecisionType.None
                );

            SetParameter(KeyInitialAreaReject, deltaTime);

            var wvlTypeParam = new BoolParameter(false);
            SetParameter(KeyInitialEnableShoulders, wvlTypeParam);

            // A default of true leaves peak areas undivided unless a caller turns this off.
            wvlTypeParam = new BoolParameter(true);
            SetParameter(KeyUseDataScaleFactor, wvlTypeParam);

            var timedEvents = new GenieTimedEventCollectionParameter();
            SetParameter(KeyTimedEvents, timedEvents);
        }

        /// <summary>
        /// Registers no entries itself, so the keyed entries the accessors read here must come from
        /// the base constructor's handling of pset.
        /// </summary>
        public PSetGenieIntegrator(PSetGenieIntegrator pset)
            : base(pset)
        {
        }

        #region KeyIntitialIntegrator
        private const string KeyInitialThreshold = "InitialThreshold";

        double IPSetGenieIntegrator.InitialThreshold
        {
            get
            {
                // The as cast yields null for a missing or differently typed entry, and the
                // following dereference then throws a NullReferenceException.
                var deltaTime = this[KeyInitialThreshold] as IDoubleParameter;
                return deltaTime.Value;
            }
            set
            {
                var deltaTime =
                    this[KeyInitialThreshold] as IDoubleParameter;
                deltaTime.Value = value;
            }
        }
        #endregion

        #region KeyIntitialIntegrator
        /// <summary>
        /// The constructor and both accessors use this constant, so they always agree on the stored
        /// key, whatever its spelling.
        /// </summary>
        private const string KeyInitialPeakWidth = "InitialPeakWdith";

        double IPSetGenieIntegrator.InitialPeakWidth
        {
            get
            {
                var deltaTime = this[KeyInitialPeakWidth] as IDoubleParameter;
                return deltaTime.Value;
            }
            set
            {
                var deltaTime =
                    this[KeyInitialPeakWidth] as IDoubleParameter;
                deltaTime.Value = value;
            }
        }
        #endregion

        #region KeyIntitialIntegrator
        private const string KeyInitialAreaReject = "InitialAreaReject";

        double IPSetGenieIntegrator.InitialAreaReject
        {
            get
            {
                var deltaTime = this[KeyInitialAreaReject] as IDoubleParameter;
                return deltaTime.Value;
            }
            set
            {
                var deltaTime =
                    this[KeyInitialAreaReject] as IDoubleParameter;
                deltaTime.Value = value;
            }
        }
        #endregion

        #region KeyInitialEnableShoulders
        private const string KeyInitialEnableShoulders = "InitialEnableShoulders";

        bool IPSetGenieIntegrator.InitialEnableShoulders
        {
            get
            {
                var gmut = this[KeyInitialEnableShoulders] as IBoolParameter;
                return gmut.Value;
            }
            set
            {
                var gmut =
                    this[KeyInitialEnableShoulders] as IBoolParameter;
                gmut.Value = value;
            }
        }
        #endregion

        #region KeyUseDataScaleFactor
        private const string KeyUseDataScaleFactor = "UseDataScaleFactor";

        bool IPSetGenieIntegrator.UseDataScaleFactor
        {
            get
            {
                var gmut = this[KeyUseDataScaleFactor] as IBoolParameter;
                return gmut.Value;
            }
            set
            {
                var gmut =
                    this[KeyUseDataScaleFactor] as IBoolParameter;
                gmut.Value = value;
            }
        }
        #endregion

        #region KeyTimedEvents
        private const string KeyTimedEvents = "TimedEvents";

        IGenieTimedEventCollection IPSetGenieIntegrator.TimedEvents
        {
            get
            {
                var timedEvents =
                    this[KeyTimedEvents] as IGenieTimedEventCollectionParameter;
                // Gives back whatever the parameter's Collection property returns.
                return timedEvents.Collection;
            }
        }
        #endregion

        #region ICollectionElement Members - MakeClone

        /// <summary>
        /// Both clone paths go through the copy constructor, so they produce the same kind of
        /// object.
        /// </summary>
        IPSetGenieIntegrator IPSetGenieIntegrator.Clone()
        {
            return new PSetGenieIntegrator(this);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        protected override IParameter MakeClone()
        {
            return new PSetGenieIntegrator(this);
        }
        #endregion
    }
    #endregion
}
