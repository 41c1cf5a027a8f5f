/*
 * Builds Acaml object-model instances with defaults already filled in, so callers get objects that
 * are ready to populate or serialize. Guid arguments become string Id values. Where a Guid
 * parameter defaults to new Guid(), that default means "generate a fresh random Id" for the
 * object's own Id, or "leave the reference null" for an _ID reference. Creators call one another:
 * several stamp Info through CreateObjectInfo, the sample creators fill a missing ident parameter
 * through CreateSampleIdentParamType or CreateSampleContextIdentParamType, and CreateSignalType
 * builds its storage item through CreateBinaryDataItem. No state is kept between calls, and each
 * call returns new instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Acaml factory. Needs to know all types.")]
	public static class ObjectFactory
	{
		#region BackgroundSubtraction

		/// <summary>
		/// Copies both strings as given, without any check, so null values pass through into the
		/// object.
		/// </summary>
		public static BackgroundSubtractionExternalSignalType CreateBackgroundSubtractionExternalSignalType(String fileName, String traceId)
		{
			BackgroundSubtractionExternalSignalType externalSignal = new BackgroundSubtractionExternalSignalType()
				{
					Filename = fileName,
					TraceID = traceId
				};
			return externalSignal;
		}

		/// <summary>
		/// Item holds a SignalRefType that refers to the signal by its Id string. An empty Guid is
		/// not replaced with a generated one here.
		/// </summary>
		public static BackgroundSubtractionSignalType CreateBackgroundSubtractionSignalType(Guid signalId)
		{
			BackgroundSubtractionSignalType type = new BackgroundSubtractionSignalType()
				{
					Item = new SignalRefType()
						{
							Id = signalId.ToString()
						}
				};
			return type;
		}

		/// <summary>
		/// Puts the external-signal object itself into the same Item slot that the Guid overload
		/// fills with a SignalRefType, so readers of Item must check its runtime type.
		/// </summary>
		public static BackgroundSubtractionSignalType CreateBackgroundSubtractionSignalType(IBackgroundSubtractionExternalSignalType externalSignal)
		{
			BackgroundSubtractionSignalType type = new BackgroundSubtractionSignalType()
				{
					Item = externalSignal
				};
			return type;
		}

		/// <summary>
		/// References the reference injection by its measurement-data Id string.
		/// </summary>
		public static BackgroundSubtractionReferenceSignalType CreateBackgroundSubtractionReferenceSignalType(Guid injectionId)
		{
			BackgroundSubtractionReferenceSignalType type = new BackgroundSubtractionReferenceSignalType()
				{
					Item = new InjectionMeasDataRefType()
						{
							Id = injectionId.ToString()
						}
				};
			return type;
		}

		/// <summary>
		/// The description string itself is stored as Item, the alternative to the injection
		/// reference built by the Guid overload.
		/// </summary>
		public static BackgroundSubtractionReferenceSignalType CreateBackgroundSubtractionReferenceSignalType(String externalReferenceDescription)
		{
			BackgroundSubtractionReferenceSignalType type = new BackgroundSubtractionReferenceSignalType()
				{
					Item = externalReferenceDescription
				};
			return type;
		}

		internal static BackgroundSubtractionType CreateBackgroundSubtractionType(BackgroundSubtractionModeEnum backgroundSubtractionMode, IBackgroundSubtractionReferenceSignalType backgroundSubtractionReferenceSignalType)
		{
			BackgroundSubtractionType backgroundSubtractionType = new BackgroundSubtractionType();
			backgroundSubtractionType.SubtractionMode = backgroundSubtractionMode;
			// The "as" cast gives null when the argument is null or is a different implementation
			// of the interface, so ReferenceSignal ends up null without any exception being
			// thrown.
			backgroundSubtractionType.ReferenceSignal = backgroundSubtractionReferenceSignalType as BackgroundSubtractionReferenceSignalType;
			return backgroundSubtractionType;
		}

		#endregion

		#region BinaryDataItem

		/// <summary>
		/// Creates a <see cref="BinaryDataItemType"/> with the specified data item base name, a <see cref="DataFileRefType"/> or <see cref="DataBlobType"/> with the specified path.
		/// If path is <see langword="null"/>or empty it creates a <see cref="DataBlobType"/> else if <paramref name="path"/> is not empty, it is used to initialize the <see cref="DataFileRefType.Path"/> property of a <see cref="DataFileRefType"/>
		/// created according to the value of <paramref name="usedataItemBaseNameAsfileReference"/>.
		/// </summary>
		/// <param name="dataItemBaseName">The data item base name.</param>
		/// <param name="usedataItemBaseNameAsfileReference">if set to <c>true</c> the data item base name is used as file reference.</param>
		/// <param name="path">The path.</param>
		/// <returns>The created data item.</returns>
		public static BinaryDataItemType CreateBinaryDataItem(String dataItemBaseName, Boolean usedataItemBaseNameAsfileReference=false, String path=null)
		{
			// A null name becomes empty so that Name, and a Path copied from the name, are never
			// null.
			if (dataItemBaseName == null)
			{
				dataItemBaseName = String.Empty;
			}

			object dataItemStoreType;

			// When no path is given, storage is a blob with a zero-length byte array, and
			// usedataItemBaseNameAsfileReference has no effect.
			if (String.IsNullOrEmpty(path))
			{
				dataItemStoreType = new DataBlobType()
				{
					Blob = new byte[0]
				};
			}
			else
			{
				// Example: name "sig1" and path "data/sig1.ch" with the flag true gives Path
				// "sig1"; with the flag false it gives Path "data/sig1.ch".
				dataItemStoreType = new DataFileRefType()
				{
					Path = usedataItemBaseNameAsfileReference ? dataItemBaseName : path
				};
			}

			// OriginalFilePath is always the raw path argument, so blob items keep a null or empty
			// original path.
			var binaryDataItem = new BinaryDataItemType()
			{
				Name = dataItemBaseName,
				OriginalFilePath = path,
				Data = new BinaryDataStorageType()
				{
					Item = dataItemStoreType,
				}
			};
			return binaryDataItem;
		}

		/// <summary>
		/// Creates a <see cref="BinaryDataItemType"/> with the specified data item base name, a <see cref="DataFileRefType"/> or <see cref="DataBlobType"/> with the specified path.
		/// If path is <see langword="null" />or empty it creates a <see cref="DataBlobType"/> else if <paramref name="path" /> is not empty, it is used to initialize the <see cref="DataFileRefType.Path"/> property of a <see cref="DataFileRefType"/>
		/// created according to the value of <paramref name="useDataItemBaseNameAsFileReference" />.
		/// The original file path is only set if <paramref name="originalFilePath"/>, if not the value of <paramref name="path"/> is used.
		/// </summary>
		/// <param name="dataItemBaseName">The data item base name.</param>
		/// <param name="useDataItemBaseNameAsFileReference">if set to <c>true</c> the data item base name is used as file reference.</param>
		/// <param name="path">The path.</param>
		/// <param name="originalFilePath">The original file path.</param>
		/// <returns>The created data item.</returns>
		public static BinaryDataItemType CreateBinaryDataItem(String dataItemBaseName, Boolean useDataItemBaseNameAsFileReference = false, String path = null, String originalFilePath = null)
		{
			// Same flow as the three-parameter overload. Only OriginalFilePath differs, and the
			// ambiguous parameter spelling is useUseDataItemBaseNameAsFileReference's counterpart.
			if (dataItemBaseName == null)
			{
				dataItemBaseName = String.Empty;
			}

			object dataItemStoreType;

			if (String.IsNullOrEmpty(path))
			{
				dataItemStoreType = new DataBlobType()
				{
					Blob = new byte[0]
				};
			}
			else
			{
				dataItemStoreType = new DataFileRefType()
				{
					Path = useDataItemBaseNameAsFileReference ? dataItemBaseName : path
				};
			}

			var binaryDataItem = new BinaryDataItemType()
			{
				Name = dataItemBaseName,
				OriginalFilePath = String.IsNullOrEmpty(originalFilePath) ? path : originalFilePath,
				Data = new BinaryDataStorageType()
				{
					Item = dataItemStoreType,
				}
			};
			return binaryDataItem;
		}

		/// <summary>
		/// Creates the binary data item.
		/// </summary>
		public static BinaryDataItemType CreateBinaryDataItem(String dataItemBaseName, String path = null)
		{
			// With three explicit arguments, overload resolution picks the three-parameter
			// overload because it needs no default filled in. Its result matches the
			// four-parameter form with a null originalFilePath, which also falls back to path.
			return CreateBinaryDataItem(dataItemBaseName, false, path);
		}

		/// <summary>
		/// Creates the binary data item.
		/// </summary>
		public static BinaryDataItemType CreateBinaryDataItem(String dataItemBaseName, String path = null, String originalFilePath = null)
		{
			// Forwards with the file-reference flag forced to false, so Path is the given path
			// whenever the path is not empty.
			return CreateBinaryDataItem(dataItemBaseName, false, path, originalFilePath);
		}

		#endregion

		#region Docinfo

		/// <summary>
		/// Creates a <see cref="DocInfoType"/> with the specified parameters.
		/// </summary>
		/// <param name="appType">The agilent application.</param>
		/// <param name="appVersion">The application version.</param>
		/// <param name="userName">The user name.</param>
		/// <param name="clientName">The client name.</param>
		/// <param name="description">The document description.</param>
		public static DocInfoType CreateDocInfoType(AgilentApplicationEnum appType, String appVersion, String userName, String clientName, String description = null)
		{
			// CreationDate is the local time at the moment of the call. A null description is
			// stored as empty, while the user and client names pass through unchanged, even when
			// null.
			DocInfoType docInfo = new DocInfoType
				{
					CreatedByApplication = new CreatedByApplicationType()
						{
							Item = new AgilentAppType
								{
									Name = appType, 
									Version = appVersion
								}
						},
					Description = description ?? String.Empty,
					CreatedByUser = userName,
					CreationDate = DateTime.Now,
					ClientName = clientName
				};
			return docInfo;
		}

		#endregion

		#region CalibrationCurve

		/// <summary>
		/// Creates a <see cref="CalibrationCurveType"/> with the given id. If id is empty, a new random id will be set.
		/// Also initializes <see cref="Coefficients"/>, <see cref="CalibrationLevels"/> and <see cref="CorrCoefficient"/> and sets <see cref="WeightType"/> property to 'None'.
		/// Type is initialized to CalibrationCurveTypeEnum.Linear.
		/// </summary>
		public static CalibrationCurveType CreateCalibrationCurveType(Guid calibCurveId = new Guid())
		{
			// The default argument gives a new random Id on every call, so an explicit empty Guid
			// cannot be kept as the Id. The other members start with an empty coefficient object,
			// no levels, a correlation of 0.0 and the weight string "None".
			var calibCurve = new CalibrationCurveType()
			{
				Id = calibCurveId != new Guid() ? calibCurveId.ToString() : Guid.NewGuid().ToString(),
				Coefficients = new CalibrationCurveCoeffType(),
				CalibrationLevels = new List<CalibrationLevelType>(),
				CorrCoefficient = new DoubleType() { Val = 0.0 },
				WeightType = "None",
				Type = CalibrationCurveTypeEnum.Linear
			};
			return calibCurve;
		}

		/// <summary>
		/// Creates a <see cref="CalibrationLevelType"/> with the given amount and level type.
		/// </summary>
		/// <param name="amount">Amount value. The value of the amount of analyte at this calibration level (creates instance of <see cref="DoubleType" />).</param>
		/// <param name="level">Level value. The relative level in which the sample was generated, starting at level 1 with the lowest concentration (creates instance of <see cref="IntegerType" />).</param>
		public static CalibrationLevelType CreateCalibrationLevelType(Double amount, int level)
		{
			// Wraps both numbers in their value types without any range check, so a level of 0 or
			// below is stored as given.
			var calLevel = new CalibrationLevelType()
			{
				Amount = new DoubleType()
				{
					Val = amount
				},
				Level = new IntegerType()
				{
					Val = level
				},
			};
			return calLevel;
		}

		/// <summary>
		/// Creates a <see cref="CalibrationHistoryType" /> with the given sample name and amount.
		/// </summary>
		/// <param name="sampleName">The sample name.</param>
		/// <param name="amount">The amount.</param>
		public static CalibrationHistoryType CreateCalibrationHistoryType(String sampleName, Double amount)
		{
			// The sample name is stored unchanged, even when null, and the amount is wrapped in a
			// DoubleType.
			var calHistory = new CalibrationHistoryType()
			{
				SampleName = sampleName,
				Amount = new DoubleType()
				{
					Val = amount
				}
			};
			return calHistory;
		}

		#endregion

		#region CorrectionFactors

		/// <summary>
		/// Always returns five separate entries, each with its own DoubleUnitType whose Val is -1.
		/// The concrete type is a new List, so callers can add to it after a cast.
		/// </summary>
		public static IEnumerable<CorrectionFactorType> CreateCorrectionFactorList()
		{
			var corrFactors = new List<CorrectionFactorType>();
			for (int i = 0; i < 5; i++)
			{
				corrFactors.Add(new CorrectionFactorType()
					{
						CorrectionFactor = new DoubleUnitType()
						{
							Val = -1
						}
					}
				);
			}
			return corrFactors;
		}

		#endregion

		#region InjectionCompound

		public static InjectionCompoundType CreateInjectionCompoundType(Guid injectionCompoundId = new Guid(), String compoundName = null, CompoundTypeEnum compoundType = CompoundTypeEnum.Expected)
		{
			// Defaults: a fresh Id when none is given, an empty name instead of null, a
			// QualifiedInjectionCompoundIdentificationType as the identification item, and Area as
			// the quantitation type.
			var injectionCompound = new InjectionCompoundType
			{
				Id = injectionCompoundId != new Guid() ? injectionCompoundId.ToString() : Guid.NewGuid().ToString(),
				CompoundName = compoundName ?? String.Empty,
				Identification = new InjectionCompoundIdentificationType()
				{
					Item = new QualifiedInjectionCompoundIdentificationType()
				},
				Type = compoundType,
				QuantitationType = InjectionCompoundQuantitationTypeEnum.Area,
			};
			return injectionCompound;
		}

		#endregion

		#region InjectionMeasData

		public static InjectionMeasDataType CreateInjectionMeasDataType(Guid injectionMeasDataId, InjectionAcquisitionParamType injectionAcquisitionParam = null)
		{
			// The Id is taken from the argument as is, with no generation for an empty Guid. Info
			// is stamped now, and AcqParam falls back to a new empty acquisition parameter object.
			InjectionMeasDataType injectionMeasData = new InjectionMeasDataType()
				{
					Id = injectionMeasDataId.ToString(),
					Info = CreateObjectInfo(),
					AcqParam = injectionAcquisitionParam ?? new InjectionAcquisitionParamType()
				};

			return injectionMeasData;
		}

		#endregion

		#region InjectionResult

		public static InjectionResultType CreateInjectionResultType(Guid injectionResultId, Guid injectionMeasDataId = new Guid(), InjectionDataAnalysisParamType injectionDataAnalysisParam = null)
		{
			// The result Id is always taken from the argument. The link to the measurement data is
			// null when no measurement Id is passed, and DAParam falls back to a new empty object.
			var injectionresult = new InjectionResultType()
			{
				Id = injectionResultId.ToString(),
				InjectionMeasData_ID = injectionMeasDataId != new Guid() ? new InjectionMeasDataRefType() { Id = injectionMeasDataId.ToString() } : null,
				Info = CreateObjectInfo(),
				DAParam = injectionDataAnalysisParam ?? new InjectionDataAnalysisParamType()
			};
			return injectionresult;
		}

		#endregion

		#region InjectionSignalResult

		public static InjectionSignalResultType CreateInjectionSignalResult(Guid injectionSignaResultId = new Guid(), Guid signalId = new Guid(), IEnumerable<PeakType> peakList = null)
		{
			// Peaks is copied with ToList, so later changes to the caller's sequence do not reach
			// the result; a null sequence gives an empty list. Signal_ID is null when no signal Id
			// is given.
			var injSignalResult = new InjectionSignalResultType()
			{
				Id = injectionSignaResultId != new Guid() ? injectionSignaResultId.ToString() : Guid.NewGuid().ToString(),
				Signal_ID = signalId != new Guid() ? new SignalRefType() { Id = signalId.ToString() } : null,
				Peaks = peakList == null ? new List<PeakType>() : peakList.ToList(),
				Info = CreateObjectInfo()
			};

			return injSignalResult;
		}

		#endregion

		#region Instrument

		public static InstrumentType CreateInstrumentType(String name, Guid instrumentId = new Guid())
		{
			// The name is not checked. Technique starts as Undefined, and the caller is expected
			// to set the real technique.
			var instrument = new InstrumentType
			{
				Id = instrumentId != new Guid() ? instrumentId.ToString() : Guid.NewGuid().ToString(),
				Name = name,
				Info = CreateObjectInfo(),
				Technique = InstrumentTechniqueEnum.Undefined
			};
			return instrument;
		}
		#endregion

		#region Injection

		public static InjectionSeparationMediumType CreateInjectionSeparationMediumType(Guid separationMediumId, Boolean autoDetect = false, SeparationMediumPositionEnum position = SeparationMediumPositionEnum.Unknown, Int64 injectionCount = 0)
		{
			// The separation-medium Id is used even when it is an empty Guid. The injection count
			// is wrapped in a LongType, and the position defaults to Unknown.
			var injection = new InjectionSeparationMediumType()
			{
				SeparationMedium_ID = new SeparationMediumRefType() { Id = separationMediumId.ToString() },
				AutoDetect = autoDetect,
				Position = position,
				InjectionCount = new LongType() { Val = injectionCount }
			};
			return injection;
		}

		#endregion

		#region InstrumentModule

		/// <summary>
		/// Sets only the five identifying strings and leaves DriverVersion, ConnectionInfo and
		/// AdditionalInformation unset. The eight-argument overload fills those as well.
		/// </summary>
		public static InstrumentModuleType CreateInstrumentModuleType(String name, String type, String partNo, String serialNo, String firmwareRevision)
		{
			var instrumentModuleType = new InstrumentModuleType()
			{
				Name = name,
				Type = type,
				PartNo = partNo,
				SerialNo = serialNo,
				FirmwareRevision = firmwareRevision
			};
			return instrumentModuleType;
		}

		public static InstrumentModuleType CreateInstrumentModuleType(String name, String type, String partNo, String serialNo, String firmwareRevision, String driverVersion, String connectionInfo, String additionalInformation)
		{
			var instrumentModuleType = new InstrumentModuleType()
			{
				Name = name,
				Type = type,
				PartNo = partNo,
				SerialNo = serialNo,
				FirmwareRevision = firmwareRevision,
				DriverVersion = driverVersion,
				ConnectionInfo = connectionInfo,
				AdditionalInformation = additionalInformation
			};
			return instrumentModuleType;
		}

		#endregion

		#region SampleSetup/Result/etc.

		public static StandardCompoundAmountType CreateStandardCompoundAmountType(Double amount)
		{
			// Leaves Identifier unset. The overloads that take a name or a number add one through
			// the private helper at the end of this class.
			StandardCompoundAmountType sca = new StandardCompoundAmountType()
			{
				Amount = new DoubleUnitType()
				{
					Val = amount
				}
			};
			return sca;
		}

		#endregion

		#region Method

		public static MethodType CreateMethodType(String name, String description, String dataFileReferencePath = null, String binaryDataItemName=null, ObjectInfoType objectInfo = null)
		{
			// Every call draws a new random Id. Info is not defaulted through CreateObjectInfo,
			// unlike most creators here, so it stays null unless objectInfo is passed.
			MethodType methodType = new MethodType()
			{
				Id = Guid.NewGuid().ToString(),
				Name = name,
				Description = description,
				Info = objectInfo
			};

			// Binary data is added only for a non-null path, so an empty string still creates a
			// file-reference item. Example: path "m.dat" with no item name gives one item named
			// "m.dat" that points to "m.dat".
			if (dataFileReferencePath != null)
			{
                methodType.BinaryData = new BinaryDataType()
                {
                    DataItems = new List<BinaryDataItemType>() { 
                        new BinaryDataItemType() { 
                            Name = binaryDataItemName ?? dataFileReferencePath,
                            Data = new BinaryDataStorageType()
                            {
                                Item = new DataFileRefType { Path = dataFileReferencePath }
                            }
                        }
                    }
                };
			}

			return methodType;
		}

		public static ObjectInfoType CreateObjectInfo()
		{
			// Both Specified flags are set so that XmlSerializer writes the two dates.
			// DateTime.Now is read twice, so the two values can differ by a few ticks.
			var info = new ObjectInfoType()
			{
				CreatedDate = DateTime.Now,
				CreatedDateSpecified = true,
				LastModifiedDate = DateTime.Now,
				LastModifiedDateSpecified = true
			};
			return info;
		}

		public static T CreateParamType<T>(Guid methodId = new Guid()) where T : new()
		{
			// Only these eight parameter types are built. Any other T returns default(T), which is
			// null for a class, without an exception.
			if ((typeof(T) != typeof(InjectionAcquisitionParamType)) &&
				(typeof(T) != typeof(InjectionDataAnalysisParamType)) &&
				(typeof(T) != typeof(SampleAcquisitionParamType)) &&
				(typeof(T) != typeof(SampleDataAnalysisParamType)) &&
				(typeof(T) != typeof(SampleIdentParamType)) &&
				(typeof(T) != typeof(SampleContextAcquisitionParamType)) &&
				(typeof(T) != typeof(SampleContextDataAnalysisParamType)) &&
				(typeof(T) != typeof(SampleContextIdentParamType)))
			{
				return default(T);
			}

			var paramInstance = new T();

			// Uses reflection so that one code path covers every type that has a Method_ID
			// property. An empty methodId stores null instead of a reference.
			var methodIdPropInfo = paramInstance.GetType().GetProperty("Method_ID");
			if (methodIdPropInfo != null)
			{
				methodIdPropInfo.SetValue(paramInstance, methodId != new Guid() ? new MethodRefType() { Id = methodId.ToString() } : null, null);
			}

			// Only parameter types that implement ISampleDataAnalysisParamType get a default
			// sample type, marked as specified so that it is serialized.
			var dataAnalysisParam = paramInstance as ISampleDataAnalysisParamType;
			if (dataAnalysisParam != null)
			{
				dataAnalysisParam.Type = SampleTypeEnum.Sample;
				dataAnalysisParam.TypeSpecified = true;
			}

			return paramInstance;
		}

		#endregion

		#region PeakRef

		public static PeakRefType CreatePeakRefType(Guid peakId = new Guid(), Guid calibCurveId = new Guid())
		{
			// The peak role defaults to Main and is flagged as specified. The calibration-curve
			// link stays null when no curve Id is given.
			var peakRef = new PeakRefType()
			{
				Id = peakId != new Guid() ? peakId.ToString() : Guid.NewGuid().ToString(),
				CalibPeakRole = CalibPeakRoleEnum.Main,
				CalibPeakRoleSpecified = true,
				CalibrationCurve_ID = calibCurveId != new Guid() ? new CalibrationCurveRefType() { Id = calibCurveId.ToString() } : null
			};
			return peakRef;
		}

		#endregion

		#region Peak

		public static PeakType CreatePeakType(Guid peakId = new Guid(), Double retentionTime = 0.0)
		{
			// A fresh Id is used when none is given, and the retention time is wrapped in a
			// TimePeriodType, 0.0 by default.
			var peak = new PeakType()
			{
				Id = peakId != new Guid() ? peakId.ToString() : Guid.NewGuid().ToString(),
				RetentionTime = new TimePeriodType() { Val = retentionTime }
			};
			return peak;
		}

		#endregion

		#region SampleContextIdentParam

		public static SampleContextIdentParamType CreateSampleContextIdentParamType(String name, SampleContextTypeEnum sampleContextType)
		{
			// Both values are stored as given. The content type sits in a nested
			// SampleContextInfoType rather than on the parameter object itself.
			var sampleContextIdentParam = new SampleContextIdentParamType()
			{
				Name = name,
				ContextInfo = new SampleContextInfoType()
				{
					ContentType = sampleContextType
				}
			};
			return sampleContextIdentParam;
		}

		#endregion

		#region SampleIdentParam

		public static SampleIdentParamType CreateSampleIdentParamType(String name, String description)
		{
			// Both strings are stored unchanged, even when null.
			var sampleIdentParam = new SampleIdentParamType()
			{
				Name = name,
				Description = description
			};
			return sampleIdentParam;
		}

		#endregion

		#region SampleMeasDataContext

		public static SampleMeasDataContextType CreateSampleMeasDataContextType(Guid sampleContextMeasDataId, Guid sampleContextSetupId=new Guid(), IEnumerable<Guid> sampleMeasDataIds = null, SampleContextIdentParamType sampleContextIdentParam = null, SampleContextAcquisitionParamType sampleContextAcquisitionParam = null)
		{
			// Unlike CreateSampleMeasDataType, no Info is set here. The default ident parameter
			// uses the Undefined context type, while CreateSampleSetupContextType defaults to
			// SingleSample.
			var sampleMeasData = new SampleMeasDataContextType()
			{
				Id = sampleContextMeasDataId.ToString(),
				SampleSetupContext_ID = sampleContextSetupId != new Guid() ? new SampleSetupContextRefType() { Id = sampleContextSetupId.ToString() } : null,
				IdentParam = sampleContextIdentParam ?? CreateSampleContextIdentParamType("MySampleContext", SampleContextTypeEnum.Undefined),
				AcqParam = sampleContextAcquisitionParam ?? new SampleContextAcquisitionParamType()
			};
			// A null sequence leaves SampleMeasData_IDs unset, and an empty sequence gives an
			// empty list. Example: two Guids give two references in the same order.
			if (sampleMeasDataIds != null)
			{
				sampleMeasData.SampleMeasData_IDs = new List<SampleMeasDataRefType>();
				foreach (var sampleMeasDataId in sampleMeasDataIds)
				{
					sampleMeasData.SampleMeasData_IDs.Add(new SampleMeasDataRefType()
					{
						Id = sampleMeasDataId.ToString()
					});
				}
			}
			return sampleMeasData;
		}

		#endregion

		#region SampleMeasData

		public static SampleMeasDataType CreateSampleMeasDataType(Guid sampleMeasDataId, Guid sampleSetupId=new Guid(), IEnumerable<Guid> injectionMeasDataIds = null, SampleIdentParamType sampleIdentParam = null, SampleAcquisitionParamType sampleAcquisitionParam = null)
		{
			// The measurement Id is used as given, and the setup link is null when no setup Id is
			// passed. The default ident parameter is named "MySample".
			var sampleMeasData = new SampleMeasDataType()
			{
				Id = sampleMeasDataId.ToString(),
				SampleSetup_ID = sampleSetupId != new Guid() ? new SampleSetupRefType() { Id = sampleSetupId.ToString() } : null,
				Info = CreateObjectInfo(),
				IdentParam = sampleIdentParam ?? CreateSampleIdentParamType("MySample", "Description of MySample"),
				AcqParam = sampleAcquisitionParam ?? new SampleAcquisitionParamType()
			};
			// Builds injection references the same way as the sample-context version: a null
			// sequence leaves the list unset, and an empty one gives an empty list.
			if (injectionMeasDataIds != null)
			{
				sampleMeasData.InjectionMeasData_IDs = new List<InjectionMeasDataRefType>();
				foreach (var injectionMeasDataId in injectionMeasDataIds)
				{
					sampleMeasData.InjectionMeasData_IDs.Add(new InjectionMeasDataRefType()
					{
						Id = injectionMeasDataId.ToString()
					});
				}
			}
			return sampleMeasData;
		}

		#endregion

		#region SampleSetupContext

		public static SampleSetupContextType CreateSampleSetupContextType(Guid sampleContextSetupId, IEnumerable<Guid> sampleSetupIds = null, SampleContextIdentParamType sampleContextIdentParam = null, SampleContextAcquisitionParamType sampleContextAcquisitionParam = null, SampleContextDataAnalysisParamType sampleContextDataAnalysisParam = null)
		{
			// The context Id is used as given. Missing parameters become a SingleSample ident
			// parameter and new empty acquisition and data-analysis objects.
			var sampleSetupContext = new SampleSetupContextType()
			{
				Id = sampleContextSetupId.ToString(),
				IdentParam = sampleContextIdentParam ?? CreateSampleContextIdentParamType("MySampleContext", SampleContextTypeEnum.SingleSample),
				AcqParam = sampleContextAcquisitionParam ?? new SampleContextAcquisitionParamType(),
				DAParam = sampleContextDataAnalysisParam ?? new SampleContextDataAnalysisParamType()
			};
			// Same rule as the other reference lists: a null sequence gives no list, and each Guid
			// gives one reference in input order.
			if (sampleSetupIds != null)
			{
				sampleSetupContext.SampleSetup_IDs = new List<SampleSetupRefType>();
				foreach (var sampleSetupId in sampleSetupIds)
				{
					sampleSetupContext.SampleSetup_IDs.Add(new SampleSetupRefType()
					{
						Id = sampleSetupId.ToString()
					});
				}
			}
			return sampleSetupContext;
		}

		#endregion

		#region SampleSetup

		public static SampleSetupType CreateSampleSetupType(Guid sampleSetupId, SampleIdentParamType sampleIdentParam = null, SampleAcquisitionParamType sampleAcquisitionParam = null, SampleDataAnalysisParamType sampleDataAnalysisParam = null)
		{
			// Fills all three parameter sets and stamps Info now. Missing ident data gets the same
			// "MySample" default as CreateSampleMeasDataType.
			var sampleSetup = new SampleSetupType()
			{
				Id = sampleSetupId.ToString(),
				Info = CreateObjectInfo(),
				IdentParam = sampleIdentParam ?? CreateSampleIdentParamType("MySample", "Description of MySample"),
				AcqParam = sampleAcquisitionParam ?? new SampleAcquisitionParamType(),
				DAParam = sampleDataAnalysisParam ?? new SampleDataAnalysisParamType()
			};
			return sampleSetup;
		}

		#endregion

		#region Signal

		public static SignalType CreateSignalType(String name, String description, String type, String pathToFile, Guid signalId = new Guid(), BinaryDataItemType binaryDataItem=null)
		{
			// Without a ready item, the two-string call resolves to the (String, String) overload.
			// Example: pathToFile null and name "S1" give an item named "S1" stored as an empty
			// blob; pathToFile "d/s.ch" gives an item named "d/s.ch" with a file reference to that
			// path.
			var signal = new SignalType()
			{
				Id = signalId != new Guid() ? signalId.ToString() : Guid.NewGuid().ToString(),
				Name = name,
				Description = description,
				Type = type,
				BinaryData = new BinaryDataType()
				{
					DataItems = new List<BinaryDataItemType>() { binaryDataItem ?? CreateBinaryDataItem(pathToFile ?? name, pathToFile) }
				} 
			};
			return signal;
		}

		public static SignalType CreateSignalType(String detectorName, String detectorInstance, String channelName, 
			String description, String type, String pathToFile, Func<String, String, String, String> generateSignalNameFunction, 
			Guid signalId = new Guid(), BinaryDataItemType binaryDataItem = null)
		{
			// Only the callback is checked, and it is checked before any object is built. All
			// other arguments may be null.
			if (generateSignalNameFunction == null)
			{
				throw new ArgumentNullException("generateSignalNameFunction");
			}

			// The callback alone decides the signal name, and that name also becomes the item base
			// name when pathToFile is null.
			String name = generateSignalNameFunction(detectorName, detectorInstance, channelName);

			var signal = new SignalType()
			{
				Id = signalId != new Guid() ? signalId.ToString() : Guid.NewGuid().ToString(),
				Name = name,
				DetectorName = detectorName,
				DetectorInstance = detectorInstance,
				ChannelName = channelName,
				Description = description,
				Type = type,
				BinaryData = new BinaryDataType()
				{
					DataItems = new List<BinaryDataItemType>() { binaryDataItem ?? CreateBinaryDataItem(pathToFile ?? name, pathToFile) }
				}
			};
			return signal;
		}

		#endregion

		#region StandardCompoundAmount

		public static StandardCompoundAmountType CreateStandardCompoundAmountType(Double amount, String compoundName)
		{
			// The identifier's Item holds the compound name as a plain string.
			return CreateStandardCompoundAmountType(amount, new StandardCompoundIdentifierType()
			{
				Item = compoundName
			});
		}

		public static StandardCompoundAmountType CreateStandardCompoundAmountType(Double amount, Int32 number)
		{
			// The identifier's Item holds the number wrapped in an IntegerType, the alternative to
			// the name form of the same slot.
			return CreateStandardCompoundAmountType(amount, new StandardCompoundIdentifierType()
			{
				Item = new IntegerType()
				{
					Val = number
				}
			});
		}

		private static StandardCompoundAmountType CreateStandardCompoundAmountType(Double amount, StandardCompoundIdentifierType identifier)
		{
			// Shared by both public overloads, which differ only in what the identifier's Item
			// holds.
			StandardCompoundAmountType sca = new StandardCompoundAmountType()
			{
				Amount = new DoubleUnitType()
				{
					Val = amount
				},
				Identifier = identifier
			};
			return sca;
		}
		#endregion
	}
}
