namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    /// <summary>
    /// Context element with additional references of an injection.
    /// </summary>
    internal class InjectionContext
    {
        /// <summary>
        /// Create a new injection context with given references.
        /// </summary>
        public InjectionContext(string filename, InjectionResultType injectionResult, MethodType dataAnalsisMethod, MethodConfigurationType dataAnalsisMethodConfiguration, List<CalibrationCurveType> calibrationCurves, List<UserType> users)
        {
            this.Filename = filename;
            // The id is read from the injection result, so injectionResult must not be null. The
            // other arguments are stored as given and may be null.
            this.InjectionMeasDataId = injectionResult.InjectionMeasData_ID.GetGuid();
            this.InjectionResult = injectionResult;
            this.DataAnalsisMethod = dataAnalsisMethod;
            this.DataAnalsisMethodConfiguration = dataAnalsisMethodConfiguration;
            // The lists are stored by reference, not copied, so later changes the caller makes to
            // them show up through this context.
            this.CalibrationCurves = calibrationCurves;
            this.Users = users;
        }

        /// <summary>
        /// file name of the injection
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// measurement identifier of the injection
        /// </summary>
        public Guid InjectionMeasDataId { get; private set; }

        /// <summary>
        /// injection result for the injection
        /// </summary>
        public InjectionResultType InjectionResult { get; private set; }

        /// <summary>
        /// data analysis method for the injection
        /// </summary>
        public MethodType DataAnalsisMethod { get; private set; }

        /// <summary>
        /// data analysis configuration for the injection
        /// </summary>
        public MethodConfigurationType DataAnalsisMethodConfiguration { get; private set; }

        /// <summary>
        /// additional calibration curves for peaks of the injection
        /// </summary>
        public List<CalibrationCurveType> CalibrationCurves { get; private set; }

        /// <summary>
        /// users having defined the injection
        /// </summary>
        public List<UserType> Users { get; private set; }
    }
}
