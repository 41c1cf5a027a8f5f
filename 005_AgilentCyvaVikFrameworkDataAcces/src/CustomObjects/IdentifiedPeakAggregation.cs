namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// IdentifiedPeakAggregation aggregates all objects (peak, calibcurve, identification) for one injection result 
    ///  (e.g. custom query operations).
    /// </summary>
    public sealed class IdentifiedPeakAggregation : ObjectBaseType, IIdentifiedPeakAggregation
    {
        /// <summary>
        /// Create IdentifiedPeakAggregation object.
        /// </summary>
        /// <param name="peak">peak type</param>
        /// <param name="calibRole">role of the peak</param>
        /// <param name="calibrationCurve">calibration curve type</param>
        /// <param name="injectionCompound">injection compound type</param>
        /// <param name="docId">Container's (peak) doc id.</param>
        public IdentifiedPeakAggregation(IPeakType peak, CalibPeakRoleEnum calibRole,
            ICalibrationCurveType calibrationCurve, IInjectionCompoundType injectionCompound, Guid docId)
        {
            // DocId is the peak container's document id, kept so the aggregation can be traced
            // back to its source document.
            this.DocId = docId;
            this.Peak = peak;
            // Without a peak the Id is the empty Guid string, so aggregations built without peaks
            // all share one Id.
            this.Id = this.Peak == null ? Guid.Empty.ToString() : this.Peak.Id;
            this.CalibRole = calibRole;

            this.CalibrationCurve = calibrationCurve;

            this.RelatedInjectionCompound = injectionCompound;
        }

        /// <summary>
        /// Gets CalibRole
        /// </summary>
        public CalibPeakRoleEnum CalibRole { get; private set; }

        /// <summary>
        /// Gets CalibrationCurve 
        /// </summary>
        public ICalibrationCurveType CalibrationCurve { get; private set; }

        /// <summary>
        /// Gets DocId (for internal use only)
        /// </summary>
        public Guid DocId { get; private set; }

        /// <summary>
        /// Gets Peak Object
        /// </summary>
        public IPeakType Peak { get; private set; }

        /// <summary>
        /// Gets RelatedInjectionCompoundType
        /// </summary>
        public IInjectionCompoundType RelatedInjectionCompound { get; private set; }
    }
}
