using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Properties;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities
{
    /// <summary>
    /// Utilities for creation of ACAML-Documents.
    /// </summary>
    public static class AcamlFactory
    {
    #region Public Methods

        /// <summary>
        /// Adds a new calibration curve to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the calibration curve should be added.</param>
        /// <returns>Returns the calibration curve that was added.</returns>
        public static CalibrationCurveType AddCalibrationCurve(IACAML acaml)
        {
            return AddCalibrationCurve(acaml, Guid.Empty);
        }

        /// <summary>
        /// Adds a new calibration curve to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the calibration curve should be added.</param>
        /// <param name="calibrationCurveId">The ID the added calibration curve should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>Returns the calibration curve that was added.</returns>
        public static CalibrationCurveType AddCalibrationCurve(IACAML acaml, Guid calibrationCurveId)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            // Resources and the curve list are created on demand, so a document built without
            // resources still accepts curves.
            if (acaml.Doc.Content.Resources == null)
            {
                acaml.Doc.Content.Resources = new ResourcesType();
            }

            if (acaml.Doc.Content.Resources.CalibrationCurves == null)
            {
                acaml.Doc.Content.Resources.CalibrationCurves = new List<CalibrationCurveType>();
            }

            var calibrationCurve = ObjectFactory.CreateCalibrationCurveType(calibrationCurveId);
            // The curve is only added to the resources. Nothing references it until a peak
            // reference links it by ID.
            acaml.Doc.Content.Resources.CalibrationCurves.Add(calibrationCurve);

            return calibrationCurve;
        }

        /// <summary>
        /// Adds a new injection compound referencing the specified peak. 
        /// </summary>
        /// <param name="acaml">The ACAML-document where the injection compound should be added.</param>
        /// <param name="injectionResultId">ID of injection result that should contain the new injection compound.</param>
        /// <param name="peakRef">Reference to a peak (in a signal). Note: The referenced peak has to exist.</param>
        /// <param name="injectionCompoundId">The ID the added injection compound should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="compoundName">The compound-name for the added injection compound. (Optional)</param>
        /// <param name="compoundType">Type of the added compound (default: Expected).</param>
        /// <returns>Returns the injection compound that was added. Null will be returned if the specified injection result is not found or no peak reference is specified.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the peak (see <paramref name="peakRef"/>), the method is linked to, cannot be found.</exception>
        public static InjectionCompoundType AddInjectionCompound(IACAML acaml, Guid injectionResultId, PeakRefType peakRef, Guid injectionCompoundId = default(Guid), string compoundName = null, CompoundTypeEnum compoundType = CompoundTypeEnum.Expected)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            InjectionCompoundType injectionCompound = null;
            var injectionResult = acaml.Doc.Content.Injections.Results.FindById(injectionResultId);
            // A missing injection result or a null reference returns null instead of throwing,
            // unlike the overload without a peak reference.
            if (injectionResult != null && peakRef != null)
            {
                // Signal results without a peak list are skipped. The first peak with a matching
                // ID in any signal of this injection is accepted.
                var peak = injectionResult.SignalResults
                                 .Where(s => s.Peaks != null)
                                 .SelectMany(s => s.Peaks)
                                 .FirstOrDefault(p => p.Id.Equals(peakRef.Id));

                if (peak == null)
                {
                    // Thrown before any compound is created, so a missing peak leaves the document
                    // unchanged.
                    var dataFactoryException = new DataFactoryException(string.Format(CultureInfo.CurrentCulture, Resources.Error_AssociatedPeakForPeakReferenceNotFound, peakRef.GetGuid()));
                    Agilent.CyvaVik.Framework.Diagnostics.Trace.Log.Exception(dataFactoryException);
                    throw dataFactoryException;
                }

                // The compound is added first and then given the peak identification. The compound
                // type passed in is not checked against this qualified identification.
                injectionCompound = AddInjectionCompound(acaml, injectionResultId, injectionCompoundId, compoundName, compoundType);
                injectionCompound.Identification.Item = new QualifiedInjectionCompoundIdentificationType()
                {
                    Peaks = new List<PeakRefType>() { peakRef }
                };
            }

            return injectionCompound;
        }

        /// <summary>
        /// Adds a new injection compound referencing the specified peak. 
        /// </summary>
        /// <param name="acaml">The ACAML-document where the injection compound should be added.</param>
        /// <param name="injectionResultId">ID of injection result that should contain the new injection compound.</param>
        /// <param name="injectionCompoundId">The ID the added injection compound should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="compoundName">The compound-name for the added injection compound. (Optional)</param>
        /// <param name="compoundType">Type of the added compound (default: Expected).</param>
        /// <returns>Returns the injection compound that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the specified injection result cannot be found.</exception>
        public static InjectionCompoundType AddInjectionCompound(IACAML acaml, Guid injectionResultId, Guid injectionCompoundId = default(Guid), string compoundName = null, CompoundTypeEnum compoundType = CompoundTypeEnum.Expected)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            InjectionCompoundType injectionCompound;
            var injectionResult = acaml.Doc.Content.Injections.Results.FindById(injectionResultId);
            if (injectionResult != null)
            {
                // A null compound list is created before adding, so the first compound of an
                // injection gives a one-item list.
                if (injectionResult.InjectionCompounds == null)
                {
                    injectionResult.InjectionCompounds = new List<InjectionCompoundType>();
                }

                injectionCompound = ObjectFactory.CreateInjectionCompoundType(injectionCompoundId, compoundName, compoundType);
                injectionResult.InjectionCompounds.Add(injectionCompound);
            }
            else
            {
                var dataFactoryException = new DataFactoryException(string.Format(CultureInfo.CurrentCulture, Resources.Error_InjectionResultNotFound, injectionResultId));
                Agilent.CyvaVik.Framework.Diagnostics.Trace.Log.Exception(dataFactoryException);
                throw dataFactoryException;
            }

            return injectionCompound;
        }

        /// <summary>
        /// Adds a new InjectionMeasData-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.AcqParam.Method_ID"/>-association is created automatically. For linking to the injection result see <see cref="AddInjectionResult(IACAML, Guid, ObjectLinkMode)"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the InjectionMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the linked method association to the injection cannot be found or created.</exception>
        public static InjectionMeasDataType AddInjectionMeasData(IACAML acaml)
        {
            return AddInjectionMeasData(acaml, Guid.Empty);
        }

        /// <summary>
        /// Adds a new InjectionMeasData-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.AcqParam.Method_ID"/>-association is created automatically. For linking to the injection result see <see cref="AddInjectionResult(IACAML, Guid, ObjectLinkMode)"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="injectionMeasDataId">The ID the added injection measurement data should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>Returns the InjectionMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the linked method association to the injection cannot be found or created.</exception>
        public static InjectionMeasDataType AddInjectionMeasData(IACAML acaml, Guid injectionMeasDataId)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            // The empty ID is replaced here so the new object gets a concrete ID even before the
            // factory call.
            if (injectionMeasDataId == Guid.Empty)
            {
                injectionMeasDataId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.Injections.MeasData == null)
            {
                acaml.Doc.Content.Injections.MeasData = new List<InjectionMeasDataType>();
            }

            // Link to Method_ID
            var lastAcqParamMethodId = GetIdOfObjectToLink(new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), acaml, acaml.Doc.Content.Methods, AddMethod);

            var injectionMeasData = ObjectFactory.CreateInjectionMeasDataType(injectionMeasDataId);
            injectionMeasData.AcqParam.Method_ID = new MethodRefType() { Id = lastAcqParamMethodId.ToString() };
            acaml.Doc.Content.Injections.MeasData.Add(injectionMeasData);

            return injectionMeasData;
        }

        /// <summary>
        /// Adds a new InjectionResult-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.DAParam.Method_ID"/>-association is created automatically.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the InjectionResult-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the linked measurement data or method association to the injection cannot be found or created.</exception>
        public static InjectionResultType AddInjectionResult(IACAML acaml)
        {
            return AddInjectionResult(acaml, Guid.Empty, new ObjectLinkMode());
        }

        /// <summary>
        /// Adds a new InjectionResult-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.DAParam.Method_ID"/>-association is created automatically.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="injectionResultId">The ID the added injection result should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="injectionMeasDataLinkMode">Determines which InjectionMeasData-object will be linked to. Not specifying the link mode will create a new meas data object and link to it.</param>
        /// <returns>Returns the InjectionResult-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the linked measurement data or method association to the injection cannot be found or created.</exception>
        public static InjectionResultType AddInjectionResult(IACAML acaml, Guid injectionResultId, ObjectLinkMode injectionMeasDataLinkMode = default(ObjectLinkMode))
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (injectionResultId == Guid.Empty)
            {
                injectionResultId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.Injections.Results == null)
            {
                acaml.Doc.Content.Injections.Results = new List<InjectionResultType>();
            }

            // Link to MeasData
            var lastMeasDataId = GetIdOfObjectToLink(injectionMeasDataLinkMode, acaml, acaml.Doc.Content.Injections.MeasData, AddInjectionMeasData);

            // Link to Method_ID
            var lastDataAccessParamsMethodId = GetIdOfObjectToLink(new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), acaml, acaml.Doc.Content.Methods, AddMethod);

            var injectionResult = ObjectFactory.CreateInjectionResultType(injectionResultId, lastMeasDataId);
            injectionResult.DAParam.Method_ID = new MethodRefType() { Id = lastDataAccessParamsMethodId.ToString() };
            acaml.Doc.Content.Injections.Results.Add(injectionResult);

            return injectionResult;
        }

        /// <summary>
        /// Adds a new injection signal result to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="injectionResultId">ID of injection result that should contain the new injection signal result.</param>
        /// <param name="injectionMeasDataId">ID of injection measurement data that contains the signal linked to by the signal result.</param>
        /// <param name="injectionSignalResultId">The ID the added injection result should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="signalLinkMode">Determines which signal to link to. Not specifying will link to the first signal or create a new one and link to it.</param>
        /// <param name="peakList">The list of peaks that should be added as a child to the injection signal result. If null, no peaks will be added (or existing peaks removed).</param>
        /// <returns>Returns the injection signal result-object that was added. Null will be returned if the injection result or the injection meas data is not found.</returns>
        public static InjectionSignalResultType AddInjectionSignalResult(IACAML acaml, Guid injectionResultId, Guid injectionMeasDataId, Guid injectionSignalResultId = default(Guid), ObjectLinkMode signalLinkMode = default(ObjectLinkMode), IEnumerable<PeakType> peakList = null)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            InjectionSignalResultType injectionSignalResult = null;
            var injectionResult = acaml.Doc.Content.Injections.Results.FindById(injectionResultId);
            var injectionMeasData = acaml.Doc.Content.Injections.MeasData.FindById(injectionMeasDataId);

            // A missing injection result or measurement data returns null and adds nothing.
            if (injectionResult != null && injectionMeasData != null)
            {
                if (injectionResult.SignalResults == null)
                {
                    injectionResult.SignalResults = new List<InjectionSignalResultType>();
                }

                // The signal is looked up under this measurement data object only. When a signal
                // is created, it is created under the same parent.
                var lastSignalId = GetIdOfObjectToLink(signalLinkMode, acaml, injectionMeasDataId, injectionMeasData.Signals, AddSignal);

                injectionSignalResult = ObjectFactory.CreateInjectionSignalResult(injectionSignalResultId, lastSignalId, peakList);
                injectionResult.SignalResults.Add(injectionSignalResult);
            }

            return injectionSignalResult;
        }

        /// <summary>
        /// Adds an instrument to an ACAML-document.
        /// The instrument will automatically be added to the resources. Therefore no further association is necessary.
        /// An existing SampleSetup-instance will be linked to. If none exists, no link is created.
        /// </summary>
        /// <param name="acaml">The ACAML-document the instrument should be added to.</param>
        /// <param name="name">The name of the instrument.</param>
        /// <param name="instrumentId">The ID the added instrument should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>The instrument that was added.</returns>
        public static InstrumentType AddInstrument(IACAML acaml, string name = null, Guid instrumentId = default(Guid))
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (acaml.Doc.Content.Resources == null)
            {
                acaml.Doc.Content.Resources = new ResourcesType();
            }

            if (acaml.Doc.Content.Resources.Instruments == null)
            {
                acaml.Doc.Content.Resources.Instruments = new List<InstrumentType>();
            }

            // The generated name uses the count before adding. For example, with two instruments
            // present, the new one is named "Instrument_3". Names come from the count only, so the
            // same name can appear again after instruments are removed.
            var instrumentName = string.IsNullOrEmpty(name) ? "Instrument_" + (acaml.Doc.Content.Resources.Instruments.Count + 1) : name;
            var instrument = ObjectFactory.CreateInstrumentType(instrumentName, instrumentId);
            // Linking happens before the instrument is added to the resources. TryFindFirstAndLink
            // never creates a sample setup or setup context, so in a document without them no link
            // is made.
            LinkInstrumentToSampleContextAcqParam(acaml, instrument);
            LinkInstrumentToSampleAcqParam(acaml, instrument);
            acaml.Doc.Content.Resources.Instruments.Add(instrument);

            return instrument;
        }

        /// <summary>
        /// Adds a new method to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the method should be added.</param>
        /// <returns>Returns the method that was added.</returns>
        public static MethodType AddMethod(IACAML acaml)
        {
            return AddMethod(acaml, string.Empty, null);
        }

        /// <summary>
        /// Adds a new method to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the method should be added.</param>
        /// <param name="name">The name of the method. Note: If a method with this name already exists, it will automatically re-use the already added instance. A new instance will be added otherwise.</param>
        /// <param name="description">The description of the method.</param>
        /// <param name="methodId">The ID the added method should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>Returns the method that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static MethodType AddMethod(IACAML acaml, string name, string description = null, Guid methodId = default(Guid))
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (methodId == Guid.Empty)
            {
                methodId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.Methods == null)
            {
                acaml.Doc.Content.Methods = new List<MethodType>();
            }

            if (string.IsNullOrEmpty(name))
            {
                // Count-based default: with one method present, the new one becomes "Method_2".
                name = "Method_" + (acaml.Doc.Content.Methods.Count + 1);
            }

            // When no description is given, one is derived from the name. The file name is the
            // name plus ".pmx", for example "Method_2.pmx".
            var method = ObjectFactory.CreateMethodType(name, description ?? ("Description for " + name), name + ".pmx");
            // The ID is set here after creation, so the Empty-to-new-GUID replacement above
            // decides the final ID.
            method.Id = methodId.ToString();
            acaml.Doc.Content.Methods.Add(method);

            return method;
        }

        /// <summary>
        /// Adds a new peak to the specified injection signal result within an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the peak should be added.</param>
        /// <param name="injectionSignalResultId">ID of injection signal result that should contain the added peak.</param>
        /// <param name="peakId">The ID the added peak should have. If nothing or <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>Returns the peak that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        /// <exception cref="DataFactoryException">Thrown if the injection signal result cannot be found.</exception>
        public static PeakType AddPeak(IACAML acaml, Guid injectionSignalResultId, Guid peakId = default(Guid))
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            PeakType peak;
            // Signal result IDs are compared as strings with Guid.ToString() output, which is
            // lowercase with hyphens. IDs stored in another text form do not match.
            var injectionSignalresult = acaml.Doc.Content.Injections.Results
                                             .Where(i => i.SignalResults != null)
                                             .SelectMany(i => i.SignalResults)
                                             .FirstOrDefault(s => s.Id.Equals(injectionSignalResultId.ToString()));

            if (injectionSignalresult != null)
            {
                if (injectionSignalresult.Peaks == null)
                {
                    injectionSignalresult.Peaks = new List<PeakType>();
                }

                // New peaks start with retention time 0.
                peak = ObjectFactory.CreatePeakType(peakId, 0);
                injectionSignalresult.Peaks.Add(peak);
            }
            else
            {
                var dataFactoryException = new DataFactoryException(string.Format(CultureInfo.CurrentCulture, Resources.Error_InjectionResultNotFound, injectionSignalResultId));
                Agilent.CyvaVik.Framework.Diagnostics.Trace.Log.Exception(dataFactoryException);
                throw dataFactoryException;
            }

            return peak;
        }

        /// <summary>
        /// Adds a new SampleMeasData context to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the SampleContextMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleMeasDataContextType AddSampleContextMeasData(IACAML acaml)
        {
            return AddSampleContextMeasData(acaml, Guid.Empty, new ObjectLinkMode(), null);
        }

        /// <summary>
        /// Adds a new SampleMeasData context to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="sampleContextMeasDataId">The ID the added sample context should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="sampleContextSetupLinkMode">Determines how the link to the SampleSetupContextId will be done. Not specifying will in a search for a fitting existing sample setup context (meaning existing samples will be re-used if the data is fitting).</param>
        /// <param name="sampleMeasDataIds">The sample measurement data IDs the sample context should link to.</param>
        /// <returns>Returns the SampleContextMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleMeasDataContextType AddSampleContextMeasData(IACAML acaml, Guid sampleContextMeasDataId, ObjectLinkMode sampleContextSetupLinkMode = default(ObjectLinkMode), IEnumerable<Guid> sampleMeasDataIds = null)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (sampleContextMeasDataId == Guid.Empty)
            {
                sampleContextMeasDataId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.SampleContexts.MeasData == null)
            {
                acaml.Doc.Content.SampleContexts.MeasData = new List<SampleMeasDataContextType>();
            }

            // With the default link mode, which setup context is linked depends on the default
            // value of ObjectLinkMode.
            var lastSetupId = GetIdOfObjectToLink(sampleContextSetupLinkMode, acaml, acaml.Doc.Content.SampleContexts.Setups, AddSampleContextSetup);
            var sampleContext = ObjectFactory.CreateSampleMeasDataContextType(sampleContextMeasDataId, lastSetupId, sampleMeasDataIds);
            acaml.Doc.Content.SampleContexts.MeasData.Add(sampleContext);

            return sampleContext;
        }

        /// <summary>
        /// Adds a new SampleSetup context to an ACAML-document.
        /// Therefore a new Method_ID and a new Instrument_ID for the sample measurement data context-object is created automatically. For linking to the context-object and the measurement data see <see cref="AddSampleContextMeasData(IACAML, Guid, ObjectLinkMode, IEnumerable{Guid})"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the SampleContextSetup-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleSetupContextType AddSampleContextSetup(IACAML acaml)
        {
            return AddSampleContextSetup(acaml, Guid.Empty);
        }

        /// <summary>
        /// Adds a new SampleSetup context to an ACAML-document.
        /// Therefore a new Method_ID and a new Instrument_ID for the sample measurement data context-object is created automatically. For linking to the context-object and the measurement data see <see cref="AddSampleContextMeasData(IACAML, Guid, ObjectLinkMode, IEnumerable{Guid})"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="sampleContextSetupId">The ID the added sample context should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="sampleSetupIds">The sample setup IDs the sample setups context should link to.</param>
        /// <returns>Returns the SampleContextSetup-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleSetupContextType AddSampleContextSetup(IACAML acaml, Guid sampleContextSetupId, IEnumerable<Guid> sampleSetupIds = null)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (sampleContextSetupId == Guid.Empty)
            {
                sampleContextSetupId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.SampleContexts.Setups == null)
            {
                acaml.Doc.Content.SampleContexts.Setups = new List<SampleSetupContextType>();
            }

            var sampleContext = ObjectFactory.CreateSampleSetupContextType(sampleContextSetupId, sampleSetupIds);

            // Link to Method_ID
            var lastMethodId = GetIdOfObjectToLink(new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), acaml, acaml.Doc.Content.Methods, AddMethod);
            // Acquisition and data analysis both reference the same first method.
            sampleContext.AcqParam.Method_ID = new MethodRefType() { Id = lastMethodId.ToString() };
            sampleContext.DAParam.Method_ID = new MethodRefType() { Id = lastMethodId.ToString() };

            acaml.Doc.Content.SampleContexts.Setups.Add(sampleContext);

            return sampleContext;
        }

        /// <summary>
        /// Adds a new SampleMeasData-object to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the SampleMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleMeasDataType AddSampleMeasData(IACAML acaml)
        {
            return AddSampleMeasData(acaml, Guid.Empty, new ObjectLinkMode(), null);
        }

        /// <summary>
        /// Adds a new SampleMeasData-object to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="sampleMeasDataId">The ID the added sample measurement data should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="sampleSetupLinkMode">Determines how the link to the SampleSetupId will be done. Not specifying will in a search for a fitting existing sample setup (meaning existing samples will be re-used if the data is fitting).</param>
        /// <param name="injectionMeasDataIds">The measurement data IDs the sample measurement data should link to.</param>
        /// <returns>Returns the SampleMeasData-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleMeasDataType AddSampleMeasData(IACAML acaml, Guid sampleMeasDataId, ObjectLinkMode sampleSetupLinkMode = default(ObjectLinkMode), IEnumerable<Guid> injectionMeasDataIds = null)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (sampleMeasDataId == Guid.Empty)
            {
                sampleMeasDataId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.Samples.MeasData == null)
            {
                acaml.Doc.Content.Samples.MeasData = new List<SampleMeasDataType>();
            }

            // With the default link mode, which sample setup is linked depends on the default
            // value of ObjectLinkMode.
            var lastSetupId = GetIdOfObjectToLink(sampleSetupLinkMode, acaml, acaml.Doc.Content.Samples.Setups, AddSampleSetup);
            var sampleMeasData = ObjectFactory.CreateSampleMeasDataType(sampleMeasDataId, lastSetupId, injectionMeasDataIds);
            acaml.Doc.Content.Samples.MeasData.Add(sampleMeasData);

            return sampleMeasData;
        }

        /// <summary>
        /// Adds a new SampleSetup-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.AcqParam.Method_ID"/>- and <see cref="ACAML.DAParam.Method_ID"/>-association is created automatically. For linking to the sample measurement data see <see cref="AddSampleMeasData(IACAML, Guid, ObjectLinkMode, IEnumerable{Guid})"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <returns>Returns the SampleSetup-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleSetupType AddSampleSetup(IACAML acaml)
        {
            return AddSampleSetup(acaml, Guid.Empty);
        }

        /// <summary>
        /// Adds a new SampleSetup-object to an ACAML-document.
        /// Therefore a new <see cref="ACAML.AcqParam.Method_ID"/>- and <see cref="ACAML.DAParam.Method_ID"/>-association is created automatically. For linking to the sample measurement data see <see cref="AddSampleMeasData(IACAML, Guid, ObjectLinkMode, IEnumerable{Guid})"/>.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the object should be added.</param>
        /// <param name="sampleSetupId">The ID the added sample setup should have. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <returns>Returns the SampleSetup-object that was added.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="acaml"/>-document is null.</exception>
        public static SampleSetupType AddSampleSetup(IACAML acaml, Guid sampleSetupId)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (sampleSetupId == Guid.Empty)
            {
                sampleSetupId = Guid.NewGuid();
            }

            if (acaml.Doc.Content.Samples.Setups == null)
            {
                acaml.Doc.Content.Samples.Setups = new List<SampleSetupType>();
            }

            var sampleSetup = ObjectFactory.CreateSampleSetupType(sampleSetupId);

            // Link to Method_ID
            var lastMethodId = GetIdOfObjectToLink(new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), acaml, acaml.Doc.Content.Methods, AddMethod);
            // Acquisition and data analysis both reference the same first method, created when the
            // document has none.
            sampleSetup.AcqParam.Method_ID = new MethodRefType() { Id = lastMethodId.ToString() };
            sampleSetup.DAParam.Method_ID = new MethodRefType() { Id = lastMethodId.ToString() };

            acaml.Doc.Content.Samples.Setups.Add(sampleSetup);

            return sampleSetup;
        }

        /// <summary>
        /// Adds a new signal to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the signal should be added.</param>
        /// <param name="injectionMeasDataId">ID of injection meas data where the signal should be added to.</param>
        /// <returns>Returns the signal object that was added.</returns>
        /// <exception cref="DataFactoryException">Thrown if the specified injection measurement data cannot be found.</exception>
        public static SignalType AddSignal(IACAML acaml, Guid injectionMeasDataId)
        {
            return AddSignal(acaml, injectionMeasDataId, Guid.Empty, null, null, null, null, null);
        }

        /// <summary>
        /// Adds a new signal to an ACAML-document.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the signal should be added.</param>
        /// <param name="injectionMeasDataId">ID of injection meas data where the signal should be added to.</param>
        /// <param name="signalId">The ID of the added signal. If <see cref="Guid.Empty"/> is specified a GUID will be automatically added.</param>
        /// <param name="type">The signal type.</param>
        /// <param name="name">The signal name.</param>
        /// <param name="description">The signal description.</param>
        /// <param name="pathToFile">The path to the binary data file the signal contains the data of (Note: Set only if the binary data ist stored outside of the container-file).</param>
        /// <param name="binaryDataItem">The binary data item that should be set for the signal (Note: Set only if the binary data ist stored within the container-file).</param>
        /// <returns>Returns the signal object that was added.</returns>
        /// <exception cref="DataFactoryException">Thrown if the specified injection measurement data cannot be found.</exception>
        public static SignalType AddSignal(IACAML acaml, Guid injectionMeasDataId, Guid signalId, string type = null, string name = null, string description = null, string pathToFile = null, BinaryDataItemType binaryDataItem = null)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            SignalType signal;
            var injectionMeasData = acaml.Doc.Content.Injections.MeasData.FindById(injectionMeasDataId);
            if (injectionMeasData != null)
            {
                if (injectionMeasData.Signals == null)
                {
                    injectionMeasData.Signals = new List<SignalType>();
                }

                // Counts are taken before the signal is added. For example, a measurement data
                // object with one signal gives "Signal_2" and "SignalDescription_2".
                var signalName = string.IsNullOrEmpty(name) ? "Signal_" + (injectionMeasData.Signals.Count + 1) : name;
                var signalDescription = string.IsNullOrEmpty(description) ? "SignalDescription_" + (injectionMeasData.Signals.Count + 1) : description;
                // An empty or null type falls back to "Chromatogram".
                signal = ObjectFactory.CreateSignalType(signalName, signalDescription, string.IsNullOrEmpty(type) ? "Chromatogram" : type, pathToFile, signalId, binaryDataItem);
                injectionMeasData.Signals.Add(signal);
            }
            else
            {
                var dataFactoryException = new DataFactoryException(string.Format(CultureInfo.CurrentCulture, Resources.Error_InjectionMeasDataNotFound, injectionMeasDataId));
                Agilent.CyvaVik.Framework.Diagnostics.Trace.Log.Exception(dataFactoryException);
                throw dataFactoryException;
            }

            return signal;
        }

        /// <summary>
        /// Creates a equal ACAML-structure for both fingerprint and X analysis. Contains one SampleSetup-object which is linked to one SampleMeasData-object. 
        /// The SampleMeasData-object (containing only the IDs) is linked to one SampleSetupContext-object. This SampleSetupContextType-object is also linked to one SampleMeasDataContext-object.
        /// The SampleMeasData contains one Injection. This Injection object is linked to one InjectionMeasData-object.
        /// The InjectionMeasData-object contains one Method-object which is linked by the AcqParam and one Method and one SignalMeasData-object.
        /// The SignalMeasDataType-object is linked by the DAParam of the Injection-elements. The SignalMeasDataType-object also contains no content but the IDs.
        /// </summary>
        /// <param name="createResources">Indicator whether to initilize a <see cref="ACAML.ResourcesType"/> object or not.</param>
        /// <returns>An ACAML-object containing the basic structure needed for either fingerprint and X analysis</returns>
        public static IACAML CreateBaseAcamlStructure(bool createResources)
        {
            IACAML acaml = new ACAML();
            // A new DocID, user, machine name and local creation time are taken on every call, so
            // two documents built from the same input are never identical.
            acaml.Doc = new DocType()
            {
                DocID = Guid.NewGuid().ToString(), // this is a new ACAML-Document
                DocInfo = new DocInfoType()
                {
                    Description = string.Empty,
                    CreatedByUser = Environment.UserName,
                    CreatedByApplication = new CreatedByApplicationType()
                    {
                        Item = new AgilentAppType()
                        {
                            Name = AgilentApplicationEnum.IntelligentDataAnalysis,
                            Version = "A.01.01"
                        }
                    },
                    CreationDate = DateTime.Now,
                    ClientName = Environment.MachineName
                },
                Content = new DocContentType()
                {
                    SampleContexts = new SampleContextsType(),
                    Samples = new SamplesType(),
                    Injections = new InjectionsType(),
                    Resources = createResources ? new ResourcesType() : null
                }
            };

            return acaml;
        }

        /// <summary>
        /// Creates a tuple containing the injection elements that are required for a complete ACAML-tree needed for either fingerprint and X analysis. The returned tuple contains
        /// the injection measurement data as the first element and the injection result as the second element.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the injection tuple should be added.</param>
        /// <returns>Returns the tuple containing the injection elements.</returns>
        public static Tuple<InjectionMeasDataType, InjectionResultType> CreateInjectionTuple(IACAML acaml)
        {
            var injectionMeasData = AddInjectionMeasData(acaml);
            // Links the result to exactly this measurement data rather than the first one in the
            // document. Otherwise, in multi-injection documents, every result would point at the
            // first injection.
            var injectionResult = AddInjectionResult(acaml, Guid.Empty, injectionMeasDataLinkMode: new ObjectLinkMode(LinkMode.LinkToSpecifiedTargets) { ExistingTargets = new List<Guid> { injectionMeasData.GetGuid() } });
            return new Tuple<InjectionMeasDataType, InjectionResultType>(injectionMeasData, injectionResult);
        }

        /// <summary>
        /// Creates a tuple containing the sample context elements that are required for a complete ACAML-tree needed for either fingerprint and X analysis. The returned tuple contains
        /// the sample context setup as the first element and the sample context measurement data as the second element.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the sample context tuple should be added.</param>
        /// <param name="sampleTuples">Collection of previously added sample tuple objects.</param>
        /// <returns>Returns the tuple containing the sample context elements.</returns>
        public static Tuple<SampleSetupContextType, SampleMeasDataContextType> CreateSampleContextTuple(IACAML acaml, IEnumerable<Tuple<SampleSetupType, SampleMeasDataType>> sampleTuples)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (sampleTuples == null)
            {
                throw new ArgumentNullException("sampleTuples");
            }

            var setupIds = new List<Guid>();
            var measdataIds = new List<Guid>();

            foreach (var tuple in sampleTuples)
            {
                // Both lists keep the order of the tuples, so position n in one list matches
                // position n in the other.
                setupIds.Add(tuple.Item1.GetGuid());
                measdataIds.Add(tuple.Item2.GetGuid());
            }

            var sampleContextSetup = AddSampleContextSetup(acaml, Guid.Empty, sampleSetupIds: setupIds);
            // Pins the context measurement data to the setup context just created, not to the
            // first one in the document.
            var sampleContextMeasData = AddSampleContextMeasData(acaml, Guid.Empty, sampleContextSetupLinkMode: new ObjectLinkMode(LinkMode.LinkToSpecifiedTargets) { ExistingTargets = new List<Guid> { sampleContextSetup.GetGuid() } }, sampleMeasDataIds: measdataIds);

            return new Tuple<SampleSetupContextType, SampleMeasDataContextType>(sampleContextSetup, sampleContextMeasData);
        }
        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes a list of ACAML-sample-tuples with each inculdeing a further list of ACAML-injection-tuples. This makes it possible to create one sample including multiple injections or multiple samples including one injection or multiple samples each including multiple injections.
        /// </summary>
        /// <param name="sampleTypes">Collection of sample types.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateMultiSampleAcamlStructure(IEnumerable<SampleTypeEnum> sampleTypes)
        {
            if (sampleTypes == null)
            {
                throw new ArgumentNullException("sampleTypes");
            }

            IACAML acaml = CreateBaseAcamlStructure(true);
            var sampleTuples = new List<Tuple<SampleSetupType, SampleMeasDataType>>();

            foreach (var sampleType in sampleTypes)
            {
                var injectionTuple = CreateInjectionTuple(acaml);
                // The sample type is stored on the injection result's data analysis parameters,
                // one injection per entry. For example, three entries give three samples with one
                // injection each.
                injectionTuple.Item2.DAParam.SampleType = sampleType;
                var sampleTuple = CreateSampleTuple(acaml, new List<Tuple<InjectionMeasDataType, InjectionResultType>>() { injectionTuple });
                sampleTuples.Add(sampleTuple);
            }

            // Called even when the sample type list is empty. The document then gets a setup
            // context and context measurement data with empty ID lists.
            CreateSampleContextTuple(acaml, sampleTuples);

            return acaml;
        }

        /// <summary>
        /// Creates a tuple containing the sample elements that are required for a complete ACAML-tree needed for either fingerprint and X analysis. The returned tuple contains
        /// the sample setup as the first element and the sample measurement data as the second element.
        /// </summary>
        /// <param name="acaml">The ACAML-document where the sample tuple should be added.</param>
        /// <param name="injectionTuples">Collection of previously added injection tuple objects.</param>
        /// <returns>Returns the tuple containing the sample elements.</returns>
        public static Tuple<SampleSetupType, SampleMeasDataType> CreateSampleTuple(IACAML acaml, IEnumerable<Tuple<InjectionMeasDataType, InjectionResultType>> injectionTuples)
        {
            if (acaml == null)
            {
                throw new ArgumentNullException("acaml");
            }

            if (injectionTuples == null)
            {
                throw new ArgumentNullException("injectionTuples");
            }

            var setupIds = new List<Guid>();
            var measdataIds = new List<Guid>();

            foreach (var tuple in injectionTuples)
            {
                setupIds.Add(tuple.Item1.GetGuid());
                measdataIds.Add(tuple.Item2.GetGuid());
            }

            // A new sample setup is added per call. The measurement data below is pinned to it so
            // that each sample keeps its own setup.
            var sampleSetup = AddSampleSetup(acaml);
            // The list passed as injection measurement data IDs holds Item1 of each injection
            // tuple, which is the InjectionMeasDataType ID.
            var sampleMeasData = AddSampleMeasData(acaml, Guid.Empty, sampleSetupLinkMode: new ObjectLinkMode(LinkMode.LinkToSpecifiedTargets) { ExistingTargets = new List<Guid> { sampleSetup.GetGuid() } }, injectionMeasDataIds: setupIds);

            return new Tuple<SampleSetupType, SampleMeasDataType>(sampleSetup, sampleMeasData);
        }

        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes only one sample and one injection. This makes it possible to create the basic ACAML-structure needed for fingerprint analysis.
        /// </summary>
        /// <param name="createResources">Indicator whether to initilize a <see cref="ACAML.ResourcesType"/> object or not.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateSiAcamlStructure(bool createResources = true)
        {
            IACAML acaml = CreateBaseAcamlStructure(createResources);
            // The order matters: injections first, then the sample that lists their IDs, then the
            // context that lists the sample IDs. Each step needs the IDs produced by the previous
            // one.
            CreateSampleContextTuple(acaml, new List<Tuple<SampleSetupType, SampleMeasDataType>>() { CreateSampleTuple(acaml, new List<Tuple<InjectionMeasDataType, InjectionResultType>>() { CreateInjectionTuple(acaml) }) });

            return acaml;
        }

        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes only one sample and multiple injections. This makes it possible to create the basic ACAML-structure needed for X analysis.
        /// </summary>
        /// <param name="numberOfInjections">The number of injections the X analysis ACAML-document should contain.</param>
        /// <param name="createResources">Indicator whether to initilize a <see cref="ACAML.ResourcesType"/> object or not.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateMiAcamlStructure(int numberOfInjections, bool createResources = true)
        {
            IACAML acaml = CreateBaseAcamlStructure(createResources);
            var tupleList = new List<Tuple<InjectionMeasDataType, InjectionResultType>>();

            // Zero or a negative count adds no injections, and the single sample then references
            // none.
            for (var i = 0; i < numberOfInjections; i++)
            {
                tupleList.Add(CreateInjectionTuple(acaml));
            }

            CreateSampleContextTuple(acaml, new List<Tuple<SampleSetupType, SampleMeasDataType>>() { CreateSampleTuple(acaml, tupleList) });

            return acaml;
        }

        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes only one sample and one injection containing a specified number of initialized peaks.
        /// Note: Does not create compounds (e.g. <see cref="InjectionCompoundType"/>) linked to the peaks. Use <see cref="CreateSiAcamlWithPeaksAndInjectionCompounds(IEnumerable{PeakRefType}, ObjectLinkMode)"/> for that.
        /// </summary>
        /// <param name="numberOfPeaks">The number of peaks the fingerprint analysis ACAML-document will contain.</param>
        /// <param name="defaultRetentionTime">The default RetentionTime of the created signal peaks.</param>
        /// <param name="signalName">Name of the created signal.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateSiAcamlWithPeaks(int numberOfPeaks, double defaultRetentionTime = 0, string signalName = null)
        {
            IACAML acaml = CreateSiAcamlStructure();
            // Index 0 is present because CreateSiAcamlStructure adds exactly one injection result
            // and one measurement data object.
            var injectionResultId = acaml.Doc.Content.Injections.Results[0].GetGuid();
            var injectionMeasDataId = acaml.Doc.Content.Injections.MeasData[0].GetGuid();
            IList<PeakType> peakList = new List<PeakType>();

            for (var i = 0; i < numberOfPeaks; i++)
            {
                // Every peak gets the same retention time and its own generated ID, since
                // Guid.Empty is passed.
                peakList.Add(ObjectFactory.CreatePeakType(Guid.Empty, defaultRetentionTime));
            }

            // An empty list is passed as null, so zero peaks leaves the signal result without a
            // peak list rather than with an empty one.
            AddInjectionSignalResult(acaml, injectionResultId, injectionMeasDataId, signalLinkMode: new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), peakList: peakList.Count == 0 ? null : peakList);

            if (!string.IsNullOrEmpty(signalName))
            {
                // The signal only exists if AddInjectionSignalResult found or created one. The
                // guard keeps a missing signal from throwing.
                if (acaml.Doc.Content.Injections.MeasData[0].Signals != null && acaml.Doc.Content.Injections.MeasData[0].Signals.Count > 0)
                {
                    acaml.Doc.Content.Injections.MeasData[0].Signals[0].Name = signalName;
                }
            }

            return acaml;
        }

        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes one sample and one injection. The injection contains the specified peaks. Additionally all peaks are linked with an <see cref="InjectionCompoundType"/>.
        /// </summary>
        /// <param name="peakRefs">The peaks of the created injection of which compounds will be created for.</param>
        /// <param name="peakRefCalibCurveLinkMode">The link mode for the created <see cref="PeakRefType.CalibrationCurve_ID"/>. Default behavior: No CalibrationCurveType will be linked to the peak reference.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateSiAcamlWithPeaksAndInjectionCompounds(IEnumerable<PeakRefType> peakRefs, ObjectLinkMode peakRefCalibCurveLinkMode = default(ObjectLinkMode))
        {
            IACAML acaml = CreateSiAcamlStructure();
            var injectionResultId = acaml.Doc.Content.Injections.Results[0].GetGuid();
            var injectionMeasDataId = acaml.Doc.Content.Injections.MeasData[0].GetGuid();
            // Materialized once so the same PeakRefType instances are used for creating peaks, for
            // creating compounds, and for receiving CalibrationCurve_ID. A second enumeration of a
            // lazy source could yield different instances.
            var peakRefList = peakRefs.ToList();
            // Each peak gets the ID of its reference, so AddInjectionCompound can find it by ID.
            // Without this match it would throw. The Select is lazy and is enumerated when the
            // signal result is created.
            var peakList = peakRefList.Select(p => ObjectFactory.CreatePeakType(p.GetGuid(), 0));
            AddInjectionSignalResult(acaml, injectionResultId, injectionMeasDataId, signalLinkMode: new ObjectLinkMode(LinkMode.FindFirstOrCreateNewAndLink), peakList: peakList);

            foreach (var peakRef in peakRefList)
            {
                // Peaks must already be in the signal result, added just above, or this call
                // throws DataFactoryException.
                AddInjectionCompound(acaml, injectionResultId, peakRef);

                // A link mode equal to the default value means the caller specified none. In that
                // case the peak references keep no calibration curve link.
                if (!peakRefCalibCurveLinkMode.Equals(default(ObjectLinkMode)))
                {
                    // Because the first curve is always picked, every peak reference in the loop
                    // links to the same curve. With FindFirstOrCreateNewAndLink, only the first
                    // iteration creates one. With CreateNewAndLink, each iteration adds a new
                    // curve.
                    var calibCurveId = GetIdOfObjectToLink(peakRefCalibCurveLinkMode, acaml, acaml.Doc.Content.Resources.CalibrationCurves, AddCalibrationCurve);

                    // Guid.Empty means no curve was found or specified, for example
                    // TryFindFirstAndLink on a document without curves. The reference is then left
                    // unset instead of pointing at an empty ID.
                    if (!calibCurveId.Equals(Guid.Empty))
                    {
                        peakRef.CalibrationCurve_ID = new CalibrationCurveRefType() { Id = calibCurveId.ToString() };
                    }
                }
            }

            return acaml;
        }

        /// <summary>
        /// Creates a complete ACAML-tree by making use of the factory-utility methods.
        /// Includes one sample and one injection. The injection contains only one signal. The created signal does not contain any data.
        /// </summary>
        /// <param name="signalName">Name of the created signal.</param>
        /// <param name="binaryDataItem">The binary data item that should be used for the created signal.</param>
        /// <returns>Returns the ACAML-object that was created.</returns>
        public static IACAML CreateSiAcamlWithSignal(string signalName = null, BinaryDataItemType binaryDataItem = null)
        {
            IACAML acaml = CreateSiAcamlStructure();
            var injectionMeasDataId = acaml.Doc.Content.Injections.MeasData[0].GetGuid();
            AddSignal(acaml, injectionMeasDataId, Guid.Empty, null, signalName, null, null, binaryDataItem);

            return acaml;
        }
    #endregion

    #region Private Methods
        /// <summary>
        /// Resolves which existing or new object a reference should point to, according to the link
        /// mode, and returns that object's ID. The result is Guid.Empty when nothing is found or
        /// specified.
        /// </summary>
        private static Guid GetIdOfObjectToLink<T>(ObjectLinkMode linkMode, IACAML acaml, IList<T> listToSearch, Func<IACAML, T> actionToCreateTarget) where T : class, CoreTypes.IObjectBaseType
        {
            var lastId = Guid.Empty;

            // A link mode value not handled below leaves the result at Guid.Empty, and nothing is
            // linked or created.
            switch (linkMode.LinkMode)
            {
                case LinkMode.FindFirstOrCreateNewAndLink:
                    lastId = TryFindFirst(acaml, listToSearch, actionToCreateTarget).TryGetGuid();
                    break;
                case LinkMode.TryFindFirstAndLink:
                    lastId = TryFindFirst(listToSearch).TryGetGuid();
                    break;
                case LinkMode.CreateNewAndLink:
                    lastId = actionToCreateTarget.Invoke(acaml).TryGetGuid();
                    break;
                case LinkMode.LinkToSpecifiedTargets:
                    // Only the first of the specified targets is used and any further IDs are
                    // ignored. A null or empty target list gives Guid.Empty, so the caller ends up
                    // with a reference to an empty ID rather than an exception.
                    lastId = linkMode.ExistingTargets != null && linkMode.ExistingTargets.Any() ? linkMode.ExistingTargets.ElementAt(0) : Guid.Empty;
                    break;
            }

            return lastId;
        }

        /// <summary>
        /// Variant for objects that live under a parent, such as signals under one injection
        /// measurement data. The parent ID is passed on to the create delegate.
        /// </summary>
        private static Guid GetIdOfObjectToLink<T>(ObjectLinkMode linkMode, IACAML acaml, Guid specificParentItemOfList, IList<T> listToSearch, Func<IACAML, Guid, T> actionToCreateTarget) where T : class, CoreTypes.IObjectBaseType
        {
            var lastId = Guid.Empty;

            switch (linkMode.LinkMode)
            {
                case LinkMode.FindFirstOrCreateNewAndLink:
                    lastId = TryFindFirst(acaml, listToSearch, specificParentItemOfList, actionToCreateTarget).TryGetGuid();
                    break;
                case LinkMode.TryFindFirstAndLink:
                    // In this mode the shared overload never calls its create delegate, so passing
                    // null for it is enough. The parent ID is not needed because nothing is
                    // created.
                    lastId = GetIdOfObjectToLink(linkMode, acaml, listToSearch, null);
                    break;
                case LinkMode.CreateNewAndLink:
                    lastId = actionToCreateTarget.Invoke(acaml, specificParentItemOfList).TryGetGuid();
                    break;
                case LinkMode.LinkToSpecifiedTargets:
                    // Specified targets are taken straight from the link mode, so no create
                    // delegate is needed and null is passed.
                    lastId = GetIdOfObjectToLink(linkMode, acaml, listToSearch, null);
                    break;
            }

            return lastId;
        }

        private static void LinkInstrumentToSampleAcqParam(IACAML acaml, InstrumentType instrument, ObjectLinkMode sampleSetupLinkMode = default(ObjectLinkMode))
        {
            // When no link mode is given, the existing first setup is used and none is created.
            if (sampleSetupLinkMode.Equals(default(ObjectLinkMode)))
            {
                sampleSetupLinkMode = new ObjectLinkMode(LinkMode.TryFindFirstAndLink);
            }

            var lastId = GetIdOfObjectToLink(sampleSetupLinkMode, acaml, acaml.Doc.Content.Samples.Setups, AddSampleSetup);

            // When no setup was found, the ID is Guid.Empty and the method returns without
            // changing anything.
            var sampleSetup = acaml.Doc.Content.Samples.Setups.FindById(lastId);
            if (sampleSetup == null)
            {
                return;
            }
            
            if (sampleSetup.AcqParam == null)
            {
                sampleSetup.AcqParam = new SampleAcquisitionParamType();
            }

            // Overwrites any instrument already on the sample setup, so only the most recently
            // added instrument stays referenced there.
            sampleSetup.AcqParam.Instrument_ID = new InstrumentRefType() { Id = instrument.Id };
        }

        private static void LinkInstrumentToSampleContextAcqParam(IACAML acaml, InstrumentType instrument, ObjectLinkMode sampleSetupContextLinkMode = default(ObjectLinkMode))
        {
            if (sampleSetupContextLinkMode.Equals(default(ObjectLinkMode)))
            {
                sampleSetupContextLinkMode = new ObjectLinkMode(LinkMode.TryFindFirstAndLink);
            }

            var lastId = GetIdOfObjectToLink(sampleSetupContextLinkMode, acaml, acaml.Doc.Content.SampleContexts.Setups, AddSampleContextSetup);

            var sampleSetupContext = acaml.Doc.Content.SampleContexts.Setups.FindById(lastId);
            if (sampleSetupContext == null)
            {
                return;
            }

            if (sampleSetupContext.AcqParam == null)
            {
                sampleSetupContext.AcqParam = new SampleContextAcquisitionParamType();
            }

            if (sampleSetupContext.AcqParam.Instrument_IDs == null)
            {
                sampleSetupContext.AcqParam.Instrument_IDs = new List<InstrumentRefType>();
            }

            // Instrument references are appended to the setup context, so each added instrument
            // adds one more entry.
            sampleSetupContext.AcqParam.Instrument_IDs.Add(new InstrumentRefType() { Id = instrument.Id });
        }

        private static T TryFindFirst<T>(IACAML acaml, IList<T> list, Func<IACAML, T> actionIfNotFound) where T : class, CoreTypes.IObjectBaseType
        {
            // The substitute list is local only and is never attached to the document, so a null
            // collection in the document stays null here.
            if (list == null)
            {
                list = new List<T>();
            }

            // The first element is always chosen, whatever the list order. The callers' "last"
            // variable names do not mean the most recently added item.
            if (list.Count != 0)
            {
                return list[0];
            }

            // The create delegate adds the new object to the document itself, so it becomes
            // element 0 of that collection for later lookups.
            return actionIfNotFound.Invoke(acaml);
        }

        private static T TryFindFirst<T>(IACAML acaml, IList<T> list, Guid specificParentItemOfList, Func<IACAML, Guid, T> actionIfNotFound) where T : class, CoreTypes.IObjectBaseType
        {
            if (list == null)
            {
                list = new List<T>();
            }

            if (list.Count != 0)
            {
                return list[0];
            }

            return actionIfNotFound.Invoke(acaml, specificParentItemOfList);
        }

        /// <summary>
        /// Finds an object without ever creating one. An empty or null list gives null, which
        /// TryGetGuid turns into the ID the caller receives.
        /// </summary>
        private static T TryFindFirst<T>(IList<T> list) where T : class, CoreTypes.IObjectBaseType
        {
            if (list == null)
            {
                list = new List<T>();
            }

            if (list.Count != 0)
            {
                return list[0];
            }

            return null;
        }
    #endregion
    }
}
