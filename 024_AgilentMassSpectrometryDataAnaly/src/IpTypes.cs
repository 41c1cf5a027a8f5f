namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Xml;
    using Agilent.MassSpectrometry.MFE;

    #region interfaces

    /// <summary>
    /// Interface for a single compound database search hit.
    /// </summary>
    public interface ICpdDbSearchHit :
        ICoreList<IFormulaMsDetail>,
        IAdjustDelayTime
    {
        /// <summary>
        /// The new modifier hides the ID inherited from the list interface. A caller holding the
        /// base type reaches the base member, not this one, so an implementation has to keep both
        /// values the same.
        /// </summary>
        new int ID
        {
            get;
            set;
        }

        bool Best
        {
            get;
            set;
        }

        int CompoundId
        {
            get;
            set;
        }

        string CompoundName
        {
            get;
            set;
        }

        string CasId
        {
            get;
            set;
        }

        string DigestEnzyme
        {
            get;
            set;
        }

        double ReferenceMass
        {
            get;
            set;
        }

        string FormulaOfM
        {
            get;
            set;
        }

        string HmpId
        {
            get;
            set;
        }

        string IonSpecies
        {
            get;
            set;
        }

        string KeggId
        {
            get;
            set;
        }

        string LipidId
        {
            get;
            set;
        }

        string MetlinId
        {
            get;
            set;
        }

        int AgilentId
        {
            get;
            set;
        }

        string Notes
        {
            get;
            set;
        }

        double ReferenceRetentionTime
        {
            get;
            set;
        }

        double IsotopeAbundanceMatch
        {
            get;
            set;
        }

        double IsotopeSpacingMatch
        {
            get;
            set;
        }

        double MassMatch
        {
            get;
            set;
        }

        double RetentionTimeMatch
        {
            get;
            set;
        }

        double MatchScore
        {
            get;
            set;
        }

        double Mass
        {
            get;
            set;
        }

        /// <summary>
        /// This is read-only here, so a caller cannot set it apart from the values it is reported
        /// against.
        /// </summary>
        double MassDifference { get; }

        /// <summary>
        /// This is read-only for the same reason as MassDifference.
        /// </summary>
        double RelativeMassDifference { get; }

        double RetentionTime
        {
            get;
            set;
        }

        int NumSpectra
        {
            get;
            set;
        }

        string ReferenceRetentionTimeAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// This is read-only, so a caller cannot set it directly.
        /// </summary>
        double RetentionTimeDifference { get; }

        string Location
        {
            get;
            set;
        }

        string Sequence
        {
            get;
            set;
        }

        string SequenceName
        {
            get;
            set;
        }

        string SequenceType
        {
            get;
            set;
        }

        string SwissProtId
        {
            get;
            set;
        }

        string Modifications
        {
            get;
            set;
        }

        string Links
        {
            get;
            set;
        }

        string PredictedModifications
        {
            get;
            set;
        }

        double CCS
        {
            get;
            set;
        }

        double DBCCS
        {
            get;
            set;
        }

        double DiffCCS
        {
            get;
            set;
        }

        bool Highlighted
        {
            get;
            set;
        }

        string Structure
        {
            get;
            set;
        }

        /// <summary>
        /// This is read-only. Unlike FormulaOfM, it has no setter.
        /// </summary>
        string FormulaOfMz { get; }

        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        /// <summary>
        /// This hides the inherited Clone so that callers get the typed result without a cast. Code
        /// holding the base list type still calls the base Clone.
        /// </summary>
        new ICpdDbSearchHit Clone();

        /// <summary>
        /// This hides the base GetById but keeps the same element type, so both lookups must return
        /// the same detail for the same id.
        /// </summary>
        new IFormulaMsDetail GetById(int id);

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    } // end ICpdDbSearchHit

    /// <summary>
    /// Interface for the list of compound database search hits.
    /// </summary>
    public interface ICpdDbSearchHitList :
        ICoreList<ICpdDbSearchHit>,
        IAdjustDelayTime
    {
        string BestCompoundName { get; }

        string BestIonSpecies { get; }

        string BestFormulaOfMz { get; }

        int CommonHitCount
        {
            get;
            set;
        }

        string DatabaseName
        {
            get;
            set;
        }

        string DatabaseVersion
        {
            get;
            set;
        }

        int HitCount
        {
            get;
            set;
        }

        /// <summary>
        /// This hides the inherited ID, as on ICpdDbSearchHit. Reads through the base list type do
        /// not reach this member.
        /// </summary>
        new int ID
        {
            get;
            set;
        }

        double Mz
        {
            get;
            set;
        }

        int UniqueHitCount
        {
            get;
            set;
        }

        string BestFormulaOfM { get; }

        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        new ICpdDbSearchHitList Clone();

        /// <summary>
        /// The id passed here is the hit's own ID, which is separate from the ID of this list.
        /// </summary>
        new ICpdDbSearchHit GetById(int id);

        ICpdDbSearchHit BestHit { get; }

        /// <summary>
        /// The argument is a compound id (see CompoundId on the hit), not a hit ID, unlike GetById.
        /// </summary>
        void SetAsBest(int cpdId);

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    } // end ICpdDbSearchHitList

    /// <summary>
    /// Interface for the MS details of a compound database search.
    /// </summary>
    public interface ICpdDbSearchMsDetail :
        IConsistency,
        IChangeNotify,
        IConvertibleValueContainer,
        ICloneable
    {
        double CalculatedHeight
        {
            get;
            set;
        }

        double CalculatedHeightPercent { get; }

        double CalculatedMz
        {
            get;
            set;
        }

        double Difference { get; }

        double Height
        {
            get;
            set;
        }

        double HeightPercent { get; }

        int ID
        {
            get;
            set;
        }

        double Mz
        {
            get;
            set;
        }

        double RelativeDifference { get; }

        /// <summary>
        /// This hides ICloneable.Clone. An implementation usually satisfies both, often by explicit
        /// implementation of the untyped one.
        /// </summary>
        new ICpdDbSearchMsDetail Clone();

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    } // end ICpdDbSearchMsDetail

    /// <summary>
    /// Interface for compound database search results.
    /// </summary>
    public interface ICpdDbSearchResults :
        ICoreList<ICpdDbSearchHitList>,
        ICalculatorResults
    {
        void ClearHighlights();

        new ICpdDbSearchResults Clone();

        /// <summary>
        /// This hides the base GetById. Lookups through either type should agree for the same id.
        /// </summary>
        new ICpdDbSearchHitList GetById(int id);

        /// <summary>
        /// The returned flag reports whether a hit with this id was acted on, so callers should
        /// check it rather than assume success.
        /// </summary>
        bool SetAsHighlighted(int hitId);

        /// <summary>
        /// This takes a hit id and returns a flag, while ICpdDbSearchHitList.SetAsBest takes a
        /// compound id and returns nothing.
        /// </summary>
        bool SetAsBest(int hitId);
    } // end ICpdDbSearchResults

    /// <summary>
    /// Interface that provides information about the algorithm that generated the
    /// item.
    /// </summary>
    public interface ICpdDetails
    {
        /// <summary>
        /// Gets the type of the algorithm that generated thie item.
        /// </summary>
        Type AlgorithmType
        {
            get;
        }
    } // end ICpdDetails 

    /// <summary>
    /// Interface for comparing only the details tags
    /// </summary>
    public interface ICpdDetailsCompare
    {
        /// <summary>
        /// Only the details tags take part in this comparison, so two objects that differ elsewhere
        /// can come back with no differences.
        /// </summary>
        CpdDetailsComparisonCollection
            GetDifferences(ICpdDetailsCompare other);
    } // end ICpdDetailsCompare

    /// <summary>
    /// ICpdFragmentDetails Interface
    /// </summary>
    public interface ICpdFragmentDetails
    {
        /// <summary>
        /// This property gets and sets the fragment ion information.
        /// </summary>
        FragIonProcessInfo[] FragIonProcessInfo
        {
            get;
            set;
        }

        /// <summary>
        /// This property gets and sets the Master X Array.
        /// </summary>
        double[] XArrayMaster
        {
            get;
            set;
        }

        /// <summary>
        /// This property gets and sets the accurate mass fragmentor voltage.
        /// </summary>
        double[] FVHighE
        {
            get;
            set;
        }

        /// <summary>
        /// This property gets and sets the accurate mass collision energy.
        /// </summary>
        double[] CEHighE
        {
            get;
            set;
        }

        DeviceType DevType
        {
            get;
            set;
        }

        bool bMultipleCEs
        {
            get;
            set;
        }

        DesiredMSStorageType MSStorageType
        {
            get;
            set;
        }

        bool BConfirmBasedOnAbsNum
        {
            get;
            set;
        }

        int NumOfConfFragRequired
        {
            get;
            set;
        }

        int TotalConsolidatedFragIons
        {
            get;
            set;
        }

        double ConfirmPercentThreshold
        {
            get;
            set;
        }

        bool bMolecularIonOptional
        {
            get;
            set;
        }

        bool bUseRefIon
        {
            get;
            set;
        }

        IBDASpecFilter SpecFilter
        {
            get;
            set;
        }

        IPeakList MSPkList
        {
            get;
            set;
        }
    }; // end ICpdFragmentDetails

    /// <summary>
    /// Interface for storing MSMS Details container
    /// </summary>
    public interface ICpdMSMSDetails
    {
        /// <summary>
        /// The result is jagged, so the inner arrays may differ in length and callers must not
        /// assume a rectangular shape.
        /// </summary>
        IMsMsScanInfo[][] MsMsScanInfo(IonPolarity polarity);
    } // end ICpdMSMSDetails

    /// <summary>
    /// Interface for a single found compound result.
    /// </summary>
    public interface ICpdResult
    {
        ICompound Compound
        {
            get;
            set;
        }

        IChromatogram KeyChromatogram
        {
            get;
            set;
        }

        ICoreList<IFXData> FxDataList
        {
            get;
            set;
        }

        int PeakKey
        {
            get;
            set;
        }
    } // end ICpdResult

    /// <summary>
    /// ICreateFXDataList Interface
    /// </summary>
    public interface ICreateFXDataList
    {
        /// <summary>
        /// Each call is expected to create a new list, which lets IFindCompounds swap in a
        /// different creator through FXDataCoreListCreator.
        /// </summary>
        ICoreList<IFXData> CreateFXCoreList();
    } // end ICreateFXDataList

    /// <summary>
    /// Interface that represents a method to run.
    /// </summary>
    public interface IDAMethod :
        ICloneable
    {
        /// <summary>
        /// This compares content only. OriginalMethodLocation and ExactCopyOfOriginal describe
        /// where the method came from, not what it holds.
        /// </summary>
        bool ContentEquals(IDAMethod toComapre);

        string OriginalMethodLocation { get; set; }

        bool ExactCopyOfOriginal { get; set; }

        string MethodName { get; set; }

        void ReadMethod(string methodDirPath);

        void WriteMethod(string methodDirPath);

        string MethodDirectoryPath { get; }

        bool Persisted { get; }

        /// <summary>
        /// The indexer has a setter, so a parameter set stored under a usage key can be replaced as
        /// a whole rather than edited in place.
        /// </summary>
        IParameterSet this[string usageKey] { get; set; }

        bool IsFactoryInstalledMethod { get; }
    } // end IDAMethod

    /// <summary>
    /// Interface for peak lists generated by the DAR Calculation Algorithm.
    /// </summary>
    public interface IDARPeakList :
        IMsPeakList
    {
        double DARValue { get; }

        double AvgAbundance { get; }

        bool UseMostAbundantPeakHeight { get; }

        bool UseZeroAsPeakBaseline { get; }

        bool IsReducedMethodProcessing { get; }

        string TitlePrefix { get; set; }

        double DARZero { get; set; }

        int PeakStepSize { get; set; }
    } // end IDARPeakList

    /// <summary>
    /// Interface to provide information about the Point Mutation. 
    /// </summary>
    public interface IDNAPointMutation
    {
        E_ITEMTYPE DNAMutationType { get; set; }

        string FromAA { get; set; }

        string ToAA { get; set; }
    } // end IDNAPointMutation Interface

    /// <summary>
    /// Interface for data access to BDA File - newer version 
    /// </summary>
    public interface IDataAccess2 : IDataAccess
    {
        /// <summary>
        /// This overload opens from a stream provider instead of a path, and it is added only on
        /// the newer interface. Callers holding IDataAccess cannot reach it without a cast.
        /// </summary>
        bool OpenDataFile(IFileStreamsProvider fileStreams);
    } // end IDataAccess2 Interface 

    /// <summary>
    /// Interface for data access to BDA File
    /// </summary>
    public interface IDataAccess :
        IReadChromatogram,
        IReadSpectra,
        ISample,
        IActuals,
        IUserCalibration,
        System.IDisposable
    {
        /// <summary>
        /// Open up the BDA data file.
        /// </summary>
        /// <param name="filename">name of the container.</param>
        /// <returns>true if open.</returns>
        bool OpenDataFile(string filename);

        /// <summary>
        /// Open up the BDA data file.
        /// </summary>
        /// <param name="filename">name of the container.</param>
        /// <param name="bOptimizeFileHandling">flag for optimization.</param>
        /// <returns>true if open.</returns>
        bool OpenDataFile(string filename, bool bOptimizeFileHandling);

        /// <summary>
        /// Close the BDA data file.
        /// </summary>
        void CloseDataFile();

        /// <summary>
        /// Refreshes the Data File.
        /// </summary>
        /// <param name="isNewDataPresent">True, if new Data is added</param>
        /// <returns>True if File is Open</returns>
        bool RefreshDataFile(out bool isNewDataPresent);

        /// <summary>
        /// Checks the Acquisition Status.
        /// </summary>
        /// <returns>true or false.</returns>
        bool IsAcquisitionStatusComplete();

        /// <summary>
        /// Sets the class variable to the current batch.
        /// </summary>
        /// <param name="psetUnits">Selected Batch Unit.</param>
        void SetUnitValue(
            IPSetUnits psetUnits);

        /// <summary>
        /// Retrieves the RangeCollection objects for each segment.
        /// </summary>
        /// <returns>RangeCollection containing segment ranges.</returns>
        RangeCollection GetTimeSegmentRanges();

        /// <summary>
        /// Gets the limits (min, max) of the mass ranges in all mass segments.
        /// </summary>
        DoubleParameterLimit MassRangesOverallLimit
        {
            // This is read-only and covers every mass segment together, not one segment.
            get;
        }

        /// <summary>
        /// Gets the information about the underlying data file.
        /// </summary>
        IBDAFileInformation FileInformation
        {
            get;
        }

        string DataFileName
        {
            get;
        }

        IPSetUnits DataUnit
        {
            get;
        }

        IAcqMetaData AcquisitionMetaData
        {
            get;
        }

        /// <summary>
        /// Call IsDataDependentScanInfoPresent first when the file may lack this data.
        /// </summary>
        IBdaMsScanRecordCollection GetDataDependentScanInfo();

        bool IsDataDependentScanInfoPresent();

        void UpdateDelayInformation(
        IPSetDeviceDelayInfo psetDeviceDelay);

        /// <summary>
        /// The out value is always assigned on return, as the language requires, but it is
        /// meaningful only when the returned flag is true.
        /// </summary>
        bool GetMsDeviceDelayTime(out double dDelay);

        IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType);

        /// <summary>
        /// This table can be replaced, cleared or persisted separately. Changes made through the
        /// setter are written out only when PersistScanRejectionFlagValueTable is called.
        /// </summary>
        System.Data.DataTable ScanRejectionFlagValueTable { get; set; }

        void ClearScanRejectionFlagValueTable();

        void PersistScanRejectionFlagValueTable();

        /// <summary>
        /// The keys are doubles, so a lookup finds an entry only when the key matches exactly. A
        /// value computed a different way may miss by rounding.
        /// </summary>
        System.Collections.Generic.Dictionary<double,
            string> GetElementNameCollection(int timesegmentID);

        /// <summary>
        /// numOfScans is always assigned on return, even when the returned range is of no use.
        /// </summary>
        IRange GetTimeSegmentDetails(int timesegmentID,
                                     out int numOfScans);

        /// <summary>
        /// These IDs are the ones accepted by GetElementNameCollection and GetTimeSegmentDetails.
        /// </summary>
        int[] GetTimeSegmentsIDArray();

        string SchemaDefaultDirectory
        {
            get;
            set;
        }

        DesiredMSStorageType DesiredMSStorageTypeToUse
        {
            get;
            set;
        }

        /// <summary>
        /// This is a method rather than a property, so the open state is read at the moment of the
        /// call.
        /// </summary>
        Boolean IsFileOpen();

        IBDADataAccess BaseDataAccess { get; }
    } // end IDataAccess

    /// <summary>
    /// Interface to provide abilities for data sorce grouping. 
    /// </summary>
    public interface IDataActionItem :
        IActionItem
    {
        IDataItem DataItem { get; }

        DataAction Action { get; }
    } // end IDataActionItem

    /// <summary>
    /// Interface that represents anny data object stored in a data source.
    /// </summary>
    public interface IDataItem
    {
        /// <summary>
        /// Gets the ID of the parent data item in the grouping.
        /// </summary>
        int ParentID { get; }

        /// <summary>
        /// Gets the ID of the data item.
        /// </summary>
        int ItemID { get; }

        /// <summary>
        /// Gets the id of the data source too which this item belongs.
        /// </summary>
        int DataSourceID { get; }

        /// <summary>
        /// Gets the basic type of item.
        /// </summary>
        ItemType ItemType { get; }

        /// <summary>
        /// Gets the combiled item type for the data item.
        /// </summary>
        ItemGroup ItemGroup { get; }

        /// <summary>
        /// Gets the data object (insance of ISpectrum, IChromatogram, etc) referenced
        /// by this IDataItem instance.
        /// </summary>
        object DataObj { get; }

        /// <summary>
        /// Gets the actual object shown in this managed code object.  May be
        /// a sub-item of DataObj == (e.g. when DataObj is an instance of IFXData,
        /// DataObj will correspond to IFXData.DataPoints, which is part of the larger
        /// IFXData object).
        /// </summary>
        object InnerDataObject { get; }

        IDisplayPreferences DisplayPreferences { get; }

        /// <summary>
        /// This orders the item against another item and is used to sort items inside a grouping.
        /// </summary>
        ItemOrder Order(IDataItem op2);

        /// <summary>
        /// The overrides are keyed by string and are kept apart from DisplayPreferences, so reading
        /// DisplayPreferences alone does not show them.
        /// </summary>
        System.Collections.Generic.Dictionary<string, IDisplayPreferences> DisplayPreferencesOverrides { get; }
    } // end IDataItem

    /// <summary>
    /// Interface for data items utility.
    /// </summary>
    public interface IDataItemUtilities
    {
        IBDAFileInformation CombinedFileInformation(IDataItem[] sources);
    } // end IDataItemUtilities

    /// <summary>
    /// IDataSource Interface
    /// </summary>
    public interface IDataSource :
        IConsistency,
        ICloneable
    {
        /// <summary>
        /// Gets or sets the type of the data source.
        /// </summary>
        DataSourceType DataSourceType { get; set; }

        /// <summary>
        /// Gets or sets the path to the source.
        /// </summary>
        string SourcePath { get; set; }

        /// <summary>
        /// Gets the name of the source (-displayed- the Data Explorer).
        /// </summary>
        string SourceName { get; }

        /// <summary>
        /// Gets the tile of the source (-i.e., readonly attribute of a file item).
        /// </summary>
        string SourceTitle { get; }

        /// <summary>
        /// Only writing to XML appears here, so reading an instance back must be done through the
        /// implementing type.
        /// </summary>
        void WriteXml(XmlWriter writer);
    } // end IDataSource

    /// <summary>
    /// Interface for the units and value types of data objects.
    /// </summary>
    public interface IDataUnits
        : IConsistency, ICloneable
    {
        DataUnit XUnit
        {
            get;
            set;
        } // end DataUnit property

        DataUnit YUnit
        {
            get;
            set;
        } // end DataUnit property

        DataValueType XValueType
        {
            get;
            set;
        } // end DataValueType property

        DataValueType YValueType
        {
            get;
            set;
        } // end DataValueType property

        /// <summary>
        /// This hides ICloneable.Clone and returns the typed copy.
        /// </summary>
        new IDataUnits Clone();
    } // end IDataUnits

    /// <summary>
    /// IDataViewDependent Interface
    /// </summary>
    public interface IDataViewDependent
    {
        /// <summary>
        /// This property gets/sets the data views available for display.
        /// </summary>
        System.Data.DataView ActiveDataView
        {
            get;
            set;
        } // end ActiveDataView

        /// <summary>
        ///  This property gets the IsVisibleInActiveDataView flag that indicates whether
        /// the current row isvisible in current dataview.
        /// </summary>
        bool IsVisibleInActiveDataView
        {
            get;
        } // end IsVisibleInActiveDataView
    } // end IDataViewDependent

    /// <summary>
    /// Interface for deconvolutd DAR Mass Peak.
    /// </summary>
    public interface IDeconvolutedDARMsPeak :
        IDeconvolutedMsPeak
    {
        /// <summary>
        /// This is the property to use the peak in calculation.
        /// </summary>
        bool UseInCal { get; set; }

        /// <summary>
        /// This is the property to indicate the DAR peak number.
        /// </summary>
        int DARPeakNumber { get; set; }

        /// <summary>
        /// This is the property to indicate the peak label.
        /// </summary>
        string DARPeakLabel { get; set; }

        /// <summary>
        /// This is the property to indicate the DAR for the given peak.
        /// </summary>
        double DARAreaPercentage { get; set; }

        /// <summary>
        /// This is the property to indicate the Base line offset.
        /// </summary>
        double BaseLineOffset { get; set; }

        /// <summary>
        /// This is the property to indicate the Base line slope.
        /// </summary>
        double BaseLineSlope { get; set; }
    }  // end IDeconvolutedDARMsPeak Interface

    /// <summary>
    /// Interface for deconvoluted IonSet MsPeak.
    /// </summary>
    public interface IDeconvolutedIonSetMsPeak :
        IMsPeak
    {
        /// <summary>
        /// Gets or sets the calculated mass
        /// </summary>
        double CalculatedMass
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the observed mass value.
        /// </summary>
        double Mass
        {
            get;
            set;
        } // end Mass Property

        /// <summary>
        /// Gets or sets a value representing the mass difference from the
        /// calculated mass of the peak.
        /// </summary>
        double MassDifference
        {
            // This is read-only, so a caller cannot set it apart from Mass and CalculatedMass.
            get;
        } // end MassDifference Property
    } // end IDeconvolutedIonSetMsPeak Interface

    /// <summary>
    /// Interface for deconvoluted MsPeak.
    /// </summary>
    public interface IDeconvolutedMsPeak :
        IMsPeak
    {
        double Width { get; set; }

        int FitScore { get; set; }

        double StartX { get; set; }

        double EndX { get; set; }

        double Area { get; set; }

        double Significance { get; set; }

        double Uncertainty { get; set; }

        double MaximumEntropyPeakHeight { get; set; }

        double PeakModelingPeakHeight { get; set; }

        double Volume { get; set; }
    }; // end IDeconvolutedMsPeak Interface

    /// <summary>
    /// Interface for adjusting delay time.
    /// </summary>
    public interface IDelayTimeContainer
    {
        /// <summary>
        /// Both overloads return a flag, so callers should check whether the adjustment was
        /// applied.
        /// </summary>
        bool AdjustToDelay(
            IPSetDeviceDelayInfo delayTimes);

        /// <summary>
        /// This applies a single delay value instead of per-device delay information.
        /// </summary>
        bool AdjustToDelay(double newDelay);
    } // end IDelayTimeContainer

    /// <summary>
    /// IDescription Interface
    /// </summary>
    public interface IDescription :
        IConsistency,
        ICloneable,
        IConvertibleValueContainer
    {
        /// <summary>
        /// This property types the Conformation Result Data.
        /// </summary>
        CpdMiningAlgorithm CpdMiningAlgorithm
        {
            get;
            set;
        }

        /// <summary>
        /// This property defines the of the FXData.
        /// </summary>
        IDataSource DataSource
        {
            get;
            set;
        }

        new IDescription Clone();

        /// <summary>
        /// Stores this instance to an XML stream.
        /// </summary>
        /// <param name="writer">The XmlWriter instance to use.</param>
        void WriteXml(System.Xml.XmlWriter writer);

        /// <summary>
        /// Gets the delay time from acquisition metadata.
        /// </summary>
        double DelayTime { get; }
    } // end IDescription

    /// <summary>
    /// Device Delay information interface.
    /// </summary>
    public interface IDeviceDelayInfo :
        ICloneable
    {
        /// <summary>
        /// Gets the device type.
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        /// Gets the ordinal number.
        /// </summary>
        int OrdinalNumber { get; }

        /// <summary>
        /// Gets or sets a value indicating whether used.
        /// </summary>
        bool Used { get; set; }

        /// <summary>
        /// Gets or sets the delay.
        /// </summary>
        double Delay { get; set; }

        /// <summary>
        /// Gets or sets the retention time.
        /// </summary>
        double RT { get; set; }

        /// <summary>
        /// Clone the instance.
        /// </summary>
        new IDeviceDelayInfo Clone();

        /// <summary>
        /// Equals comparison.
        /// </summary>
        /// <param name="other">other instance.</param>
        /// <returns>equality.</returns>
        bool Equals(IDeviceDelayInfo other);
    } // end IDeviceDelayInfo

    /// <summary>
    /// Device delay interface.
    /// </summary>
    public interface IDeviceDelayInfoParameter :
        IParameter,
        ICollectionElement,
        ICloneable,
        IConvertibleValueContainer
    {
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        IDeviceDelayInfo DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        IDeviceDelayInfo Value { get; set; }

        /// <summary>
        /// Gets the device type.
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        /// Gets the ordinal number.
        /// </summary>
        int OrdinalNumber { get; }

        /// <summary>
        /// Gets or sets the delay.
        /// </summary>
        double Delay { get; set; }

        /// <summary>
        /// Gets or sets the retention time.
        /// </summary>
        double RetentionTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether used or not.
        /// </summary>
        bool Used { get; set; }

        /// <summary>
        /// Gets the retention time value string.
        /// </summary>
        /// <returns>value string.</returns>
        string RTValueString();

        /// <summary>
        /// Gets the delay time value string.
        /// </summary>
        /// <returns>value string.</returns>
        string DelayValueString();

        /// <summary>
        /// This does not replace object.Equals or GetHashCode, so the same limit applies as for
        /// IDeviceDelayInfo.Equals.
        /// </summary>
        bool Equals(IDeviceDelayInfoParameter other);

        new IDeviceDelayInfoParameter Clone();
    } // end IDeviceDelayInfoParameter

    /// <summary>
    /// IDifferentialCompound interface.
    /// </summary>
    public interface IDifferentialCompound
        : IResultAttributeDefinitions, ICloneable,
          IResultAttributes, IConvertibleValueContainer
    {
        /// <summary>
        /// This property provides the reference compound.
        /// </summary>
        ICompound ReferencedCompound
        {
            get;
        } // end ReferencedCompound property

        /// <summary>
        /// This property provides the sample compound.
        /// </summary>
        ICompound SampleCompound
        {
            get;
        } // end SampleCompound property

        /// <summary>
        /// This property provides the compound id.
        /// </summary>
        int CompoundID
        {
            get;
        } // end CompoundID property

        /// <summary>
        /// This property provides the Abundance Ratio.
        /// </summary>
        double AbundanceRatio
        {
            get;
        } // end AbundanceRatio property

        /// <summary>
        /// This property provides the Average Mass.
        /// </summary>
        double AverageMass
        {
            get;
        } // end AverageMass property

        /// <summary>
        /// This property provides the Average Retention Time.
        /// </summary>
        double AverageRetentionTime
        {
            get;
        } // end AverageRetentionTime property

        /// <summary>
        /// This property provides the Upregulation information.
        /// </summary>
        FoldChangeDirection UpDownRegulation
        {
            get;
        } // end UpDownRegulation property

        /// <summary>
        /// This property provides the Compound label.
        /// </summary>
        string CompoundLabel
        {
            get;
        } // end CompoundLabel property

        /// <summary>
        /// This property provides the Found flag values.
        /// </summary>
        Found Found
        {
            get;
        } // end Found property
    } // end IDifferentialCompound

    /// <summary>
    /// IDifferentialCompoundList interface.
    /// </summary>
    public interface IDifferentialCompoundList :
        ICloneable,
        System.Collections.Generic.IList<IDifferentialCompound>
    {
        /// <summary>
        /// This property provides the IUnitDictionary.
        /// </summary>
        IUnitDictionary UnitDictionary
        {
            get;
        } // end UnitDictionary property
    } // end IDifferentialCompoundList

    /// <summary>
    /// Interface for IDisplayPreferences
    /// </summary>
    public interface IDisplayPreferences : IConsistency, ICloneable
    {
        /// <summary>
        /// Gets the color preference to use to represent the primary information
        /// associated with a data object.
        /// </summary>
        System.Drawing.Color PrimaryColor { get; }

        /// <summary>
        /// Gets or sets the line style definition to use when drawing the primary 
        /// information. 
        /// this definition
        /// contains information about the color, height, and style of the line.  
        /// the PrimaryColor property (above) linearly combines the color components
        /// of the line definition with the color of the display view background
        /// to create the final color used to draw the line.
        /// </summary>
        ILineDefinition LineDefinition { get; set; }

        /// <summary>
        /// Gets or sets the flag that controls whether the data object should be
        /// highlighted in the viewer (-such as the DataExplorer).
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        /// Gets or sets the check mark status associated with a data object.
        /// </summary>
        CheckMarkStatus CheckMarkStatus { get; set; }

        /// <summary>
        /// Gets or sets the validation status of a data object.
        /// </summary>
        ValidationStatus ValidationStatus { get; set; }

        /// <summary>
        /// Gets or sets the description of the data object stored in the item.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets whether this item should be exhibited (-made active and 
        /// visible to the user) in the DataExplorer.
        /// </summary>
        bool Exhibit { get; set; }

        /// <summary>
        /// Creates a copy of the current display preference instance.
        /// </summary>
        /// <returns>a copy of the current instance.</returns>
        new IDisplayPreferences Clone();

        /// <summary>
        /// Gets or sets the icon status that should be displayed in the
        /// DataExplorer.
        /// </summary>
        IconStatus IconStatus { get; set; }

        /// <summary>
        /// Gets or sets the code defining the grouping "color" of the display
        /// object.
        /// </summary>
        int DisplayGroup { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating whether this object should be added to
        /// the view when it is displayed.
        /// </summary>
        bool Visible { get; set; }
    } // end IDisplayPreferences Interface

    /// <summary>
    /// Interface for double list parameter.
    /// </summary>
    public interface IDoubleListParameter :
        IParameter,
        ICollectionElement,
        ICloneable,
        IConvertibleValueContainer
    {
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        ICoreList<double> DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        ICoreList<double> Value { get; set; }

        /// <summary>
        /// Gets the value limits.
        /// </summary>
        DoubleParameterLimit Limits { get; }

        new ConversionSupport ConversionSupport { get; set; }

        /// <summary>
        /// Equals comparison.
        /// </summary>
        /// <param name="other">other instance.</param>
        /// <returns>equality.</returns>
        bool Equals(IDoubleListParameter other);

        new IDoubleListParameter Clone();

        /// <summary>
        /// Check a candidate list with this method before assigning it to Value. The interface does
        /// not show whether the setter checks the list itself.
        /// </summary>
        bool IsValueValid(ICoreList<double> value);

        /// <summary>
        /// Setting the limits can make a value that is already held fall outside the range, so call
        /// IsValueValid again after changing them.
        /// </summary>
        void SetLimits(DoubleParameterLimit limits);
    } // end IDoubleListParameter

    /// <summary>
    /// Interface for double parameter.
    /// </summary>
    public interface IDoubleParameter
        : IParameter, ICollectionElement, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Check a value with this method against Limits before assigning it to Value.
        /// </summary>
        bool IsValueValid(Double value);

        DoubleParameterLimit Limits { get; }

        /// <summary>
        /// As with the list parameter, a value that is already held is not shown to be re-checked
        /// after the limits change.
        /// </summary>
        void SetLimits(DoubleParameterLimit limits);

        Double Value { get; set; }

        Double DefaultValue { get; set; }

        bool Equals(IDoubleParameter other);

        new IDoubleParameter Clone();
    } // end IDoubleParameter

    /// <summary>
    /// Interface for chemical element information.
    /// </summary>
    public interface IElement
    {
        double ElementApexMass { get; set; }

        double ElementAvgMass { get; set; }

        double ElementMonoMass { get; set; }

        string ElementName { get; set; }

        string ElementSymbol { get; set; }

        E_ITEMTYPE ElementType { get; set; }
    } // end IElement Interface

    /// <summary>
    /// IElementLimit Interface
    /// </summary>
    public interface IElementLimit : ICloneable
    {
        string Element
        {
            get;
            set;
        }

        /// <summary>
        /// This is Int64, which allows bounds beyond the int range.
        /// </summary>
        Int64 MinimumNumber
        {
            get;
            set;
        }

        Int64 MaximumNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Call IsValid before use, because no ordering between MinimumNumber and MaximumNumber is
        /// enforced by the setters here.
        /// </summary>
        bool IsValid();

        new IElementLimit Clone();

        /// <summary>
        /// This does not override object.Equals, so hashed collections do not use it.
        /// </summary>
        bool Equals(IElementLimit other);
    } // end IElementLimit

    /// <summary>
    /// Interface for element limit list parameter.
    /// </summary>
    public interface IElementLimitListParameter :
        IParameter,
        ICollectionElement,
        ICloneable
    {
        /// <summary>
        /// Gets or sets default value.
        /// </summary>
        ICoreList<IElementLimit> DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        ICoreList<IElementLimit> Value { get; set; }

        /// <summary>
        /// Equals comparison.
        /// </summary>
        /// <param name="other">other instance.</param>
        /// <returns>the equality.</returns>
        bool Equals(IElementLimitListParameter other);

        new IElementLimitListParameter Clone();
    } // end IElementLimitListParameter

    /// <summary>
    /// Interface for enum parameter.
    /// </summary>
    public interface IEnumParameter<T> :
        IParameter,
        ICollectionElement,
        ICloneable
    {
        /// <summary>
        /// Gets enum type.
        /// </summary>
        Type EnumType { get; }

        /// <summary>
        /// This takes object rather than T, so it can check values of the wrong type or boxed
        /// integers before a cast to T.
        /// </summary>
        bool IsValueValid(object value);

        T Value { get; set; }

        T DefaultValue { get; set; }

        /// <summary>
        /// This is the display text for Value. Do not parse it back, because it depends on the
        /// current culture.
        /// </summary>
        String LocalizedValueString { get; }

        bool Equals(IEnumParameter<T> other);

        new IEnumParameter<T> Clone();
    } // end IEnumParameter

    /// <summary>
    /// IFXData Interface
    /// </summary>
    public interface IFXData : IXYData,
                               IConvertibleValueContainer,
                               IUnitsAndPrecisionAware,
                               IUnitsConverter
    {
        new IFXData Clone();

        /// <summary>
        /// This hides the store inherited from IXYData with the richer IFXStore type. Code holding
        /// IXYData sees the base property.
        /// </summary>
        new IFXStore XYStore
        {
            get;
            set;
        }

        /// <summary>
        /// This hides the inherited limits. Code holding IXYData sees the base type.
        /// </summary>
        new IFXLimits Limits { get; }

        IDescription Description { get; }

        IPeakList PeakList { get; set; }

        INoiseResult NoiseResult { get; set; }

        double SamplingPeriod { get; set; }

        /// <summary>
        /// Gets the combined title string (sometimes used as a chromatogram
        /// description).
        /// </summary>
        string Title2 { get; }

        /// <summary>
        /// clear the results.
        /// </summary>
        bool ClearResults();

        IXYProcessingHistory XYProcessingHistory { get; set; }

        /// <summary>
        /// Checks whether description type matches with the existing one.
        /// </summary>
        /// <param name="description"></param>
        /// <returns>true if matches.</returns>
        bool CheckDescriptionType(IDescription description);

        /// <summary>
        /// returns the mass of the maxima in the data structure.
        /// </summary>
        /// <param name="range">the range for interrogation.</param>
        /// <param name="xValue">the position of the maxima,
        /// or -1 if range does not overlay the data.</param>
        /// <returns>true on success.</returns>
        bool XOfMaximumInRange(
            IRange range,
            out Double xValue);

        /// <summary>
        /// Gets or sets the time span in positive minutes between injection and
        /// spectrometry device.
        /// </summary>
        Double DelayTime { get; set; }

        /// <summary>
        /// Get boolean indicating Chromatogram was created in a UT/QT.
        /// </summary>
        bool Manufactured { get; }

        /// <summary>
        /// This strips compound information but does not clear other results, which are cleared by
        /// ClearResults.
        /// </summary>
        void RemoveCompoundInformation();

        /// <summary>
        /// When appendData is true, output is added to an existing file instead of replacing it.
        /// </summary>
        void WriteFile(string filePath, string delimitor, bool appendData);

        void WriteXML(System.Xml.XmlWriter writer);

        INormalizationInfo NormalizationInfo { get; }

        /// <summary>
        /// This copies from the given info rather than keeping a reference to it. Judging by the
        /// name, later changes to the source should not reach this object.
        /// </summary>
        void CopyNormalizationInfoFrom(INormalizationInfo info);

        double FindBaselineAdjustedYMax(IRange range);

        IResultList ResultList { get; set; }
    } // end IFXData
    
    /// <summary>
    /// Interface for FXLimits  
    /// </summary>
    public interface IFXLimits :
        IXYLimits,
        IConsistency,
        ICloneable
    {
        double XAtMaxY
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the x value of the data that is the minimum.
        /// </summary>
        double MeasuredXMin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the x value of the data that is the maximum.
        /// </summary>
        double MeasuredXMax
        {
            get;
            set;
        }

        new IFXLimits Clone();
    } // end  IFXLimits Interface

    /// <summary>
    /// IFXStore Interface
    /// </summary>
    public interface IFXStore : IXYStore, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// This hides the inherited limits so that the FX limit members, such as XAtMaxY, are
        /// available.
        /// </summary>
        new IFXLimits Limits { get; }

        /// <summary>
        /// Gets or sets the default y-value (typically zero) returned when the data is accessed
        /// where it is not defined.
        /// </summary>
        float DefaultYValue
        {
            get;
            set;
        }

        double XUncertainty
        {
            get;
            set;
        }

        UncertaintyType UncertaintyType
        {
            get;
            set;
        }

        RangeCollection ContiguousXRanges
        {
            get;
        }

        /// <summary>
        /// closeType decides which neighbouring index is returned when x falls between samples.
        /// </summary>
        int IndexAtX(double x, ClosestType closeType);

        /// <summary>
        /// Both bounds are point indices, not x values. Use IndexAtX to convert an x value first.
        /// </summary>
        int YMinIndex(int minPoint, int maxPoint);

        int YMaxIndex(int minPoint, int maxPoint);
        int YMaxIndex();

        /// <summary>
        /// Make a copy of this instance including both properties and data.
        /// </summary>
        /// <returns>a clone (copy) of this instance.</returns>
        new IFXStore Clone();
    } // end IFXStore Interface

    /// <summary>
    /// Interface for FBF Result
    /// </summary>
    public interface IFbfResult :
        System.Collections.Generic.IList<IMsPeakInfo>,
        ICloneable
    {
        DataUnit AcqTimeUnit
        {
            get;
        }

        double AverageObservedMass
        {
            get;
        }

        bool Best
        {
            get;
            set;
        }

        string BareCompoundName
        {
            get;
        }

        string BareFormula
        {
            get;
        }

        IIonSpeciesScores BestIonSpeciesScores
        {
            get;
        }

        new IFbfResult Clone();

        string DbCasId
        {
            get;
            set;
        }

        string DbCompoundName
        {
            get;
            set;
        }

        string DbDigestEnzyme
        {
            get;
            set;
        }

        string DbHmpId
        {
            get;
            set;
        }

        string DbKeggId
        {
            get;
            set;
        }

        string DbLinks
        {
            get;
            set;
        }

        string DbLipidId
        {
            get;
            set;
        }

        string DbLocation
        {
            get;
            set;
        }

        double DbMass
        {
            get;
            set;
        }

        string DbMetlinId
        {
            get;
            set;
        }

        string DbModifications
        {
            get;
            set;
        }

        string DbNotes
        {
            get;
            set;
        }

        string DbPredictedModifications
        {
            get;
            set;
        }

        double DbRT
        {
            get;
            set;
        }

        string DbSequence
        {
            get;
            set;
        }

        string DbSequenceName
        {
            get;
            set;
        }

        string DbSequenceType
        {
            get;
            set;
        }

        string DbStructure
        {
            get;
            set;
        }

        string DbSwissProtId
        {
            get;
            set;
        }

        int DbCompoundId
        {
            get;
            set;
        }

        bool HasDbValues
        {
            get;
        }

        int ID
        {
            get;
            set;
        }

        IonPolarity IonPolarity
        {
            get;
            set;
        }

        IIonSpeciesScores[] IonSpeciesScores
        {
            get;
            set;
        }

        double IsotopeAbundanceScore
        {
            get;
            set;
        }

        double IsotopeSpacingScore
        {
            get;
            set;
        }

        double MassScore
        {
            get;
            set;
        }

        double MatchScore
        {
            get;
            set;
        }

        string ReferenceRetentionTimeAvailable
        {
            get;
        }

        double RetentionTimeScore
        {
            get;
            set;
        }

        string TargetFormula
        {
            get;
            set;
        }

        double TargetMass
        {
            get;
            set;
        }

        double DbTargetSequenceMass
        {
            get;
            set;
        }

        double DbSequenceMatchScore
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Interface for FBF Result
    /// </summary>
    public interface IFbfResultList :
        System.Collections.Generic.IList<IFbfResult>,
        IResult
    {
        /// <summary>
        /// Use BestOrFirstHit where a hit is needed even when none is marked best.
        /// </summary>
        IFbfResult BestHit
        {
            get;
        }

        IFbfResult BestOrFirstHit
        {
            get;
        }

        /// <summary>
        /// This takes the result's own ID, matching IFbfResult.ID.
        /// </summary>
        IFbfResult GetById(int id);

        void SetAsBest(int id);
    }

    /// <summary>
    /// IFilterPropagator interface
    /// </summary>
    public interface IFilterPropagator
    {
        /// <summary>
        /// Each overload builds a spectrum request from chromatograms. Only this one narrows the
        /// request to given retention time ranges.
        /// </summary>
        IPSetExtractSpectrum CreateSpectrumRequest(
            DesiredMSStorageType desiredStorageType,
            IChromatogram[] sourceChromatograms,
            RangeCollection retentionTimeRanges);

        IPSetExtractSpectrum CreateSpectrumRequest(
            DesiredMSStorageType desiredStorageType,
            IChromatogram sourceChromatogram);

        /// <summary>
        /// This derives from an existing chromatogram request plus spectra instead of building the
        /// request from scratch.
        /// </summary>
        IPSetExtractChrom CreateChromatogramRequest(
            IPSetExtractChrom psetExtractChrom,
            ISpectrum[] sourceSpectra);

        IPSetExtractChrom CreateChromatogramRequest(
            ChromType chromatogramType,
            RangeCollection includeMassRanges,
            ISpectrum[] sourceSpectra);

        /// <summary>
        /// This builds a request from a signal wavelength range, for the non-mass case.
        /// </summary>
        IPSetExtractChrom CreateChromatogramRequest(
            IRange signalWavelength,
            ISpectrum[] sourceSpectra);
    } // end IFilterPropagator

    /// <summary>
    /// Interface IFindCompounds
    /// </summary>
    public interface IFindCompounds
    {
        IFindCpdResults FindCompounds(
            IFindCompoundsParameters findParameters);

        ICreateFXDataList FXDataCoreListCreator { get; set; }

        System.Collections.Generic.List<IFXData> GetCpdDataObjects(
            ICompound compound,
            ICpdDetails details,
            CpdDataObjectType type,
            IDataAccess dataAccess,
            IParameterSet resultOptions);
    } // end IFindCompounds 

    /// <summary>
    /// IFindCompoundsParameters
    /// </summary>
    public interface IFindCompoundsParameters
    {
        /// <summary>
        /// This property gets and sets the analysis file name.
        /// </summary>
        string AnalysisFileName { get; set; }

        IDataAccess DataAccess { get; set; }

        /// <summary>
        /// This is the starting number for groups. MaxUsedGroupNumber in the results lets a later
        /// call continue numbering from there.
        /// </summary>
        int FirstGroupNumber { get; set; }

        int FirstCompoundNumber { get; set; }
    } // end IFindCompoundsParameters

    /// <summary>
    /// IFindCpdResults
    /// </summary>
    public interface IFindCpdResults
    {
        ICoreList<ICpdResult> CpdResultList { get; set; }

        ICoreList<IChromatogram> OverallChromatograms { get; set; }

        ICoreList<IFXData> GrpRawSpectra { get; set; }

        int MaxUsedGroupNumber { get; set; }

        /// <summary>
        /// A failure can be reported here instead of being thrown, so callers should check this
        /// value as well as the result lists.
        /// </summary>
        string ErrorMessage { get; set; }
    } // end IFindCpdResults

    /// <summary>
    /// Interface for IFindPeaks
    /// </summary>
    public interface IFindPeaks
    {
        /// <summary>
        /// On a normal return the out list is always assigned, as the language requires.
        /// </summary>
        void FindPeaks(
            IFXData data,
            IFindPeaksParameters parameters,
            out IPeakList peakList);

        bool SupportsManualPeakFinding { get; }

        /// <summary>
        /// The list is passed by ref, so the implementation may replace the caller's list
        /// reference, not only add to it. Call this only when SupportsManualPeakFinding is true.
        /// </summary>
        IPeak ManualPeak(
            IFXData data,
            IFindPeaksParameters parameters,
            ref IPeakList peakList);
    }

    /// <summary>
    /// Interface for IFindPeaksParameters
    /// </summary>
    public interface IFindPeaksParameters
    {
        /// <summary>
        /// This picks one of ParameterSets by its type.
        /// </summary>
        IParameterSet ParameterSetByType(Type desiredType);

        System.Collections.Generic.List<IParameterSet> ParameterSets { get; set; }

        IPSetPeakFilter PeakFilterParameters { get; set; }
    }
    /// <summary>
    /// Interface that represents a chemical formula containing properties
    /// calculated from the formula.
    /// </summary>
    public interface IFormula :
        ICoreList<IFormulaMsDetail>
    {
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        double AbsoluteRelativeDifference { get; }

        double Coverage
        {
            get;
            set;
        }

        double CalculatedMass
        {
            get;
            set;
        }

        double CalculatedMz
        {
            get;
            set;
        }

        double CrossSpeciesScore
        {
            get;
            set;
        }

        double Difference { get; }

        double DoubleBondEquivalent
        {
            get;
            set;
        }

        string MolecularFormula
        {
            get;
            set;
        }

        /// <summary>
        /// ID is Int64 here, but GetById below takes an int, so the two id spaces are different.
        /// </summary>
        new Int64 ID
        {
            get;
            set;
        }

        string IonFormula
        {
            get;
            set;
        } // end IonFormula Property

        double IsotopeAbundanceMatch
        {
            get;
            set;
        }

        double IsotopeSpacingMatch
        {
            get;
            set;
        }

        double MassMatch
        {
            get;
            set;
        }

        double Mass
        {
            get;
            set;
        }

        double Mz
        {
            get;
            set;
        }

        double FragmentMatchScore
        {
            get;
            set;
        }

        double MatchScore
        {
            get;
            set;
        }

        double OverallMatchScore
        {
            get;
            set;
        }

        double RelativeDifference { get; }

        bool Best
        {
            get;
            set;
        } // end Best Property

        string MolecularFormulaOfSpecies(ISpeciesDefinition ionSpecies);

        bool Highlighted
        {
            get;
            set;
        } // end Highlighted Property

        new IFormula Clone();

        new IFormulaMsDetail GetById(int id);

        System.Collections.Generic.List<IFormulaMsMsDetail> MsMsDetails { get; set; }

        System.Data.DataSet MsMsDataSet { get; }
    }

    /// <summary>
    /// Interface for FormulaCalculatorResults
    /// </summary>
    public interface IFormulaCalculatorResults :
        ICoreList<IFormulaList>,
        ICalculatorResults
    {
        void ClearHighlights();

        /// <summary>
        /// Formulas are matched by their string here rather than by ID, so the text must match
        /// exactly.
        /// </summary>
        bool SetAsHighlighted(string formula);

        bool SetAsSelected(string formula);

        IFormulaList FirstListWithBest { get; }

        IFormulaList MostAbundantWithBest { get; }

        new IFormulaCalculatorResults Clone();

        new IFormulaList GetById(int id);
    } // end IFormulaCalculatorResults

    /// <summary>
    /// Interface for formula confirmation results 
    /// </summary>
    public interface IFormulaConfirmResults
        : ISpecialMsPeakResults
    {
        new IFormulaConfirmResults Clone();

        string TargetFormula
        {
            get;
            set;
        }

        double TargetMass
        {
            get;
            set;
        }

        bool HasDbValues { get; }

        double DbRT
        {
            get;
            set;
        }

        double DbMass
        {
            get;
            set;
        }

        string DbCompoundName
        {
            get;
            set;
        }

        string DbNotes
        {
            get;
            set;
        }

        string DbCasId
        {
            get;
            set;
        }
        string DbHmpId
        {
            get;
            set;
        }
        string DbKeggId
        {
            get;
            set;
        }
        string DbLipidId
        {
            get;
            set;
        }
        string DbMetlinId
        {
            get;
            set;
        }

        double MatchScore
        {
            get;
            set;
        }

        double AverageObservedMass { get; }

        /// <summary>
        /// This removes decorations from a string and returns the bare text, as used for
        /// BareFormula and BareCompoundName.
        /// </summary>
        string BareString(string decoratedString);
    } // end IFormulaConfirmResults

    /// <summary>
    /// Interface for FormulaList
    /// </summary>
    public interface IFormulaList :
        ICoreList<IFormula>
    {
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        IResultAttributeDefinitions ListAttributeDefinitions { get; }

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        double Abundance { get; }

        /// <summary>
        /// This hides the inherited ID with a long.
        /// </summary>
        new long ID
        {
            get;
            set;
        }

        string MolecularFormula { get; }

        string FormulaOfM { get; }

        double Mz { get; set; }

        string IonSpecies { get; }

        new IFormulaList Clone();

        new IFormula GetById(int id);

        /// <summary>
        /// The formula is found by its string, so a spelling that differs does not select anything.
        /// </summary>
        void SetAsBest(string formula);

        IFormula BestFormula
        {
            get;
        }

        /// <summary>
        /// This also matches the formula by its string, in the same way as SetAsBest.
        /// </summary>
        void RemoveFormula(string formula);
    } // end IFormulaList

    #endregion
}
