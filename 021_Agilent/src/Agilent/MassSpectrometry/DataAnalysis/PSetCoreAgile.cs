/*
 * Stores the agile integrator's time segments and smoothing width as named parameters in the base
 * ParameterSet, keyed by KeyTimeSegments and KeySmoothFunctionWidth. The default constructor
 * registers both with limits, defaults and display names. The typed properties then read and write
 * each parameter's Value through the indexer. Cloning and equality are delegated to the base
 * class, with cloning going through the copy constructor.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetCoreAgile : ParameterSet, IPSetCoreAgile, IPSetPeakFind
    {
        public static readonly string KeyTimeSegments = "TimeSegments";
        public static readonly string KeySmoothFunctionWidth = "SmoothFunctionWidth";
        private readonly int m_version;

        private int Version { get { return m_version; } }

        /// <summary>
        /// Default Constructor.  Initializes all parameters to default values.
        /// </summary>
        public PSetCoreAgile()
            : base()
        {
            // Time segments start as an empty list. The 0 to 100 limit and the display name are
            // applied to the parameter read back from the set under the same key.
            ICoreList<double> defaultList = new CoreList<double>();
            IDoubleListParameter doubleListParam =
                new DoubleListParameter(defaultList, defaultList, DataValueType.None, DataUnit.Unknown, DisplayPrecisionType.Decimal, 2);
            SetParameter(KeyTimeSegments, doubleListParam);
            doubleListParam = GetParameter(KeyTimeSegments) as IDoubleListParameter;
            doubleListParam.ConversionSupport = ConversionSupport.None;
            DoubleParameterLimit limit = new DoubleParameterLimit(0, 100);
            doubleListParam.SetLimits(limit);
            doubleListParam.Value = new CoreList<double>();
            // The default value is set from a clone of the current empty list.
            doubleListParam.DefaultValue = doubleListParam.Value.Clone();
            doubleListParam.DisplayName = BaseUtilities.GetResourceString("PSetCoreAgile_TimeSegments");

            // The smoothing width defaults to 0 and is limited to 0 through long.MaxValue. The
            // integrator wrapper narrows it to int when reading it.
            LongParameter scanWidthParam = new LongParameter(0, 0, DataValueType.None, DataUnit.Unknown, DisplayPrecisionType.Decimal, 0);
            scanWidthParam.ConversionSupport = ConversionSupport.None;
            SetParameter(KeySmoothFunctionWidth, scanWidthParam);
            scanWidthParam = GetParameter(KeySmoothFunctionWidth) as LongParameter;
            LongParameterLimit scanWidthLimit = new LongParameterLimit(0, long.MaxValue);
            scanWidthParam.SetLimits(scanWidthLimit);
            scanWidthParam.DisplayName = BaseUtilities.GetResourceString("PSetCoreAgile_SmoothFunctionWidth");

            // This runs last because it looks up both parameters by key and casts them to
            // Parameter, so both must already be registered.
            UpdateReportableFlags();
        }

        /// <summary>
        /// Copy constructor. Clones an instance of PSetCoreAgile.
        /// </summary>
        /// <param name="source">The source PSet</param>
        public PSetCoreAgile(PSetCoreAgile source)
            : base(source)
        {
        }

        /// <summary>
        /// Gets/Sets the Time Segments
        /// </summary>
        public ICoreList<double> TimeSegments
        {
            get
            {
                IDoubleListParameter param = this[KeyTimeSegments] as IDoubleListParameter;
                return param.Value;
            }
            set
            {
                IDoubleListParameter param = this[KeyTimeSegments] as IDoubleListParameter;
                param.Value = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Smooth Function Width
        /// </summary>
        public long SmoothFunctionWidth
        {
            get
            {
                ILongParameter param = this[KeySmoothFunctionWidth] as ILongParameter;
                return param.Value;
            }
            set
            {
                ILongParameter param = this[KeySmoothFunctionWidth] as ILongParameter;
                param.Value = value;
            }
        }

        /// <summary>
        /// MakeClone - creates a new object that is a deep copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        protected override IParameter MakeClone()
        {
            return new PSetCoreAgile(this);
        }

        /// <summary>
        /// Clone goes through MakeClone, so both return a PSetCoreAgile that the copy constructor
        /// builds from this instance through the base constructor.
        /// </summary>
        public IPSetCoreAgile Clone()
        {
            return MakeClone() as IPSetCoreAgile;
        }

        public bool Equals(IPSetCoreAgile other)
        {
            // Equality is whatever the base ParameterSet comparison decides for the two sets
            // viewed as IParameterSet.
            return base.Equals((IParameterSet)other);
        }

        private void UpdateReportableFlags()
        {
            ((Parameter)this[KeyTimeSegments]).IsReportable = true;
            ((Parameter)this[KeySmoothFunctionWidth]).IsReportable = true;
        }
    }
}
