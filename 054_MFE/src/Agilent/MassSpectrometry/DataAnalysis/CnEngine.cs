/*
 * Correlates peaks across several data lists after optional retention-time correction and
 * intensity scaling. It also holds the user parameters that drive this and reads and writes them
 * as XML. Run finds calibrant standards when a choice asks for them and measures the time and mass
 * span of all inputs. It builds time-shift models and scaling factors from the standards, from
 * user factors, or from a tentative correlation pass, then calls CorrelateObjects.
 * CorrelateObjects wraps every non-standard object with its list's model and factor, correlates
 * them, and appends one bucket per standard. UserParameters stores tolerances, choices and
 * standards, with XML round-tripping, cloning and value equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Mathematics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This class implements the correlation-normalization algorithm.
	/// The algorithm intakes a collection of correlatable objects, does the first-level
	/// regrouping of the objects to produce "protobuckets" just like the classic correlation 
	/// algorithm does.
	/// </summary>
	/// <remarks>The algorithm consists of the following steps:
	///    1) Distribute the first-level buckets into a matrix of clusters pigeon-hole style.
	///    2) Clusters of close mass and elution time are merged using a 
	///     elution time tolerance, mass tolerance and threshold spectral correlation coefficient.                  
	///     The resulted buckets contain data objects that correlated one data
	///     set to another, that is same masses and close elution times.
	///     The produced buckets are called images.
	///    3) The optional clean-up step. Depending on the input parameters and 
	///     on the result of auto-correction, the regenerated time-shift and intensity-scaling data might 
	///     be filed into the buckets created from the prior correlation step,
	///     and some of the buckets might be discarded according based on this and other 
	///     correlatability evaluation criteria.       
	/// </remarks>
	public class CnEngine
	{
		/// <summary>
		/// Process the pre-regrouped input data.
		/// </summary>
		/// <param name="objectLists">The pre-regrouped data.</param>
		/// <param name="dataDimension">Number of dimensions in the image buckets after correlation.</param>
		/// <param name="customerScalingFactors">User supplied scaling factors</param>
		/// <param name="parameters">Algorithm parameters.</param>
		/// <exception cref="MSDAApplicationException">MfeBaseMessage.UserInternalStandardNotFound</exception>
		public static ICollection<IBucket> Run
			(IList<ICollection<ICorrelatableObject>> objectLists, int dataDimension,
			IList<float> customerScalingFactors, UserParameters parameters)
		{
			// Read once here for the standard search; the correlation passes get their tolerances
			// through CorrelatorParameters built from the same parameters.
			IFunction massToleranceFunction = parameters.MassToleranceFunction;
			// Stays null unless a choice asks for standards. Later steps treat null as "no
			// standards": nothing is removed from the lists and no standard buckets are appended.
			IDictionary<Calibrant, IList<ICorrelatableObject>> standards = null;
			bool correctionStandardsOk;
			UserMessage message;

			// Either choice needing standards triggers one search, and its result serves both the
			// time model and the scaling factors.
			if ((parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseStandards)
				| (parameters.TimeCorrectionChoice == TimeCorrectionChoice.UseStandards))
			{
				// Searches with the correction time tolerance. Each found Calibrant maps to a list
				// holding one matched object per data list, in the same order as objectLists,
				// which PackNonStandards and MergeAndPackBuckets rely on.
				correctionStandardsOk = CorrelationNormalizationEngine3.StandardFinder.Find(objectLists, parameters.Standards,
					parameters.TimeToleranceFunctionForCorrection, massToleranceFunction,
					out standards);


				if (!correctionStandardsOk)
				{
					message = new UserMessage(ProgramModule.MassAnalyzer1,
						MfeBaseMessage.UserInternalStandardNotFound);
					// Aborts the whole run, so no later step runs with standards that were
					// required but missing.
					throw new MSDAApplicationException(message);
				}
			}

			// Find the overall domain of the data

			float minTime = float.MaxValue;
			// The extremes start inverted so the first data point sets both bounds. If every list
			// is empty, they stay inverted and the ranges below come out reversed.
			float maxTime = float.MinValue;
			double minMass = double.MaxValue;
			double maxMass = double.MinValue;
			float time;
			double mass;
			// Example: objects at (time 1.2, mass 300.1), (3.4, 150.0) and (2.0, 500.5) give a
			// time range of 1.2 to 3.4 and a mass range of 150.0 to 500.5.
			foreach (ICollection<ICorrelatableObject> sourceData in objectLists)
			{
				foreach (ICorrelatableObject dataPoint in sourceData)
				{
					time = dataPoint.Time;
					minTime = Math.Min(time, minTime);
					maxTime = Math.Max(time, maxTime);
					mass = dataPoint.Mass;
					minMass = Math.Min(mass, minMass);
					maxMass = Math.Max(mass, maxMass);
				}
			}

			// The ranges come from raw, uncorrected times and are shared by the tentative and the
			// final correlation.
			var xRange = new RangeDouble(minTime, maxTime);
			var yRange = new RangeDouble(minMass, maxMass);

			// get the time shift models and scaling factors that are known at the outset
			// (from the standards or from the customer).

			IList<Regression> timeShiftModels = null;
			if (parameters.TimeCorrectionChoice == TimeCorrectionChoice.UseStandards)
			{
				// Yields one Regression per data list, indexed like objectLists.
				timeShiftModels = Calibrant.ModelUsingStandards(objectLists, standards);
			}

			IList<float> scalingFactors = null;
			if (parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseCustomerFactor)
			{
				// Used as given and indexed by list position, so it must hold at least one factor
				// per data list.
				scalingFactors = customerScalingFactors;
			}
			else if (parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseStandards)
			{
				// Derived from the objects matched to the standards, one factor per data list.
				scalingFactors = Calibrant.GetScalingFactors(standards);
			}

			#region Essential Data Control
			// When the time shift or the scaling has to be discovered from the data themselves,
			// a tentative correlation is run first.  The input data stay unchanged; if a time
			// shift model or scaling factors are already known, the objects are wrapped in
			// decorated objects that carry them.
			// The buckets of the tentative correlation are then used to model the time shift
			// and/or to compute the scaling factors.

			bool needAutoCorrection =
				((parameters.TimeCorrectionChoice
					== TimeCorrectionChoice.UseDataThemselves)
				| (parameters.IntensityNormalizationChoice
					== IntensityNormalizationChoice.UseDataThemselves));

			// Only a UseDataThemselves choice needs the tentative pass. Otherwise the models and
			// factors are already final, or absent.
			if (needAutoCorrection)
			{
				// With nothing known yet, the raw lists go into the tentative pass unchanged.
				IList<ICollection<ICorrelatableObject>> objectListsWithFilledTentativeCriteria = objectLists;
				// When the standards or the user already supply half of the correction, the
				// tentative pass runs on objects wrapped with that half. The discovered half is
				// then measured on top of it.
				if (timeShiftModels != null || scalingFactors != null)
				{
					int numberOfObjectLists = objectLists.Count;
					objectListsWithFilledTentativeCriteria = new ICollection<ICorrelatableObject>[numberOfObjectLists];
					for (int j = 0; j < numberOfObjectLists; j++)
					{
						ICollection<ICorrelatableObject> objectList = objectLists[j];
						int objectCount = objectList.Count;
						var decoratedObjects = new ICorrelatableObject[objectCount];
						// A list with no known model gets null, and one with no factor gets 1.
						// PackNonStandards and MergeAndPackBuckets use the same defaults.
						Regression timeShiftModel = timeShiftModels == null ? null : timeShiftModels[j];
						float scalingFactor = scalingFactors == null ? 1 : scalingFactors[j];
						int n = 0;
						foreach (ICorrelatableObject dataPoint in objectList)
						{
							decoratedObjects[n++] =
								new CorrelationNormalizationEngine3.DualInterfaceObject(dataPoint, timeShiftModel, scalingFactor);
						}
						// An array implements ICollection<T>, so the cast succeeds. Each wrapper
						// keeps its object's position within the list.
						objectListsWithFilledTentativeCriteria[j] =
							(ICollection<ICorrelatableObject>)decoratedObjects;
					}
				}

				CorrelatorParameters correlatorParametersForAutoCorrection = null;
				// Discovering the time shift uses the correction tolerance. If only intensity is
				// discovered, the tighter correlation tolerance is used, because times are then
				// already as corrected as they will be.
				if (parameters.TimeCorrectionChoice ==
						TimeCorrectionChoice.UseDataThemselves)
				{
					correlatorParametersForAutoCorrection = new CorrelatorParameters(parameters,
						parameters.TimeToleranceFunctionForCorrection);
				}
				else
				{
					correlatorParametersForAutoCorrection = new CorrelatorParameters(parameters,
						parameters.TimeToleranceFunctionForCorrelation);
				}

				// Unlike the final pass, this tentative pass includes the standards' objects. Its
				// buckets are used only to measure shift and scale and are then discarded.
				ICollection<CorrelationNormalizationEngine3.InternalBucket> suggestedBuckets =
					CorrelationNormalizationEngine3.Correlator.Run
					(objectListsWithFilledTentativeCriteria, xRange, yRange, dataDimension,
					correlatorParametersForAutoCorrection);

				if (parameters.TimeCorrectionChoice == TimeCorrectionChoice.UseDataThemselves)
				{
					// Replaces timeShiftModels only for UseDataThemselves. In that case it was
					// still null, because standards supply models only under UseStandards.
					timeShiftModels = CorrelationNormalizationEngine3.TimeShiftModeler.Model
						(suggestedBuckets, objectListsWithFilledTentativeCriteria);
				}

				if (parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseDataThemselves)
				{
					// Factors are measured from the tentative buckets. Any customer or standard
					// factors already known are replaced here.
					scalingFactors = CorrelationNormalizationEngine3.IntensityNormalizer.GetScalingFactors(suggestedBuckets);
				}
			}

			#endregion // essential data control

			// The final pass always uses the correlation tolerance. It receives the original
			// objectLists, not the wrapped ones, so wrapping is applied once, in PackNonStandards.
			CorrelatorParameters userParamtersForCorrelation = 
				new CorrelatorParameters(parameters, parameters.TimeToleranceFunctionForCorrelation);
			// now we can conduct correlation proper

			return CorrelateObjects(objectLists, standards, timeShiftModels, scalingFactors, xRange,
				yRange, dataDimension, userParamtersForCorrelation);
		}

		/// <summary>
		/// Runs in three steps that must stay in order: remove and wrap the non-standards,
		/// correlate them, then convert the buckets and append one bucket per standard built from
		/// the same models and factors.
		/// </summary>
		private static ICollection<IBucket> CorrelateObjects(IList<ICollection<ICorrelatableObject>> objectLists,
			IDictionary<Calibrant, IList<ICorrelatableObject>> standards,
			IList<Regression> timeShiftModels, IList<float> scalingFactors,
			RangeDouble xRange, RangeDouble yRange, int dataDimension,
			CorrelatorParameters parameters)
		{
			// Standards are taken out before correlation so they cannot be merged into ordinary
			// buckets. They come back as their own buckets at the end.
			IList<ICollection<ICorrelatableObject>> objectListNonStandards =
				PackNonStandards(objectLists, standards, timeShiftModels, scalingFactors);

			ICollection<CorrelationNormalizationEngine3.InternalBucket> correlationBuckets =
				CorrelationNormalizationEngine3.Correlator.Run(objectListNonStandards, xRange, yRange, dataDimension,
					parameters);

			// Returns non-standard buckets first, then standard buckets in the dictionary's key
			// order.
			ICollection<IBucket> product = MergeAndPackBuckets(correlationBuckets, standards,
				timeShiftModels, scalingFactors);

			return product;
		}

		private static IList<ICollection<ICorrelatableObject>> PackNonStandards(IList<ICollection<ICorrelatableObject>> data,
							IDictionary<Calibrant, IList<ICorrelatableObject>> standards,
						IList<Regression> timeShiftModels, IList<float> scalingFactors)
		{
			// Used only to size each output list.
			int standardCount = standards == null ? 0 : standards.Count;
			int listNumber = data.Count;
			var nonStandards = new ICollection<ICorrelatableObject>[listNumber];
			// For this data list
			for (int listIndex = 0; listIndex < listNumber; listIndex++)
			{
				// Gather the standards in this list
				var listStandards = new HashSet<ICorrelatableObject>();
				if (standards != null)
				{
					// Collects this list's object for every standard. The set's lookup relies on
					// the objects' Equals and GetHashCode.
					foreach (var objectSet in standards.Values)
					{
						listStandards.Add(objectSet[listIndex]);
					}
				}
				// For this encompassing data set
				ICollection<ICorrelatableObject> objectList = data[listIndex];
				// Example: a list of 100 objects with 3 standards reserves room for 97 wrapped
				// objects.
				var objectListWithoutStandards = new List<ICorrelatableObject>(objectList.Count - standardCount);
				// Each list's own model and factor are picked by index, with null and 1.0 when
				// none were derived.
				Regression timeShiftModel = timeShiftModels == null ? null : timeShiftModels[listIndex];
				float scalingFactor = scalingFactors == null ? 1.0f : scalingFactors[listIndex];
				foreach (ICorrelatableObject dataPoint in objectList)
				{
					// if this is not a standard object, decorate it with the scaling factor and time
					// shifting and add it to the unordered list
					// for bucketing
					if (!listStandards.Contains(dataPoint))
					{
						// Every kept object is wrapped, so the correlator sees corrected time and
						// scaled intensity without the input objects being altered.
						var prettyData = new CorrelationNormalizationEngine3.DualInterfaceObject
							(dataPoint, timeShiftModel, scalingFactor);
						objectListWithoutStandards.Add(prettyData);
					}
				}
				// The output list keeps the input order minus the standards, at the same list
				// index.
				nonStandards[listIndex] = objectListWithoutStandards;
			}
			return nonStandards;
		}

		private static ICollection<IBucket> MergeAndPackBuckets
			(ICollection<CorrelationNormalizationEngine3.InternalBucket> nonstandards,
			 IDictionary<Calibrant, IList<ICorrelatableObject>> standards,
			 IList<Regression> timeShiftModels, IList<float> scalingFactors)
		{
			// Example: 40 correlation buckets and 3 standards give an array of 43. The first 40
			// slots are filled from the correlation, and slots 40 to 42 come from the standards.
			int nonstandardBucketsNumber = nonstandards.Count;
			int standardBucketsNumber = standards == null ? 0 : standards.Count;
			var product = new CorrelationNormalizationEngine3.Bucket[nonstandardBucketsNumber + standardBucketsNumber];

			int bucketIndex = 0;
			foreach (CorrelationNormalizationEngine3.InternalBucket bucket in nonstandards)
			{
				// Each internal bucket is converted to the public bucket type. The order is
				// whatever the correlator's collection enumerates.
				product[bucketIndex++] = bucket.ConvertBucket;
			}

			// the number of data sets
			if (standards != null)
			{
				// The first standard's list length is taken as the number of data lists, so every
				// standard's list must have that length. An empty but non-null dictionary makes
				// First throw.
				int objectListNumber = standards.Values.First().Count;
				foreach (Calibrant standard in standards.Keys)
				{
					// Each standard becomes a bucket with exactly one object per data list. It is
					// built directly, without correlation.
					var prettyObjects = new INormalizedObject[objectListNumber];
					IList<ICorrelatableObject> objectList = standards[standard];
					for (int listIndex = 0; listIndex < objectListNumber; listIndex++)
					{
						ICorrelatableObject dataPoint = objectList[listIndex];
						// The same per-list model and factor as in PackNonStandards wrap the
						// standard's objects, so standard and non-standard buckets are corrected
						// alike.
						Regression timeShiftModel = timeShiftModels == null ? null : timeShiftModels[listIndex];
						float scalingFactor = scalingFactors == null ? 1.0f : scalingFactors[listIndex];
						prettyObjects[listIndex] =
							new CorrelationNormalizationEngine3.DualInterfaceObject(dataPoint, timeShiftModel, scalingFactor);
					}
					// The standard's usage travels with its bucket.
					product[bucketIndex++] = new CorrelationNormalizationEngine3.Bucket(prettyObjects, standard.StandardUsage);
				}
			}
			return product;
		}

		#region inner classes
		/// <summary>
		/// Contains the user-configurable parameters that feed to the Cn algorithm.
		/// </summary>
		public class UserParameters
		{
			#region constants for serialization/deserialization operations

			/// <summary>
			/// Written as the FormatVersion attribute. FromXml rejects any other value.
			/// </summary>
			private const int CurrentVersion = 0;

			private const string enTitle = "ObjectCorrelatorParameters";

			private const string anVersion = "FormatVersion";

			private const string enDataBlock = "DataBlock";

			private const string enMassToleranceFunction = "MassToleranceFunction";

			private const string enRTToleranceFunctionForCorrection = "RTToleranceFunctionForCorrection";

			private const string enRTToleranceFunctionForCorrelation = "RTToleranceFunctionForCorrelation";

			/// <summary>
			/// These prefixes get the standard's index appended, e.g. "MassElement_0" and
			/// "MassElement_1", one attribute set per standard on the StandardList element.
			/// </summary>
			private const string anStandardUsage = "StandardUsage_";
			private const string anMassElement = "MassElement_";
			private const string anTimeElement = "TimeElement_";
			private const string anNameElement = "NameElement_";

			private const string anChoice = "Choice";

			private const string anValue = "Value";

			private const string enNormalizationChoice = "NormalizationChoice";

			private const string enRTCorrectionChoice = "RTCorrectionChoice";

			private const string enMinSpectralCC = "MinSpectralCorrelationCoefficient";

			private const string enCorrelationMzTolerance = "SpectraCorrelationMzTolerance";

			private const string enStandardList = "StandardList";

			private const string anStandardArrayLength = "StandardArrayLength";
			#endregion // constants for serialization/deserialization operations

			/// <summary>
			/// The three tolerance functions are set by the constructor. FromXmlOldClass or the
			/// setters may make them null, which Clone, Equals and GetHashCode do not allow.
			/// </summary>
			private FunctionLinear m_massToleranceFunction;
			private FunctionLinear m_timeToleranceFunctionForCorrection;
			private FunctionLinear m_timeToleranceFunctionForCorrelaion;
			private IntensityNormalizationChoice m_intensityNormalizationChoice;
			private TimeCorrectionChoice m_timeCorrectionChoice;
			private float m_minSpectralCorrelationCoefficient;
			private float m_spectralCorrelationMzTolerance;

			// nullable
			private Calibrant[] m_standards;


			// ---Constructors ---


			/// <summary>
			/// Constructs the default value of the correlator parameters.
			/// </summary>
			public UserParameters()
			{
				// The tolerance functions are linear functions built from
				// a double array of two coefficients.

				double[] inRungeForTime = { 0.5, 0.005 };
				double[] inRungeForTime2 = { 0.3, 0.0 };
				double[] inRungeForMass = { 2.0E-3, 5.0E-6 };

				m_massToleranceFunction = new FunctionLinear(inRungeForMass);
				m_timeToleranceFunctionForCorrection = new FunctionLinear(inRungeForTime);
				m_timeToleranceFunctionForCorrelaion = new FunctionLinear(inRungeForTime2);

				// By default there is no correction or normalization, so Run needs neither
				// standards nor a tentative pass.
				m_timeCorrectionChoice = TimeCorrectionChoice.None;
				m_intensityNormalizationChoice = IntensityNormalizationChoice.None;

				m_minSpectralCorrelationCoefficient = 0.75f;
				m_spectralCorrelationMzTolerance = 0.03f;
			}

			#region -------Serialization and Deserialization--------

			/// <summary>
			/// Translates the user-configurable entries to an Xml element format.
			/// </summary>
			/// <param name="document">the XmlDocument used to create the elements.</param>
			/// <returns>The element holding the parameters.</returns>
			public System.Xml.XmlElement ToXml(System.Xml.XmlDocument document)
			{
				// create the top title
				System.Xml.XmlElement product = document.CreateElement(enTitle);
				// The title element carries the version attribute and a single DataBlock child,
				// the shape FindDataBlock expects.
				product.Attributes.Append(CreateVersionFormat(document));
				product.AppendChild(CreateDataBlock(document));
				return product;
			}

			private static System.Xml.XmlAttribute CreateVersionFormat(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlAttribute versionFormat = doc.CreateAttribute(anVersion);
				versionFormat.Value = CurrentVersion.ToString();
				return versionFormat;
			}

			private System.Xml.XmlElement CreateDataBlock(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enDataBlock);

				// The readers find each child by element name, so what matters is each child's
				// name, not its order.
				product.AppendChild(FunctionXml.ToXml(doc, m_massToleranceFunction, enMassToleranceFunction));
				product.AppendChild(FunctionXml.ToXml(doc, m_timeToleranceFunctionForCorrection, enRTToleranceFunctionForCorrection));
				product.AppendChild(FunctionXml.ToXml(doc, m_timeToleranceFunctionForCorrelaion, enRTToleranceFunctionForCorrelation));
				product.AppendChild(CreateNormalizationChoice(doc));
				product.AppendChild(CreateRTCorrectionChoice(doc));
				product.AppendChild(CreateMinSpectralCorrelationCoefficient(doc));
				product.AppendChild(CreateCorrelationMzTolerance(doc));
				product.AppendChild(CreateStandards(doc));
				return product;
			}


			private System.Xml.XmlElement CreateNormalizationChoice(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enNormalizationChoice);
				System.Xml.XmlAttribute choice = doc.CreateAttribute(anChoice);
				// The enum is written as its numeric byte: None 0, UseStandards 1,
				// UseDataThemselves 2, UseCustomerFactor 3. This matches
				// FindAndParseNormalizationChoice.
				choice.Value = ((byte)m_intensityNormalizationChoice).ToString();
				product.Attributes.Append(choice);
				return product;
			}

			private System.Xml.XmlElement CreateRTCorrectionChoice(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enRTCorrectionChoice);
				System.Xml.XmlAttribute choice = doc.CreateAttribute(anChoice);
				// Written as a byte: None 0, UseStandards 1, UseDataThemselves 2. This matches
				// FindAndParseRTCorrectionChoice.
				choice.Value = ((byte)m_timeCorrectionChoice).ToString();
				product.Attributes.Append(choice);
				return product;
			}

			private System.Xml.XmlElement CreateMinSpectralCorrelationCoefficient(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enMinSpectralCC);
				System.Xml.XmlAttribute value = doc.CreateAttribute(anValue);
				// Formatted with the invariant culture and read back the same way, so files
				// round-trip between machines with different number formats.
				value.Value = m_minSpectralCorrelationCoefficient.ToString(CultureInfo.InvariantCulture);
				product.Attributes.Append(value);
				return product;
			}

			private System.Xml.XmlElement CreateCorrelationMzTolerance(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enCorrelationMzTolerance);
				System.Xml.XmlAttribute value = doc.CreateAttribute(anValue);
				// Invariant formatting always uses a period as the decimal mark, as
				// ParseStoredFloat expects first.
				value.Value = m_spectralCorrelationMzTolerance.ToString(CultureInfo.InvariantCulture);
				product.Attributes.Append(value);
				return product;
			}

			private System.Xml.XmlElement CreateStandards(System.Xml.XmlDocument doc)
			{
				System.Xml.XmlElement product = doc.CreateElement(enStandardList);

				System.Xml.XmlAttribute attribute = null;

				// A null array is written as length 0 with no per-standard attributes.
				int length = m_standards == null ? 0 : m_standards.Length;
				#region creates standards list
				// write the length of this standard list
				attribute = doc.CreateAttribute(anStandardArrayLength);
				attribute.Value = length.ToString();
				product.Attributes.Append(attribute);

				for (int dataPointIndex = 0; dataPointIndex < length; dataPointIndex++)
				{
					Calibrant standard = m_standards[dataPointIndex];
					attribute = doc.CreateAttribute(anStandardUsage + dataPointIndex);
					// Usage is written as its explicit byte value from StandardUsage.
					attribute.Value = ((byte)standard.StandardUsage).ToString();
					product.Attributes.Append(attribute);

					attribute = doc.CreateAttribute(anMassElement + dataPointIndex);
					// Mass and time are also written with the invariant culture.
					attribute.Value = standard.Mass.ToString(CultureInfo.InvariantCulture);
					product.Attributes.Append(attribute);

					attribute = doc.CreateAttribute(anTimeElement + dataPointIndex);
					attribute.Value = standard.Time.ToString(CultureInfo.InvariantCulture);
					product.Attributes.Append(attribute);

					attribute = doc.CreateAttribute(anNameElement + dataPointIndex);
					// The name is written as stored. The reader copies it back verbatim.
					attribute.Value = standard.IdName;
					product.Attributes.Append(attribute);
				}
				#endregion
				return product;
			}


			/// <summary>
			/// Re-instantiates the user-configurable paramters in this object instance.
			/// </summary>
			/// <param name="siblings">All the XmlElements that are in the same level as
			/// the present title.</param>
			public void FromXml(System.Xml.XmlNodeList siblings)
			{
				int version;
				// Throws if no ObjectCorrelatorParameters element is among the siblings, or if its
				// first child is not DataBlock.
				System.Xml.XmlElement dataBlock = FindDataBlock(siblings, out version);

				// Any version other than 0 is rejected before fields change, so a failed load
				// leaves this instance untouched.
				if (version != CurrentVersion) throw new Exception();

				// Fields are overwritten one after another. An exception part way through leaves
				// the earlier fields already replaced.
				m_massToleranceFunction = (FunctionLinear)FunctionXml.FromXml(dataBlock.ChildNodes, enMassToleranceFunction);
				m_timeToleranceFunctionForCorrection = (FunctionLinear)FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrection);
				m_timeToleranceFunctionForCorrelaion = (FunctionLinear)FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrelation);
				m_intensityNormalizationChoice = FindAndParseNormalizationChoice(dataBlock.ChildNodes);
				m_timeCorrectionChoice = FindAndParseRTCorrectionChoice(dataBlock.ChildNodes);
				m_minSpectralCorrelationCoefficient = FindAndParseFloat(dataBlock.ChildNodes, enMinSpectralCC,
						anValue);
				m_spectralCorrelationMzTolerance = FindAndParseFloat(dataBlock.ChildNodes, enCorrelationMzTolerance, anValue);
				m_standards = FindAndParseStandards(dataBlock.ChildNodes);
			}

			/// <summary>
			/// Loads parameters through the OldEngineParameters scheme and maps each value onto
			/// this class's types.
			/// </summary>
			public void FromXmlOldClass(System.Xml.XmlNodeList siblings)
			{
				CorrelationNormalizationEngine3.OldEngineParameters.UserParameters oldSchemeParameters =
					new CorrelationNormalizationEngine3.OldEngineParameters.UserParameters();
				oldSchemeParameters.FromXml(siblings);

				if (oldSchemeParameters.MassToleranceFunction == null)
				{
					m_massToleranceFunction = null;
				}
				else
				{
					// The stored functions must be FunctionPolynomial, or the cast throws. Their
					// coefficient array is handed to a new FunctionLinear.
					FunctionPolynomial p1 = (FunctionPolynomial)oldSchemeParameters.MassToleranceFunction;
					m_massToleranceFunction = new FunctionLinear(p1.Coefficients);
				}

				if (oldSchemeParameters.TimeToleranceFunctionForCorrection == null)
				{
					m_timeToleranceFunctionForCorrection = null;
				}
				else
				{
					FunctionPolynomial p2 = (FunctionPolynomial)oldSchemeParameters.TimeToleranceFunctionForCorrection;
					m_timeToleranceFunctionForCorrection = new FunctionLinear(p2.Coefficients);
				}

				if (oldSchemeParameters.TimeToleranceFunctionForCorrelation == null)
				{
					m_timeToleranceFunctionForCorrelaion = null;
				}
				else
				{
					FunctionPolynomial p3 = (FunctionPolynomial)oldSchemeParameters.TimeToleranceFunctionForCorrelation;
					m_timeToleranceFunctionForCorrelaion = new FunctionLinear(p3.Coefficients);
				}

				switch (oldSchemeParameters.IntensityNormalizationChoice)
				{
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.None:
						m_intensityNormalizationChoice = IntensityNormalizationChoice.None;
						break;
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.UseCustomerFactor:
						m_intensityNormalizationChoice = IntensityNormalizationChoice.UseCustomerFactor;
						break;
					// Both height and abundance variants map to UseStandards, and both overall
					// variants map to UseDataThemselves. The height versus abundance distinction
					// is not kept.
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.UseStandardsByHeight:
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.UseStandardsByAbundance:
						m_intensityNormalizationChoice = IntensityNormalizationChoice.UseStandards;
						break;
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.UseOverallHeight:
					case CorrelationNormalizationEngine3.OldEngineParameters.IntensityNormalizationChoice.UseOverallAbundance:
						m_intensityNormalizationChoice = IntensityNormalizationChoice.UseDataThemselves;
						break;
				}

				switch (oldSchemeParameters.TimeCorrectionChoice)
				{
					case CorrelationNormalizationEngine3.OldEngineParameters.TimeCorrectionChoice.None:
						m_timeCorrectionChoice = TimeCorrectionChoice.None;
						break;
					// Auto maps to UseDataThemselves.
					case CorrelationNormalizationEngine3.OldEngineParameters.TimeCorrectionChoice.Auto:
						m_timeCorrectionChoice = TimeCorrectionChoice.UseDataThemselves;
						break;
					case CorrelationNormalizationEngine3.OldEngineParameters.TimeCorrectionChoice.UseStandards:
						m_timeCorrectionChoice = TimeCorrectionChoice.UseStandards;
						break;
				}

				// Both become 0 rather than the constructor's 0.75 and 0.03.
				m_minSpectralCorrelationCoefficient = 0;
				m_spectralCorrelationMzTolerance = 0;

				CorrelationNormalizationEngine3.OldEngineParameters.CalibrationStandard[] oldStandards =
					oldSchemeParameters.Standards;

				// A null or empty standard list gives null standards and ends the method early.
				if (oldStandards == null || oldStandards.Length == 0)
				{
					m_standards = null;
					return;
				}

				int length = oldStandards.Length;
				m_standards = new Calibrant[length];
				for (int i = 0; i < length; i++)
				{
					CorrelationNormalizationEngine3.OldEngineParameters.CalibrationStandard oldStandard = oldStandards[i];
					Calibrant newStandard = new Calibrant();
					newStandard.Mass = oldStandard.Mass;
					// The old time is narrowed to float.
					newStandard.Time = (float)oldStandard.Time;
					switch (oldStandard.StandardUsage)
					{
						case CorrelationNormalizationEngine3.OldEngineParameters.StandardUsage.None:
							newStandard.StandardUsage = StandardUsage.None;
							break;
						case CorrelationNormalizationEngine3.OldEngineParameters.StandardUsage.AbundanceOnly:
							newStandard.StandardUsage = StandardUsage.IntensityOnly;
							break;
						case CorrelationNormalizationEngine3.OldEngineParameters.StandardUsage.TimeOnly:
							newStandard.StandardUsage = StandardUsage.TimeOnly;
							break;
						case CorrelationNormalizationEngine3.OldEngineParameters.StandardUsage.TimeAndAbundance:
							newStandard.StandardUsage = StandardUsage.TimeAndIntensity;
							break;
					}
					// This scheme carries no names, so every standard gets an empty name.
					newStandard.IdName = string.Empty;
					m_standards[i] = newStandard;
				}
			}

			/// <summary>
			/// Every sibling is cast to XmlElement, so a non-element node such as a comment met
			/// before the title throws InvalidCastException.
			/// </summary>
			private System.Xml.XmlElement FindDataBlock(System.Xml.XmlNodeList siblings, out int version)
			{
				// The version is set to -1 before any lookup. If a later step throws, the out
				// value keeps this.
				version = -1;

				System.Xml.XmlElement correlationParameterBlock = null;
				foreach (System.Xml.XmlElement element in siblings)
				{
					if (element.Name == enTitle)
					{
						correlationParameterBlock = element;
						break;
					}
				}
				if (correlationParameterBlock == null) throw new Exception();
				System.Xml.XmlAttribute versionAttribute = correlationParameterBlock.Attributes.GetNamedItem(anVersion) as System.Xml.XmlAttribute;
				// int.Parse throws if the attribute's text is not a number. A missing attribute
				// throws on the Value access.
				version = int.Parse(versionAttribute.Value);

				// Only the first child is considered. Whitespace or another node first fails the
				// cast or the name check.
				System.Xml.XmlElement dataBlock = correlationParameterBlock.FirstChild as System.Xml.XmlElement;
				if (dataBlock.Name != enDataBlock) throw new Exception();
				return dataBlock;
			}

			private static IntensityNormalizationChoice FindAndParseNormalizationChoice(System.Xml.XmlNodeList siblings)
			{
				System.Xml.XmlElement normalizationChoiceElement = null;
				// Takes the first element with the matching name. Without one, the access below
				// throws.
				foreach (System.Xml.XmlElement element in siblings)
				{
					if (element.Name != enNormalizationChoice) continue;
					normalizationChoiceElement = element;
					break;
				}
				System.Xml.XmlAttribute normalizationAttribute = null;
				normalizationAttribute = normalizationChoiceElement.Attributes.GetNamedItem(anChoice) as System.Xml.XmlAttribute;
				byte normalizationByte = byte.Parse(normalizationAttribute.Value);
				IntensityNormalizationChoice resultChoice = IntensityNormalizationChoice.None;
				// Example: a stored "2" yields UseDataThemselves. A byte from 4 to 255 yields
				// None. Text outside 0 to 255 makes byte.Parse throw.
				switch (normalizationByte)
				{
					case (byte)0:
						resultChoice = IntensityNormalizationChoice.None;
						break;
					case (byte)1:
						resultChoice = IntensityNormalizationChoice.UseStandards;
						break;
					case (byte)2:
						resultChoice = IntensityNormalizationChoice.UseDataThemselves;
						break;
					case (byte)3:
						resultChoice = IntensityNormalizationChoice.UseCustomerFactor;
						break;
				}
				return resultChoice;
			}

			private static TimeCorrectionChoice FindAndParseRTCorrectionChoice(System.Xml.XmlNodeList siblings)
			{
				System.Xml.XmlElement correctionChoiceElement = null;
				foreach (System.Xml.XmlElement element in siblings)
				{
					if (element.Name != enRTCorrectionChoice) continue;
					correctionChoiceElement = element;
					break;
				}
				System.Xml.XmlAttribute correctionChoiceAttribute = null;
				correctionChoiceAttribute = correctionChoiceElement.Attributes.GetNamedItem(anChoice) as System.Xml.XmlAttribute;
				byte correctionChoiceByte = byte.Parse(correctionChoiceAttribute.Value);
				TimeCorrectionChoice resultChoice = TimeCorrectionChoice.None;
				// Example: "1" gives UseStandards. Any other byte above 2 falls back to None.
				switch (correctionChoiceByte)
				{
					case (byte)0:
						resultChoice = TimeCorrectionChoice.None;
						break;
					case (byte)1:
						resultChoice = TimeCorrectionChoice.UseStandards;
						break;
					case (byte)2:
						resultChoice = TimeCorrectionChoice.UseDataThemselves;
						break;
				}
				return resultChoice;
			}

			private static float FindAndParseFloat(System.Xml.XmlNodeList siblings, string elementName, string attribute)
			{
				System.Xml.XmlElement floatElement = null;
				foreach (System.Xml.XmlElement element in siblings)
				{
					if (element.Name != elementName) continue;
					floatElement = element;
					break;
				}
				// The direct cast throws if the attribute is missing, since GetNamedItem returns
				// null.
				System.Xml.XmlAttribute floatAttribute = (System.Xml.XmlAttribute)floatElement.Attributes.GetNamedItem(attribute);
				return ParseStoredFloat(floatAttribute.Value);
			}

			/// <summary>
			/// Tries the invariant culture first, then the current culture. Example: "0.75" parses
			/// invariantly. "0,75" fails invariantly, because NumberStyles.Float allows no group
			/// separators, and then succeeds under a culture with a comma decimal mark. If both
			/// fail, float.Parse throws FormatException.
			/// </summary>
			private static float ParseStoredFloat(string text)
			{
				float result;
				if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return result;
				return float.Parse(text);
			}

			/// <summary>
			/// Same two-step parse as ParseStoredFloat, for double-precision masses.
			/// </summary>
			private static double ParseStoredDouble(string text)
			{
				double result;
				if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return result;
				return double.Parse(text);
			}

			private static Calibrant[] FindAndParseStandards
				(System.Xml.XmlNodeList siblings)
			{
				// search for title
				System.Xml.XmlElement calibrationStandardListElement = null;
				foreach (System.Xml.XmlElement element in siblings)
				{
					if (element.Name != enStandardList) continue;
					calibrationStandardListElement = element;
					break;
				}

				// obtain length of this calibration standard list
				int length = 0;
				System.Xml.XmlAttribute addressAttribute = null;
				// The StandardArrayLength attribute is required. A missing element or attribute
				// throws here.
				addressAttribute = calibrationStandardListElement.Attributes.GetNamedItem(anStandardArrayLength) as System.Xml.XmlAttribute;
				length = int.Parse(addressAttribute.Value);

				Calibrant[] standards = null;
				// A length of 0 or less returns null instead of an empty array.
				if (length > 0)
				{
					standards = new Calibrant[length];
					for (int i = 0; i < length; i++)
					{
						Calibrant aStandard = new Calibrant();

						// extract the standard usage
						addressAttribute = calibrationStandardListElement.Attributes.GetNamedItem
							(anStandardUsage + i) as System.Xml.XmlAttribute;
						// A missing usage attribute gives TimeAndIntensity.
						StandardUsage standardUsage = StandardUsage.TimeAndIntensity;
						if (addressAttribute != null)
						{
							byte standardUsageByte = byte.Parse(addressAttribute.Value);
							switch (standardUsageByte)
							{
								case (byte)0:
									standardUsage = StandardUsage.None;
									break;
								case (byte)1:
									standardUsage = StandardUsage.TimeOnly;
									break;
								case (byte)2:
									standardUsage = StandardUsage.IntensityOnly;
									break;
								case (byte)3:
									standardUsage = StandardUsage.TimeAndIntensity;
									break;
							}
						}
						aStandard.StandardUsage = standardUsage;

						// extract the calibration mass
						addressAttribute = calibrationStandardListElement.Attributes.GetNamedItem
							(anMassElement + i) as System.Xml.XmlAttribute;
						// Mass and time attributes are required for each index below the length. A
						// missing one throws on the Value access.
						aStandard.Mass = ParseStoredDouble(addressAttribute.Value);

						// extract some hints of expected elution time
						addressAttribute = calibrationStandardListElement.Attributes.GetNamedItem
							(anTimeElement + i) as System.Xml.XmlAttribute;
						aStandard.Time = ParseStoredFloat(addressAttribute.Value);

						addressAttribute = calibrationStandardListElement.Attributes.GetNamedItem
							(anNameElement + i) as System.Xml.XmlAttribute;
						// The name attribute is also required, and an empty name is kept as empty.
						aStandard.IdName = addressAttribute.Value;

						standards[i] = aStandard;
					}
				}
				return standards;
			}
			#endregion // -------Serialization and Deserialization--------

			/// <summary>
			/// Makes a deep copy: new coefficient arrays and cloned standards, so changing the copy
			/// leaves this instance unaffected. All three tolerance functions must be non-null.
			/// </summary>
			public UserParameters Clone()
			{
				var product = new UserParameters();

				product.m_spectralCorrelationMzTolerance = this.m_spectralCorrelationMzTolerance;
				product.m_minSpectralCorrelationCoefficient = this.m_minSpectralCorrelationCoefficient;
				product.m_intensityNormalizationChoice = this.m_intensityNormalizationChoice;
				product.m_timeCorrectionChoice = this.m_timeCorrectionChoice;

				// The coefficient arrays are cloned first, so the two FunctionLinear instances
				// share no array.
				product.m_massToleranceFunction = new FunctionLinear((double[])this.m_massToleranceFunction.Coefficients.Clone());
				product.m_timeToleranceFunctionForCorrection = new FunctionLinear((double[])this.m_timeToleranceFunctionForCorrection.Coefficients.Clone());
				product.m_timeToleranceFunctionForCorrelaion = new FunctionLinear((double[])this.m_timeToleranceFunctionForCorrelaion.Coefficients.Clone());

				// A null standard array stays null in the copy instead of becoming empty.
				if (this.m_standards == null)
				{
					product.m_standards = null;
				}
				else
				{
					int length = m_standards.Length;
					Calibrant[] standardsCopy = new Calibrant[length];
					for (int i = 0; i < length; i++)
					{
						standardsCopy[i] = this.m_standards[i].Clone();
					}
					product.m_standards = standardsCopy;
				}

				return product;
			}


			// ---properties ---

			public FunctionLinear MassToleranceFunction
			{
				get { return m_massToleranceFunction; }
				set { m_massToleranceFunction = value; }
			}

			public FunctionLinear TimeToleranceFunctionForCorrection
			{
				get { return m_timeToleranceFunctionForCorrection; }
				set { m_timeToleranceFunctionForCorrection = value; }
			}

			public FunctionLinear TimeToleranceFunctionForCorrelation
			{
				get { return m_timeToleranceFunctionForCorrelaion; }
				set { m_timeToleranceFunctionForCorrelaion = value; }
			}

			public IntensityNormalizationChoice IntensityNormalizationChoice
			{
				get { return m_intensityNormalizationChoice; }
				set { m_intensityNormalizationChoice = value; }
			}

			public TimeCorrectionChoice TimeCorrectionChoice
			{
				get { return m_timeCorrectionChoice; }
				set { m_timeCorrectionChoice = value; }
			}

			public Calibrant[] Standards
			{
				get { return m_standards; }
				set { m_standards = value; }
			}

			public float MinSpectralCorrelationCoefficient
			{
				get { return m_minSpectralCorrelationCoefficient; }
				set { m_minSpectralCorrelationCoefficient = value; }
			}

			public float SpectralCorrelationMzTolerance
			{
				get { return m_spectralCorrelationMzTolerance; }
				set { m_spectralCorrelationMzTolerance = value; }
			}

			#region ---Equality Comparers ---

			public override bool Equals(object obj)
			{
				UserParameters other = obj as UserParameters;
				// A non-UserParameters argument becomes null, which the typed overload reports as
				// unequal.
				return Equals(other);
			}

			public bool Equals(UserParameters other)
			{
				// Checks the cheap scalar fields before the functions and standards. The functions
				// must be non-null on this instance.
				if (Object.ReferenceEquals(this, other)) return true;

				// null cannot be a this object.
				if ((object)other == null) return false;

				if (m_minSpectralCorrelationCoefficient != other.m_minSpectralCorrelationCoefficient) return false;
				if (m_spectralCorrelationMzTolerance != other.m_spectralCorrelationMzTolerance) return false;
				if (m_intensityNormalizationChoice != other.m_intensityNormalizationChoice) return false;
				if (m_timeCorrectionChoice != other.m_timeCorrectionChoice) return false;
				if (!m_massToleranceFunction.Equals(other.m_massToleranceFunction)) return false;
				if (!m_timeToleranceFunctionForCorrection.Equals(other.m_timeToleranceFunctionForCorrection)) return false;
				if (!m_timeToleranceFunctionForCorrelaion.Equals(other.m_timeToleranceFunctionForCorrelaion)) return false;

				#region handle calibration standard array
				// Null and empty standard arrays both count as length 0, so they compare equal.
				// Otherwise standards are compared pairwise in order.
				bool areEqual = false;
				int thisLength = m_standards == null ? 0 : m_standards.Length;
				int thatLength = other.m_standards == null ? 0 : other.m_standards.Length;
				if (thisLength != thatLength)
				{
					// If this is not the same, we can 
					// bail out earlier.
					areEqual = false;
				}
				else
				{
					areEqual = true;
					for (int i = 0; i < thisLength; i++)
					{
						if (!m_standards[i].Equals(other.m_standards[i]))
						{
							areEqual = false;
							break;
						}
					}
				}
				if (!areEqual) return false;
				#endregion

				// if nothing has been broken yet, return equal.
				return true;
			}

			public static bool operator ==(UserParameters p1, UserParameters p2)
			{
				// Object casts make these checks use reference comparison instead of calling this
				// operator recursively.
				if ((object)p1 == (object)p2) return true;
				if ((object)p1 == null || (object)p2 == null) return false;
				return p1.Equals(p2);
			}

			public static bool operator !=(UserParameters p1, UserParameters p2)
			{
				return !(p1 == p2);
			}

			public override int GetHashCode()
			{
				// Sums the member hashes and only the standards' count, not their contents. Values
				// that Equals treats as equal have equal counts, including null against empty, so
				// equal objects get equal hashes.
				return (m_massToleranceFunction.GetHashCode()
	+ m_timeToleranceFunctionForCorrection.GetHashCode()
	+ m_timeToleranceFunctionForCorrelaion.GetHashCode()
	+ m_intensityNormalizationChoice.GetHashCode()
	+ m_timeCorrectionChoice.GetHashCode()
	+ m_minSpectralCorrelationCoefficient.GetHashCode()
	+ m_spectralCorrelationMzTolerance.GetHashCode()
	+ (m_standards == null ? 0 : m_standards.Length));
			}

			#endregion // Equality Comparers
		}

		/// <summary>
		/// Values 0 to 3 in declaration order are the bytes written to and parsed from XML.
		/// Reordering them changes the stored format.
		/// </summary>
		public enum IntensityNormalizationChoice
		{
			None,
			UseStandards,
			UseDataThemselves,
			UseCustomerFactor,
		}

		/// <summary>
		/// The explicit byte values are the ones written to XML and matched by
		/// FindAndParseStandards.
		/// </summary>
		public enum StandardUsage : byte
		{
			None = (byte)0,
			TimeOnly = (byte)1,
			IntensityOnly = (byte)2,
			TimeAndIntensity = (byte)3
		}

		/// <summary>
		/// Values 0 to 2 in declaration order are the bytes stored in XML, so the order must stay
		/// fixed.
		/// </summary>
		public enum TimeCorrectionChoice
		{
			None,
			UseStandards,
			UseDataThemselves,
		}

		#endregion // inner classes


	}

}
