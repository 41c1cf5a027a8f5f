using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Mathematics;
using BasicTypes;
using CommonAlgorithms;
using MFE.CorrelationNormalizationEngine;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Chromatography;
using Agilent.MassSpectrometry.DataAnalysis.Base;
using Agilent.MassSpectrometry.DataAnalysis.Interfaces;
using Definitions;

namespace Mfe {
  public class ObjectCorrelator {

    /// <summary>
    /// Member positions are stored as numbers and read back through fixed switch tables. Append new
    /// members; reordering changes the meaning of stored files.
    /// </summary>
    public enum IntensityNormalizationChoice : int {
      None,
      UseStandardsByHeight,
      UseStandardsByAbundance,
      UseOverallHeight,
      UseOverallAbundance,
      UseCustomerFactor
    }

    /// <summary>
    /// Stored as a byte position and read back by a fixed switch. Append new members only.
    /// </summary>
    public enum TimeCorrectionChoice : int {
      None,
      UseStandards,
      Auto
    }

    /// <summary>
    /// Stored as a byte position per standard and read back by a fixed switch. Append new members
    /// only.
    /// </summary>
    public enum StandardUsage : byte {
      None,
      TimeOnly,
      AbundanceOnly,
      TimeAndAbundance
    }

    public struct CalibrationStandard {
      public StandardUsage   StandardUsage;
      public double   Mass;
      public double   Time;
    }


    /// <summary>
    /// Contains user specified parameters related to the usage of the Object Correlator algorithm.
    /// </summary>
    public class UserParameters {
      #region string constants for (de)serialization

      private const string enTitle = "ObjectCorrelatorParameters";
      private const string enMassToleranceFunction = "MassToleranceFunction";
      private const string enRTToleranceFunctionForCorrection = "RTToleranceFunctionForCorrection";
      private const string enRTToleranceFunctionForCorrelation = "RTToleranceFunctionForCorrelation";

      private const string anVersion = "FormatVersion";
      private const string enDataBlock = "DataBlock";
      private const int CurrentVersion = 0;

      // instance data start
      private const string enRTCorrectionChoice = "RTCorrectionChoice";
      private const string anChoice = "Choice";

      private const string enNormalizationChoice = "NormalizationChoice";

      private const string enStandardList = "StandardList";
      private const string anStandardArrayLength = "StandardArrayLength";
      private const string anStandardUsage = "StandardUsage_";
      private const string anMassElement = "MassElement_";
      private const string anTimeElement = "TimeElement_";

      // Instance data end

      private const string enCustomNormalizationFactors = "CustomNormalizationFactors";
      private const string anCustomNormalizationFactorCount = "CustomNormalizationFactorCount";
      private const string anFactorElement = "FactorElement_";

      #endregion

      #region fields

      private IFunction m_massToleranceFunction;
      private IFunction m_retentionTimeToleranceFunctionForCorrection;
      private IFunction m_retentionTimeToleranceFunctionForCorrelation;
      private TimeCorrectionChoice m_timeCorrectionChoice;
      private IntensityNormalizationChoice m_normalizationChoice;
      private CalibrationStandard[] m_standards;
      private IList<float> m_customerSampleNormalizationFactors;

      #endregion

      #region deserialization

      /// <summary>
      /// Writes ObjectCorrelatorParameters with a FormatVersion attribute and a single DataBlock
      /// child. FromXml expects exactly this shape.
      /// </summary>
      public System.Xml.XmlElement ToXml(System.Xml.XmlDocument document) {
        // new data type. new type of external data
        // - there is no internal reference in any sibling.
        XmlElement result = document.CreateElement(enTitle);

        // Version goes as an internal attribute.
        result.Attributes.Append(CreateVersionFormat(document));

        result.AppendChild(CreateDataBlock(document));

        return result;
      }

      private static XmlAttribute CreateVersionFormat(System.Xml.XmlDocument doc) {
        XmlAttribute result = doc.CreateAttribute(anVersion);
        result.Value = CurrentVersion.ToString();
        return result;
      }


      private XmlElement CreateDataBlock(System.Xml.XmlDocument doc) {
        // single instance data block.
        XmlElement result = doc.CreateElement(enDataBlock);

        // just copy stuff from master.
        result.AppendChild(Mathematics.FunctionXml.ToXml(doc, m_massToleranceFunction, enMassToleranceFunction));
        result.AppendChild(Mathematics.FunctionXml.ToXml(doc, m_retentionTimeToleranceFunctionForCorrection, enRTToleranceFunctionForCorrection));
        result.AppendChild(Mathematics.FunctionXml.ToXml(doc, m_retentionTimeToleranceFunctionForCorrelation, enRTToleranceFunctionForCorrelation));
        result.AppendChild(CreateRTCorrectionChoice(doc));

        result.AppendChild(CreateNormalizationChoice(doc));

        result.AppendChild(CreateStandards(doc));

        result.AppendChild(CreateCustomNormalizationFactors(doc));

        return result;
      }

      private XmlElement CreateRTCorrectionChoice(XmlDocument doc) {
        XmlElement result = doc.CreateElement(enRTCorrectionChoice);
        XmlAttribute att = doc.CreateAttribute(anChoice);
        att.Value = ((byte)m_timeCorrectionChoice).ToString();
        result.Attributes.Append(att);
        return result;
      }

      private static TimeCorrectionChoice FindAndParseRTCorrectionChoice(XmlNodeList siblings) {
        XmlElement ProfileElement = null;
        // Each node is cast to XmlElement, so the list must hold only elements. The named element
        // must also be present, or ProfileElement stays null and the attribute read throws. The
        // same holds for the other FindAndParse methods.
        foreach (XmlElement element in siblings) {
          if (element.Name != enRTCorrectionChoice) {
            continue;
          }

          ProfileElement = element;
          break;
        }

        XmlAttribute choice = null;
        choice = ProfileElement.Attributes.GetNamedItem(anChoice) as XmlAttribute;

        byte encodedchoice = byte.Parse(choice.Value);
        TimeCorrectionChoice result = TimeCorrectionChoice.None;
        // Codes outside 0..2 fall back to None without an error.
        switch (encodedchoice) {
          case 0: result = TimeCorrectionChoice.None; break;
          case 1: result = TimeCorrectionChoice.UseStandards; break;
          case 2: result = TimeCorrectionChoice.Auto; break;
        }

        return result;
      }

      private XmlElement CreateNormalizationChoice(XmlDocument doc) {
        XmlElement result = doc.CreateElement(enNormalizationChoice);
        XmlAttribute att = doc.CreateAttribute(anChoice);
        att.Value = ((byte)m_normalizationChoice).ToString();
        result.Attributes.Append(att);
        return result;
      }

      private static IntensityNormalizationChoice FindAndParseNormalizationChoice(XmlNodeList siblings) {
        XmlElement ProfileElement = null;
        foreach (XmlElement element in siblings) {
          if (element.Name != enNormalizationChoice) {
            continue;
          }

          ProfileElement = element;
          break;
        }

        XmlAttribute choice = null;
        choice = ProfileElement.Attributes.GetNamedItem(anChoice) as XmlAttribute;

        byte encodedchoice = byte.Parse(choice.Value);
        IntensityNormalizationChoice result = IntensityNormalizationChoice.None;

        // Codes outside 0..5 fall back to None without an error.
        switch (encodedchoice) {
          case 0: result = IntensityNormalizationChoice.None; break;
          case 1: result = IntensityNormalizationChoice.UseStandardsByHeight; break;
          case 2: result = IntensityNormalizationChoice.UseStandardsByAbundance; break;
          case 3: result = IntensityNormalizationChoice.UseOverallHeight; break;
          case 4: result = IntensityNormalizationChoice.UseOverallAbundance; break;
          case 5: result = IntensityNormalizationChoice.UseCustomerFactor; break;
        }

        return result;
      }
      
      private XmlElement CreateStandards(XmlDocument doc) {
        XmlElement result = doc.CreateElement(enStandardList);

        XmlAttribute att = null;

        // A null standards array is written as length 0.
        int arrayLength = m_standards == null ? 0 : m_standards.Length;

        att = doc.CreateAttribute(anStandardArrayLength);
        att.Value = arrayLength.ToString();
        result.Attributes.Append(att);

        for (int index = 0; index < arrayLength; index++) {
          CalibrationStandard exemplar = m_standards[index];

          // Attribute names carry the index. Two standards give StandardArrayLength="2" plus
          // StandardUsage_0, MassElement_0 and TimeElement_0, and the same three with _1.
          att = doc.CreateAttribute(anStandardUsage + index);
          att.Value = ((byte)exemplar.StandardUsage).ToString();
          result.Attributes.Append(att);

          att = doc.CreateAttribute(anMassElement + index);
          att.Value = exemplar.Mass.ToString();
          result.Attributes.Append(att);

          att = doc.CreateAttribute(anTimeElement + index);
          att.Value = exemplar.Time.ToString();
          result.Attributes.Append(att);
        }

        return result;
      }

      private static CalibrationStandard[] FindAndParseStandards(XmlNodeList siblings) {
        XmlElement ProfileElement = null;
        foreach (XmlElement element in siblings) {
          if (element.Name != enStandardList) {
            continue;
          }
          ProfileElement = element;
          break;
        }

        int length = 0;
        XmlAttribute att = null;

        att = ProfileElement.Attributes.GetNamedItem(anStandardArrayLength) as XmlAttribute;

        length = int.Parse(att.Value);

        CalibrationStandard[] standards = null;
        // A stored length of 0 gives null, not an empty array, so an empty array written out comes
        // back as null.
        if (length > 0) {
          standards = new CalibrationStandard[length];
          for (int index = 0; index < length; index++) {
            CalibrationStandard exemplar = new CalibrationStandard();

            att = ProfileElement.Attributes.GetNamedItem(anStandardUsage + index) as XmlAttribute;
            exemplar.StandardUsage = StandardUsage.TimeAndAbundance;                        // default, for backwards compatibility
            if (att != null) {
              // An unknown code keeps the TimeAndAbundance default set above.
              byte encodedStandardUsage = byte.Parse(att.Value);
              switch (encodedStandardUsage) {
                case 0: exemplar.StandardUsage = StandardUsage.None; break;
                case 1: exemplar.StandardUsage = StandardUsage.TimeOnly; break;
                case 2: exemplar.StandardUsage = StandardUsage.AbundanceOnly; break;
                case 3: exemplar.StandardUsage = StandardUsage.TimeAndAbundance; break;
              }
            }

            att = ProfileElement.Attributes.GetNamedItem(anMassElement + index) as XmlAttribute;
            exemplar.Mass = double.Parse(att.Value);

            att = ProfileElement.Attributes.GetNamedItem(anTimeElement + index) as XmlAttribute;
            exemplar.Time = double.Parse(att.Value);

            standards[index] = exemplar;
          }
        }

        return standards;
      }

      private XmlElement CreateCustomNormalizationFactors(XmlDocument doc) {
        XmlElement result = doc.CreateElement(enCustomNormalizationFactors);

        XmlAttribute att = null;

        int sampleCount = 0;
        if (m_customerSampleNormalizationFactors != null) {
          sampleCount = m_customerSampleNormalizationFactors.Count;  
        }

        att = doc.CreateAttribute(anCustomNormalizationFactorCount);
        att.Value = sampleCount.ToString();
        result.Attributes.Append(att);

        for (int index = 0; index < sampleCount; index++) {
          att = doc.CreateAttribute(anFactorElement + index);
          att.Value = m_customerSampleNormalizationFactors[index].ToString();
          result.Attributes.Append(att);
        }

        return result;
      }

      private static IList<float> FindAndParseCustomNormalizationFactors(XmlNodeList siblings) {
        XmlElement ProfileElement = null;
        foreach (XmlElement element in siblings) {
          if (element.Name != enCustomNormalizationFactors) {
            continue;
          }
          ProfileElement = element;
          break;
        }

        int length = 0;
        XmlAttribute att = null;

        att = ProfileElement.Attributes.GetNamedItem(anCustomNormalizationFactorCount) as XmlAttribute;

        length = int.Parse(att.Value);

        float[] factors = null;
        // A count of 0 gives null, so an empty factor list comes back as null. A non-empty result
        // is a fixed-size float[].
        if (length > 0) {
          factors = new float[length];
          for (int index = 0; index < length; index++) {
            att = ProfileElement.Attributes.GetNamedItem(anFactorElement + index) as XmlAttribute;
            factors[index] = float.Parse(att.Value);
          }

        
        }
        return factors;
      }

      /// <summary>
      /// Takes the node list that contains the ObjectCorrelatorParameters element, not the element
      /// itself.
      /// </summary>
      public void FromXml(System.Xml.XmlNodeList siblings) {
        int version;
        System.Xml.XmlElement dataBlock = FindDataBlock(siblings, out version);

        // Only format version 0 is accepted; any other FormatVersion throws.
        if (version != 0) {
          throw new Exception();
        }

        // instance data
        m_massToleranceFunction = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enMassToleranceFunction);
        m_retentionTimeToleranceFunctionForCorrection = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrection);
        m_retentionTimeToleranceFunctionForCorrelation = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrelation);

        // instance data
        m_timeCorrectionChoice = FindAndParseRTCorrectionChoice(dataBlock.ChildNodes);

        // instance data
        m_normalizationChoice = FindAndParseNormalizationChoice(dataBlock.ChildNodes);

        // instance data
        m_standards = FindAndParseStandards(dataBlock.ChildNodes);

        // customer normalization data
        m_customerSampleNormalizationFactors = FindAndParseCustomNormalizationFactors(dataBlock.ChildNodes);
      }


      private XmlElement FindDataBlock(System.Xml.XmlNodeList siblings, out int version) {
        version = -1;

        XmlElement ProfileElement = null;
        foreach (XmlElement element in siblings) {
          if (element.Name != enTitle) {
            continue;
          }

          ProfileElement = element;
          break;
        }

        if (ProfileElement == null) {
          throw new Exception();
        }

        System.Xml.XmlAttribute att = ProfileElement.Attributes.GetNamedItem(anVersion) as System.Xml.XmlAttribute;
        version = int.Parse(att.Value);

        // DataBlock must be the first child of the title element, as CreateDataBlock places it.
        // Any other node ahead of it, such as whitespace kept by the loader, ends in an exception.
        System.Xml.XmlElement result = ProfileElement.FirstChild as System.Xml.XmlElement;
        if (result.Name != enDataBlock) {
          throw new Exception();
        }

        return result;
      }

      #endregion


      /// <summary>
      /// Creates user parameter object with default values.
      /// </summary>
      public UserParameters() {
        double[] timeTolerancePolynomialCoefsForCorrection = new double[] { 0.5, 0.005 };
        double[] timeTolerancePolynomialCoefsForCorrelation = new double[] { 0.30, 0.0 };

        double[] massTolerancePolynomialCoefsForCorrection = new double[] { 0.002, 0.000005 };
        m_massToleranceFunction = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(massTolerancePolynomialCoefsForCorrection);

        m_retentionTimeToleranceFunctionForCorrection = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(timeTolerancePolynomialCoefsForCorrection);

        m_retentionTimeToleranceFunctionForCorrelation = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(timeTolerancePolynomialCoefsForCorrelation);

        m_timeCorrectionChoice = ObjectCorrelator.TimeCorrectionChoice.None;

        m_normalizationChoice = ObjectCorrelator.IntensityNormalizationChoice.None;
      }


      /// <summary>
      /// Builds parameters that match on mass and normalization only, taking those settings from
      /// userInput.
      /// </summary>
      public static UserParameters CreateRtInsensitiveParameters(UserParameters userInput) {
        UserParameters result = new UserParameters();
        // The mass function, standards array and factor list are shared by reference with
        // userInput, not copied.
        result.m_massToleranceFunction = userInput.m_massToleranceFunction;
        result.m_normalizationChoice = userInput.m_normalizationChoice;
        result.m_standards = userInput.m_standards;
        result.m_customerSampleNormalizationFactors = userInput.m_customerSampleNormalizationFactors;

        // A single coefficient of float.MaxValue makes the correlation time tolerance a huge
        // constant, so retention time does not limit matching.
        double[] timeTolerancePolynomialCoefsForCorrelation = new double[] { float.MaxValue };
        result.m_retentionTimeToleranceFunctionForCorrelation = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(timeTolerancePolynomialCoefsForCorrelation);

        result.m_timeCorrectionChoice = ObjectCorrelator.TimeCorrectionChoice.None;
        // Time correction is off, so the correction tolerance is left null.
        result.m_retentionTimeToleranceFunctionForCorrection = null;

        return result;
      }


      /// <summary>
      /// If custom normalization is selected, then this array of factors (mapped one-to-one with the provided sample collections
      ///   => the customer normalization factor for the 7th provided sample collection should be at index 6), contains the factors
      ///   that are used to normalize and scale the sample abundances/heights.
      /// </summary>
      /// <remarks>
      /// If the collection is not null, and the mode is not set explicitly to UseCustomerFactors, the factors are ignored.
      /// 
      /// If the collection is null, and the user mode is set to UseCustomerFactors, then the program throws an exception.
      /// 
      /// Number of entries in this collection must agree with the number of collections given to the correlator. If the
      /// required mode is not set, then this collection is ignored.
      /// </remarks>
      public IList<float> CustomerSampleNormalizationFactors {
        get { return m_customerSampleNormalizationFactors; }
        set { m_customerSampleNormalizationFactors = value; }
      }


      /// <summary>
      /// The standards that should be used with the system.
      /// </summary>
      public CalibrationStandard[] Standards {
        get { return m_standards; }
        set { m_standards = value; }
      }
      
      /// <summary>
      /// How the program should normalize features.
      /// </summary>
      public IntensityNormalizationChoice IntensityNormalizationChoice {
        get { return m_normalizationChoice; }
        set { m_normalizationChoice = value; }
      }


      /// <summary>
      /// How should the times be corrected.
      /// </summary>
      public TimeCorrectionChoice TimeCorrectionChoice {
        get { return m_timeCorrectionChoice; }
        set { m_timeCorrectionChoice = value; }
      }
      
      /// <summary>
      /// Tolerance on the time when are categorizing multiple samples.
      /// </summary>
      public IFunction TimeToleranceFunctionForCorrection {
          get { return m_retentionTimeToleranceFunctionForCorrection; }
          set { m_retentionTimeToleranceFunctionForCorrection = value; }
      }


      /// <summary>
      /// Tolerance on the mass when are categorizing multiple samples.
      /// </summary>
      public IFunction MassToleranceFunction {
          get { return m_massToleranceFunction; }
          set { m_massToleranceFunction = value; }
      }


      /// <summary>
      /// Tolerance on the time when are categorizing multiple samples.
      /// </summary>
      public IFunction TimeToleranceFunctionForCorrelation {
          get { return m_retentionTimeToleranceFunctionForCorrelation; }
          set { m_retentionTimeToleranceFunctionForCorrelation = value; }
      }
    }



    /// <summary>
    /// Corelates the features, according to the provided tolerances, value in corrector, and ID's
    ///   and outputs the Buckets obtained.
    /// </summary>
    /// <remarks>
    /// the tolerances are compensated if they are of equal value on opposite ends to avoid a quadrangle 
    /// correlation grid, dividing the tolerances equally on both sides of zero.
    /// </remarks>
    /// <exception cref="System.ArgumentNullException">Always if when operating in a mode requiring standards they
    /// are not provided. Depending on standard choice, can be thrown also in other circumstances.</exception>
    /// <exception cref="Agilent.MassSpectrometry.DataAnalysis.MSDAApplicationException">When the correlation fails because
    /// one or more of the internal standards could not be found in all of the provided sample collections. UserMessage
    /// contains detailed technical description of the error, for use in logs.</exception>
    public static Bucket[] Run(IList<ICollection<IMass_TimeSeparatedObject>> objectLists, IList<float> customerNormalizationFactors, UserParameters parameters) {
      // None and UseCustomerFactor leave this false, so abundance is read as intensity.
      bool useHeightAsIntensity = false;

      IntensityNormalizationChoice nc = parameters.IntensityNormalizationChoice;
      switch (nc) {
        case IntensityNormalizationChoice.None: { // not normalizing
          // value does not matter
          break;
        }


        case IntensityNormalizationChoice.UseCustomerFactor: {
          // value does not matter
          break;
        }


        case IntensityNormalizationChoice.UseOverallAbundance: {
          useHeightAsIntensity = false;
          break;
        }


        case IntensityNormalizationChoice.UseStandardsByAbundance: {
          useHeightAsIntensity = false;
          break;
        }

        case IntensityNormalizationChoice.UseOverallHeight: {
          useHeightAsIntensity = true;
          break;
        }

        case IntensityNormalizationChoice.UseStandardsByHeight: {
          useHeightAsIntensity = true;
          break;
        }
      }

      // Factors come from the argument, not from parameters.CustomerSampleNormalizationFactors.
      // They are used only in UseCustomerFactor mode; in every other mode each sample gets amount
      // 1.
      if (parameters.IntensityNormalizationChoice != IntensityNormalizationChoice.UseCustomerFactor) {
        customerNormalizationFactors = null;
      }

      // pack data into a collection of arrays
      Mathematics.RangeDouble timeRange, mzRange;
      // The steps below run in a fixed order: pack, find standards, correct times, drop standards,
      // correlate by ID, correlate by location, pack the result, normalize.
      System.Collections.IList[] sampleFeatures = PackData(objectLists, customerNormalizationFactors, useHeightAsIntensity, out timeRange, out mzRange);

      // operate on data. Correlate, perform time alignment (if any) and normalization.
      IFunction massTol = parameters.MassToleranceFunction;

      IFunction rtTolForCorrection = null;
      if (parameters.TimeToleranceFunctionForCorrection != null) {
        rtTolForCorrection = parameters.TimeToleranceFunctionForCorrection;
      }

      IFunction rtTolForCorrelation = null;
      if (parameters.TimeToleranceFunctionForCorrelation != null) {
        rtTolForCorrelation = parameters.TimeToleranceFunctionForCorrelation;
      }

      // the standards will not be understood correctly by the corrector, so get lengthy
      Bucket[] standardBuckets = null;
      // Standards are searched for whenever normalization or time correction depends on them.
      // Otherwise standardBuckets stays null.
      if (
            parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseStandardsByAbundance
         || parameters.IntensityNormalizationChoice == IntensityNormalizationChoice.UseStandardsByHeight
         || parameters.TimeCorrectionChoice == TimeCorrectionChoice.UseStandards
      ) {
        StandardFinder.CalibrationStandard[] standards = ConvertStandards(parameters.Standards);

        bool standardsFound = StandardFinder.FinderAndMarkStandards(sampleFeatures, standards, rtTolForCorrection, massTol, out standardBuckets);

        if (!standardsFound) {
          UserMessage hintMessage = new UserMessage(ProgramModule.MfeBase, MfeBaseMessage.UserInternalStandardNotFound);
          throw new MSDAApplicationException(hintMessage);
        }
      }

      // correct times.
      if (parameters.TimeCorrectionChoice != TimeCorrectionChoice.None) {
        // Correction sees samples that still contain the standards. In Auto mode without a
        // standard-based normalization, standardBuckets is null here.
        TimeCorrector.Correct(sampleFeatures, timeRange, rtTolForCorrection, massTol, standardBuckets, parameters.TimeCorrectionChoice);
      }


      // if standards were found, then data contains all the samples AND standards, and there is just
      //   enough standards to go around. So can call correlator without risking to loose standard.
      // remove standards under their buckets in case standards were found.
      if (standardBuckets != null) {
        // Standards leave the samples only after time correction, which still works on them, and
        // before ID correlation, which must not see them twice.
        sampleFeatures = ExtractStandards(sampleFeatures, standardBuckets.Length);
      }

      // correlate by ID-s
      bool correlateIDedNonSamples = false;         // IDed standards can be incorporated into the next bucket
                                                    //   set if the standards are too far away. When corrector is
                                                    //   done, it should not be possible for two standards to be
                                                    //   found, so they are not appended (ie. the value you see here)
      ICollection<Bucket> namedBuckets;
      // ID correlation takes named features out of sampleFeatures, so location correlation sees
      // only unnamed ones. Running the two in the other order could put a named feature in both a
      // named bucket and a location bucket.
      namedBuckets = CorrelateFeaturesByID(sampleFeatures, correlateIDedNonSamples, rtTolForCorrelation, massTol, timeRange, mzRange);

      // correlate features
      System.Collections.IList buckets = CommonAlgorithms.FeatureCorrelator.CorrelateFeatures(sampleFeatures, rtTolForCorrelation, massTol, timeRange, mzRange);

      // pack into a single collection, standards first.
      Bucket[] result = PackResult(standardBuckets, namedBuckets, buckets);

      // do normalization, if asked to do so
      switch (parameters.IntensityNormalizationChoice) {
        case IntensityNormalizationChoice.UseCustomerFactor: {
          break;
        }


        case IntensityNormalizationChoice.None: {
          break;
        }

        case IntensityNormalizationChoice.UseOverallAbundance:
        case IntensityNormalizationChoice.UseOverallHeight: {
          // Overall modes normalize against all buckets, with no reference set.
          IntensityNormalizer.Normalize(result, null);
          break;
        }

        case IntensityNormalizationChoice.UseStandardsByAbundance:
        case IntensityNormalizationChoice.UseStandardsByHeight: {
          // The standard buckets passed here are the same objects that lead the packed result.
          IntensityNormalizer.Normalize(result, standardBuckets);
          break;
        }
      }

      // return correlated results
      return result;
    }


    /// <summary>
    /// Packs the data into just three arrays for further processing.
    /// </summary>
    /// <remarks>
    /// Algorithm assumes customerNormalizationFactors are already validated and are valid, or alternatively given as
    /// null. Present code in the Mfe entry provides for such validation and guarantees validity.
    /// </remarks>
    private static System.Collections.IList[] PackData(
      IList<ICollection<IMass_TimeSeparatedObject>> compoundCollections,
      IList<float> customerNormalizationFactors, 
      bool useHeightAsIntensity,
      out RangeDouble timeRange, out RangeDouble massRange
    ) {
      // find number of sample collections from total
      int sampleCount = compoundCollections.Count;

      // allocate enough space for all provided samples
      System.Collections.IList[] result = new System.Collections.IList[sampleCount];

      // to find rt and mz ranges for operations, just search for extremes in both directions
      double minTime = double.MaxValue, minMass = double.MaxValue;
      // Maxima start at 0 and minima at double.MaxValue. With no features at all, both ranges come
      // out as (double.MaxValue, 0).
      double maxTime = 0, maxMass = 0;

      for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
        ICollection<IMass_TimeSeparatedObject> sample = compoundCollections[sampleIndex];

        // Each sample is kept as an IWorkObject[] because ExtractStandards casts it back to that
        // type.
        int featureCount = sample.Count;
        // create enough space for the features in the sample
        result[sampleIndex] = new IWorkObject[featureCount];

        // can use this value, because adapter does NOT keep ref to the original object reference, just a primitive.
        float sampleAmount = 1f;
        if (customerNormalizationFactors != null) {
          // When given, the list needs at least sampleCount entries. Index i scales sample i.
          sampleAmount = customerNormalizationFactors[sampleIndex];
        }

        // do tighty-lotee loop on the sample.
        int featureIndex = 0;
        foreach (IMass_TimeSeparatedObject labTechObject in sample) {
          // adapt from Compound to IWorkObject
          IWorkObject hiWorkObject = new Adapter(labTechObject, useHeightAsIntensity, sampleAmount);

          double time = hiWorkObject.XLocation;
          double mass = hiWorkObject.YLocation;

          // do tight one-shot mass comparison
          minMass = minMass <= mass ? minMass : mass;
          maxMass = maxMass >= mass ? maxMass : mass;

          // do tight one-shot time comparison
          minTime = minTime <= time ? minTime : time;
          maxTime = maxTime >= time ? maxTime : time;

          result[sampleIndex][featureIndex++] = hiWorkObject;
        }
      }

      timeRange = new RangeDouble(minTime, maxTime);
      massRange = new RangeDouble(minMass, maxMass);

      return result;
    }


    /// <summary>
    /// Converts standards from algorithm public settings to an internal delegate data type.
    /// </summary>
    private static StandardFinder.CalibrationStandard[] ConvertStandards(CalibrationStandard[] standards)
    {
      if (standards == null)
      {
        // Null standards are passed on as null to StandardFinder.
        return null;
      }
      
      // create return type container to hold the inputs
      int stdLen = standards.Length;
      StandardFinder.CalibrationStandard[] result = new StandardFinder.CalibrationStandard[stdLen];

      // copy stuff in
      for (int i = 0; i < stdLen; i++) {
        result[i].StandardUsage = standards[i].StandardUsage;
        result[i].Mass = standards[i].Mass;
        // Time is narrowed to float here; mass stays double.
        result[i].Time = (float) standards[i].Time;
      }

      // done
      return result;
    }


    /// <summary>
    /// removes the specified number of standards after the correlateFeaturesByID method.
    /// </summary>
    private static System.Collections.IList[] ExtractStandards(System.Collections.IList[] data, int standardCount) {
      // for each sample in the input, remove as many features as there are standards.
      int sampleCount = data.Length;
      System.Collections.IList[] result = new System.Collections.IList[sampleCount];

      for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
        // This cast holds only because PackData allocates an IWorkObject[] for every sample.
        IWorkObject[] sample = (IWorkObject[]) data[sampleIndex];
        
        int featureCount = sample.Length;
        // Each sample must hold exactly standardCount features flagged IsStandard. With more, the
        // copy loop runs past the new array's end. With fewer, the array ends in null entries.
        int newFeatureCount = featureCount - standardCount;
        // Entries stored through IList into this Adapter[] are checked at run time. Any
        // IWorkObject that is not an Adapter throws ArrayTypeMismatchException.
        result[sampleIndex] = new Adapter[newFeatureCount];
        
        // make new result by only including the non-standards
        int featureIndex = 0;
        for (int origFeatureIndex = 0; origFeatureIndex < featureCount; origFeatureIndex++) {
          IWorkObject exemplarOrigObject = sample[origFeatureIndex];
          if (exemplarOrigObject.IsStandard) {
            continue;
          }
          result[sampleIndex][featureIndex++] = exemplarOrigObject;
        }
      }
      
      // done
      return result;
    }


    /// <summary>
    /// Packs the results in a single array for output.
    /// </summary>
    /// <remarks>
    /// Buckets are maintained in the order of the original sample collection used in input.
    /// Standards appear at the beginning.
    /// ID-ed buckets appear after the standards.
    /// Buckets are last.
    /// </remarks>
    private static Bucket[] PackResult(ICollection<Bucket> standards, ICollection<Bucket> namedBuckets, System.Collections.IList buckets) {
      int standardCount = standards == null ? 0 : standards.Count;
      int idBucketCount = namedBuckets == null ? 0 : namedBuckets.Count;
      int bucketCount = buckets == null ? 0 : buckets.Count;

      // The array is sized exactly from the three counts. A null collection counts as 0.
      int allCount = idBucketCount + bucketCount + standardCount;

      Bucket[] result = new Bucket[allCount];
      int index = 0;

      if (standards != null) {
        foreach (Bucket standard in standards) {
          result[index++] = standard;
        }
      }

      if (namedBuckets != null) {
        foreach (Bucket standard in namedBuckets) {
          result[index++] = standard;
        }
      }

      if (buckets != null) {
        // Each location bucket arrives as an IIntensity2D[] with one slot per sample.
        foreach (IIntensity2D[] level3Bucket in buckets) {
          result[index++] = new Bucket(level3Bucket);
        }
      }

      return result;
    }


    /// <summary>
    /// Correlates features in samples according to their IDs separately from all the others.
    /// </summary>
    /// <remarks>
    /// standards will be part of named features, unless they are provided in incompletely, in 
    /// which ase they will be left to examine in buckets. For this reason, this method should only be
    /// used after the standards were removed to avoid duplicates.
    /// 
    /// CorrelateUnIDedSamples is a complicated thing to do, in that the features not IDed are influenced,
    /// and then a new correlation of them must take place because they have now changed their distance to 
    /// IDed samples (or not).
    /// </remarks>
    private static ICollection<Bucket> CorrelateFeaturesByID(System.Collections.IList[] data, bool correlateUnIDedSamples, IFunction maxRTShift, IFunction maxMassShift, RangeDouble rtRange, RangeDouble mzRange) {
      // create an extra hash with feature IDs of interest.
      int sampleCount = data.Length;
      // One ID table per sample, indexed like data.
      Dictionary<string, IIntensity2D>[] namedFeatures = new Dictionary<string, IIntensity2D>[sampleCount];

      bool namedFeatureFound = false;

      for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
        // count even the invalid IDs because it will save us a resize.
        Dictionary<string, int> namedFeaturePositions = new Dictionary<string, int>();

        System.Collections.IList sample = data[sampleIndex];

        int featureCount = sample.Count;
        for (int featureIndex = 0; featureIndex < featureCount; featureIndex++) {
          // since we know this came from an Adapter instance and nothing else.
          IWorkObject exemplarFeature = (IWorkObject)sample[featureIndex];

          string exemplarID = exemplarFeature.ID;

          if (exemplarID == null || exemplarID == string.Empty) {
            continue;
          }

          // A repeated ID is set to -1 instead of being removed, so a third occurrence still finds
          // the key and stays excluded. For IDs A, B, A in one sample, only B is named. Both A
          // features stay in the sample for location correlation.
          if (namedFeaturePositions.ContainsKey(exemplarID)) {
            // two features in a sample have the same name. Name of these IDs is no longer 
            //   to be trusted.
            namedFeaturePositions[exemplarID] = -1;
          } else {
            // add to table
            namedFeaturePositions.Add(exemplarID, featureIndex);
          }
        }

        // resize secondary features
        Dictionary<string, IIntensity2D> namedTable = new Dictionary<string, IIntensity2D>();
        foreach (string exemplarID in namedFeaturePositions.Keys) {
          int featureIndex = namedFeaturePositions[exemplarID];
          if (featureIndex >= 0) {
            // The feature moves to the named table under its ID. Its slot in the sample is cleared
            // below.
            namedTable.Add(exemplarID, (IIntensity2D)sample[featureIndex]);

            // because we need to keep the samples proper. Any buckets we get back must have the right
            // number of columns, and that operation is tough otherwise.
            sample[featureIndex] = null;
          }
        }

        // are we successful
        namedFeatureFound |= (namedTable.Count > 0);

        // save the newly allocated hashtable in the return type container.
        namedFeatures[sampleIndex] = namedTable;
      }

      // do not allocate more memory than is needed if there was not found any named features.
      if (!namedFeatureFound) {
        // Returning here happens before any entry was set to null, so the samples keep their
        // arrays without holes. PackResult accepts a null collection.
        return null;
      }

      // do the actual correlation.
      ICollection<Bucket> result = CorrelateFeaturesByID(namedFeatures);

      if (correlateUnIDedSamples) {
        // hash must only include features not named in namedFeatures, because named features are already present
        //   in the buckets observed.
        
        // correctly analyzed, we know namedFeatureFound != 0

        // re-correlate those which we can infer from features not included.
        CommonAlgorithms.Location2DGrid.GridSize gridSize = CommonAlgorithms.FeatureCorrelator.GetGridSize(maxRTShift, rtRange);

        for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
          Dictionary<IIntensity2D, IIntensity2D[]> seeder = new Dictionary<IIntensity2D, IIntensity2D[]>();
          Dictionary<IIntensity2D, Bucket> bucketLookUp = new Dictionary<IIntensity2D, Bucket>();
          List<IIntensity2D> secondPass = new List<IIntensity2D>();

          foreach (Bucket bucket in result) {
            // Only buckets lacking this sample seed the second pass. Each seed maps to a two-slot
            // array: slot 0 holds the reference feature, and slot 1 receives any match found in
            // the sample.
            if (bucket.ObjectList[sampleIndex] != null) {
              continue;
            }
            IIntensity2D nameRef = FindReference(bucket);

            IIntensity2D[] table0Holder = new IIntensity2D[2] { nameRef, null };
            seeder.Add(nameRef, table0Holder);

            bucketLookUp.Add(nameRef, bucket);

            secondPass.Add(nameRef);
          }

          // make second pass by sample
          CorrelatorProvider second = new CorrelatorProvider(secondPass, rtRange, mzRange, gridSize);

          // correlate the features into the hash.
          data[sampleIndex] = CommonAlgorithms.FeatureCorrelator.CollectDataFromSample(seeder, second, data[sampleIndex], sampleIndex, maxRTShift, maxMassShift);

          // add any found features to buckets
          foreach (IIntensity2D forbucket in seeder.Keys) {
            IIntensity2D foundRef = seeder[forbucket][1];
            if (foundRef != null) {
              // The matched object must be an Adapter for this cast to succeed.
              bucketLookUp[forbucket].ObjectList[sampleIndex] = (Adapter)foundRef;
            }
          }
        }
      } else {
        // After this loop each sample is a List<IIntensity2D>, not an IWorkObject[].
        // ExtractStandards casts to the array type, so it must run before this method.
        for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
          // remove all the null entries (features used as named buckets)
          System.Collections.Generic.List<IIntensity2D> packedSample = new System.Collections.Generic.List<IIntensity2D>();

          foreach (IIntensity2D orig in data[sampleIndex]) {
            if (orig != null) {
              packedSample.Add(orig);
            }
          }

          // pack them in down below so other algorithms (that are not aware of this stunt) work as usual.
          data[sampleIndex] = packedSample;
        }
      }

      // done
      return result;
    }


    /// <summary>
    /// finds a sample feature that resembles the bucket's expected mass well.
    /// </summary>
    private static IIntensity2D FindReference(Bucket bucket) {
      // find average mass
      double avgMass = bucket.Mass;
      float avgTime = bucket.GetTime(false);

      // find sigma of mass too
      float sigTime = bucket.GetTimeSigma(false);
      double sigMass = bucket.MassSigma;

      double minTotalDistance = double.MaxValue;
      IIntensity2D nameRef = null;

      foreach (Adapter candidate in bucket.ObjectList) {
        if (candidate == null) {
          continue;
        }

        // Distances are scaled by the bucket's own spread. Example: average mass 500.00 with sigma
        // 0.01 and a candidate at 500.02 gives 2. Average time 10.0 with sigma 0.1 and a candidate
        // at 10.1 gives 1. The squared sum is 5.
        double massDist = (candidate.Mass - avgMass) / sigMass;
        double timeDist = (candidate.GetTime(false) - avgTime) / sigTime;

        double candidateDist = massDist * massDist + timeDist * timeDist;

        // The negated test lets a NaN distance win. With sigMass 0 and a candidate sitting on the
        // average mass, 0/0 gives NaN, and NaN >= x is false, so that candidate is taken. On a tie
        // the earlier candidate stays, because an equal distance satisfies >=.
        if (!(candidateDist >= minTotalDistance)) {
          nameRef = candidate;
          minTotalDistance = candidateDist;
        }
      }

      return nameRef;
    }


    /// <summary>
    /// Correlates the already recognized and unified dictionary of features against a common provider.
    /// </summary>
    private static ICollection<Bucket> CorrelateFeaturesByID(Dictionary<string, IIntensity2D>[] namedFeatures) {
      // put into a hash table the unique (already id-ed within the dictionary) ids
      HashSet<string> uniqueIDs = new HashSet<string>();
      foreach (Dictionary<string, IIntensity2D> sampleTable in namedFeatures) {
        foreach (string exemplarID in sampleTable.Keys) {
          uniqueIDs.Add(exemplarID);
        }
      }

      // size the right amount
      int maxFeatureCount = uniqueIDs.Count;
      Bucket[] namedResult = new Bucket[maxFeatureCount];

      // for each unique id, add a bucket with the same features.
      int bucketIndex = 0, sampleCount = namedFeatures.Length;
      // Bucket order follows HashSet enumeration, which has no defined order. An ID seen in only
      // one sample still gets a bucket, with null in every other sample's slot.
      foreach (string exemplarID in uniqueIDs) {
        // One slot per sample, so every named bucket has as many columns as there are samples.
        IIntensity2D[] namedBucket = new IIntensity2D[sampleCount];

        for (int sampleIndex = 0; sampleIndex < sampleCount; sampleIndex++) {
          Dictionary<string, IIntensity2D> sample = namedFeatures[sampleIndex];
        
          // not all samples contain the same average features
          if (sample.ContainsKey(exemplarID)) {
            namedBucket[sampleIndex] = sample[exemplarID];
          }
        }

        namedResult[bucketIndex++] = new Bucket(namedBucket);
      }

      // done
      return namedResult;
    }
  }
}
