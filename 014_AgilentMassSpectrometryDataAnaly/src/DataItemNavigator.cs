using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	#region Using Statements
    using DataAnalysis;
	using Quantitative;
	using System;
	using System.Globalization;
	using System.Text;
	using System.Diagnostics;
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
	using System.Security;
	using System.Collections.Generic;
	#endregion

	/// <summary>
	/// <para>Class that manages navigation through the samples, compounds and qualifiers of a quantitation batch.</para>
	/// </summary>
	public class DataItemNavigator : System.IDisposable
	{
		/// <summary>
		/// Trace categories, passed as the second argument of Trace.WriteLine so log output can be
		/// filtered by level. Only the info category is written by the code in this class.
		/// </summary>
		private const string CatBase = "DataItemNavigator";
		private const string CatError = "[ERROR] DataItemNavigator";
		private const string CatInfo = "[INFO] DataItemNavigator";
		private const string CatVerbose = "[VERBOSE] DataItemNavigator";

		#region Fields

		/// <summary>
		/// Shared command context. It supplies the batch data set, the compliance services and the
		/// lock object used by the Move methods.
		/// </summary>
		private AppCommandContext context;
		/// <summary>
		/// Current position as batch, sample, compound and qualifier ids. Each Move method replaces
		/// the whole id object instead of editing it, so readers never see a half-updated position.
		/// </summary>
		private TargetQualifierRowId qualifierRowId;
		/// <summary>
		/// Sample path as the batch stores it, before translation to a local path. It is set only
		/// by MoveSample with a sample id other than -1, and MoveCompound never changes it.
		/// </summary>
		private string sampleDataPath;
		/// <summary>
		/// Opened on demand by the DataAccess property and kept while the translated sample path
		/// stays the same. It is closed by Dispose.
		/// </summary>
		private IMSDataAccess dataAccess;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataItemNavigator"/> class.</para>
		/// </summary>
		/// <param name="commandContext">Reference to the <see cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.AppCommandContext"/> instance created by the ApplicationCommand.</param>
		public DataItemNavigator(AppCommandContext commandContext)
		{
			// Precondition: commandContext must not be null, because nearly every member
			// dereferences it.
			this.context = commandContext;
			// -1 in every slot means no batch, sample, compound or qualifier has been moved to
			// yet.
			qualifierRowId = new TargetQualifierRowId(-1, -1, -1, -1);
		}

		/// <summary>
		/// <para>Finalizes an instance of the DataItemNavigator class.</para>
		/// </summary>
		~DataItemNavigator()
		{
			// The finalizer passes false, so the data access and the context are not touched. They
			// may already have been finalized.
			this.Dispose(false);
		}
		#endregion

		#region Interface Methods/Operations

		/// <summary>
		/// <para>Releases unmanaged and - optionally - managed resources</para>
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// Managed cleanup has already run, so the finalizer has nothing left to do.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// <para>Releases unmanaged and - optionally - managed resources</para>
		/// </summary>
		/// <param name="disposing">true to release managed, as well as unmanaged, resources; false to release only unmanaged resources.</param>
		private void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases anything. The finalizer path does nothing in this
			// class.
			if (disposing)
			{
				if (dataAccess != null)
				{
					// The sample data is closed before the reference is dropped. Because context
					// becomes null below, any later use of the navigator fails instead of
					// reopening the data.
					dataAccess.CloseSampleData();
					dataAccess = null;
				}

				context = null;
				// With the id cleared, the id properties throw NullReferenceException after
				// disposal.
				qualifierRowId = null;
			}
		}
		#endregion

		#region Interface Properties

		/// <summary>
		/// <para>Gets the batch id of the current qualifier, compound or sample.</para>
		/// </summary>
		public short BatchId
		{
			get { return qualifierRowId.BatchId; }
		}

		/// <summary>
		/// <para>Gets the sample id of the current qualifier, compound or sample.</para>
		/// </summary>
		public short SampleId
		{
			get { return qualifierRowId.SampleId; }
		}

		/// <summary>
		/// <para>Gets the compound id of the current qualifier or compound, -1 if no compound or qualifier has been moved to.</para>
		/// </summary>
		public short CompoundId
		{
			get { return qualifierRowId.CompoundId; }
		}

		/// <summary>
		/// <para>Gets the qualifier id of the current qualifier, -1 if no qualifier has been moved to.</para>
		/// </summary>
		public short QualifierId
		{
			get { return qualifierRowId.QualifierId; }
		}

		/// <summary>
		/// <para>Gets a value indicating whether the current compound has an internal standard.</para>
		/// </summary>
		public bool HasIstd
		{
			get
			{
				// istd must have been defined for this compound and it must be different from <c>CompoundId</c>.
				QuantitationDataSet.TargetCompoundRow current = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
				if (current == null) return false;

				// A compound that names itself as its own ISTD is treated as having no ISTD.
				if ((current.IsISTDCompoundIDNull()) || (current.ISTDCompoundID == current.CompoundID)) return false;

				QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, current.ISTDCompoundID);
				// The ISTD id must also resolve to a compound row in the same batch and sample.
				return (istd != null);
			}
		}

		/// <summary>
		/// <para>Gets the full path and filename of the current sample.</para>
		/// <remarks>
		/// <para>
		/// A null will be returned if <c>MoveSample</c> had not been called within the current command.
		/// In addition, a call to <c>MoveCompound</c> <b>will not</b> update this property.
		/// </para>
		/// </remarks>
		/// </summary>
		public string SampleDataPath
		{
			get { return sampleDataPath; }
		}

		/// <summary>
		/// <para>Gets a value indicating whether the sample data being used is indexed data.</para>
		/// </summary>
		public bool IsIndexedData
		{
			// This reads the field, not the DataAccess property, so it never opens the data. The
			// data must already be open from an earlier call.
			get { return this.dataAccess.IsIndexedData; }
		}

		/// <summary>
		/// Opens or reopens the sample data when needed: when nothing is open, when the previous
		/// handle is closed, or when the current sample's local path differs from the open one.
		/// This is how a MoveSample to another sample takes effect on the next data read.
		/// </summary>
		private IMSDataAccess DataAccess
		{
			get
			{
				ICompliance compliance = context.Compliance;
				// The stored path is translated on every read. The comparison uses this translated
				// form, which is the same form passed to OpenSampleData.
				String localPath = compliance.DataStorage.TranslateToLocalPath(sampleDataPath);

				if ((this.dataAccess == null) || (!this.dataAccess.IsOpen) || (this.dataAccess.SampleDataPath != localPath))
				{
					// Attempt to open the data access
					try
					{
#pragma warning disable CS0618
						Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Opening DataAccess with sample data path = " + sampleDataPath, CatInfo);
						// Opening runs under compliance impersonation. The scope ends before
						// background subtraction.
						using (compliance.Impersonate())
						{
							bool needScanIndex;

							// Open the data access.
							dataAccess = MSDataAccess.OpenSampleData(context.BatchDataSet, this.context.Compliance.DataStorage.StreamProvider.OpenSampleStreamProvider(localPath), BatchId, SampleId, localPath, out needScanIndex);
						}
						#region Dynamic Background Subtraction
						// When the batch enables it, background subtraction runs once per open,
						// right after opening. A reopen repeats it on the new handle.
						if (context.BatchDataSet.BatchFiles[BatchId].BatchAttributes.DynamicBackgroundSubtraction)
						{
							dataAccess.DynamicBackgroundSubtract();
						}
						#endregion
					}
					catch (Exception ex)
					{
						// Any failure while opening or subtracting is rethrown as a command error.
						// The message names the untranslated path, and the original error becomes
						// the inner exception.
						throw new ApplicationCommandException(
string.Format(CultureInfo.CurrentUICulture,
						ExceptionMessages.OpenDataAccessFailed,
							sampleDataPath),
							ex
							);
#pragma warning restore CS0618
					}
				}
				return dataAccess;
			}
		}


		/// <summary>
		/// <para>Gets the <see cref="IBDAFileInformation"/> for the current sample.</para>
		/// </summary>
		public IBDAFileInformation FileInformation
		{
			// This goes through the DataAccess property, so reading it may open the sample data
			// and may throw ApplicationCommandException.
			get { return DataAccess.FileInformation; }
		}

		private object LockObject
		{
			// All navigators built on the same context share this lock.
			get { return context.LockObject; }
		}

		#endregion



		/// <summary>
		/// <para>Moves to the sample.</para>
		/// </summary>
		/// <param name="batchId">Batch ID of the sample to move to.</param>
		/// <param name="sampleId">Sample ID of the sample to move to.</param>
		public void MoveSample(short batchId, short sampleId)
		{
			if (ApplicationModuleTraceSwitches.TraceInfo)
			{
				StringBuilder message = new StringBuilder(128);
				message.Append("Enter MoveSample with batchId, sampleId = ");
				message.Append(batchId);
				message.Append(", ");
				message.Append(sampleId);
				Trace.WriteLine(message.ToString(), CatInfo);
			}

			// The sample lookup, the path update and the id swap run under the context lock that
			// the other Move methods also use.
			lock (this.LockObject)
			{
				TargetQualifierRowId id = new TargetQualifierRowId(batchId, -1, -1, -1);

				// Update the state of the navigator: retrieve the datafile name from the sample table using the given batch and sample id's.
				if (-1 != sampleId)
				{
					// This is reached only for a real sample id. With -1, the earlier
					// sampleDataPath is kept and only the id is reset below.
					QuantitationDataSet.BatchRow sample = context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
					if (sample == null)
					{
						// An unknown sample throws before any state changes, so the navigator
						// keeps its previous position and path.
						throw new ApplicationCommandException(ExceptionMessages.SampleNotFound
						);
					}

					// This throws when the row has no data file name. The position then also stays
					// unchanged.
					this.sampleDataPath = DataItemNavigator.GetFullSampleDataPath(context.Compliance.DataStorage, this.context.BatchDataSet, sample);
				}

				// Update the navigator state
				id = new TargetQualifierRowId(batchId, sampleId, -1, -1);
				// Every sample move resets compound and qualifier to -1.
				this.qualifierRowId = id;
			}
		}

		/// <summary>
		/// <para>Moves to the target compound in the current sample.</para>
		/// </summary>
		/// <param name="compoundId">Compound ID to move to.</param>
		public void MoveCompound(short compoundId)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter MoveCompound with compoundId = " + compoundId.ToString(), CatInfo);


			lock (this.LockObject)
			{
				// The compound is looked up inside the current batch and sample, so MoveSample
				// must come first. After construction both ids are -1.
				short batchId = this.BatchId;
				short sampleId = this.SampleId;

				// Verify the parameter
				QuantitationDataSet.TargetCompoundRow compoundRow =
					context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
				if (compoundRow == null)
				{
					// On failure the previous position is kept.
					throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
					);

				}

				// Update the state of the navigator
				TargetQualifierRowId id = new TargetQualifierRowId(batchId, sampleId, compoundId, -1);
				// Moving to a compound clears the qualifier to -1 and leaves sampleDataPath as it
				// is.
				this.qualifierRowId = id;
			}
		}

		/// <summary>
		/// <para>Moves to the target qualifier in the current sample, with the specified compound.</para>
		/// </summary>
		/// <param name="qualifierId">Qualifier ID to move to.</param>
		public void MoveQualifier(short qualifierId)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter MoveCompound with qualifierId = " + qualifierId.ToString(), CatInfo);


			lock (this.LockObject)
			{
				// The qualifier must belong to the current compound, so MoveCompound must come
				// first.
				short batchId = this.BatchId;
				short sampleId = this.SampleId;
				short compoundId = this.CompoundId;

				// Verify the parameter
				QuantitationDataSet.TargetQualifierRow qualifierRow =
					context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
				if (qualifierRow == null)
				{
					throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound
					);

				}

				// Update the state of the navigator
				TargetQualifierRowId id = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
				// The qualifier id is set only after the row has been found.
				this.qualifierRowId = id;
			}
		}

		/// <summary>
		/// <para>Gets the TIC for the current sample.</para>
		/// </summary>
		/// <returns>IChromatogram object representing the TIC.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTIC()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTIC", CatInfo);

			try
			{
				// An open failure is already an ApplicationCommandException. Here it is wrapped
				// again with DataAccessFailed, so the open error ends up nested as the inner
				// exception.
				return this.DataAccess.GetTIC();
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex);
			}
		}

		/// <summary>
		/// <para>Gets the TIC based on the MS level, scan type and RT range given.</para>
		/// </summary>
		/// <param name="msLevel">The MS level to get the TIC for.</param>
		/// <param name="scanType">The MS scan type to get the TIC for.</param>
		/// <param name="rtMax">The highest RT from which to get the TIC.</param>
		/// <param name="rtMin">The lowest RT from which to get the TIC.</param>
		/// <returns>IChromatogram object representing the TIC.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTIC(MSLevel msLevel, MSScanType scanType, Nullable<double> rtMin, Nullable<double> rtMax)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTIC by MSLevel, ScanType, RTRange", CatInfo);

			try
			{
				// Null RT bounds are passed on to the data access unchanged.
				return this.DataAccess.GetTIC(msLevel, scanType, rtMin, rtMax);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the unique signals measured in the experiment for which this data was acquired from</para>
		/// </summary>
		/// <returns>array of the acquired signals</returns>
		/// <exception cref="System.Security.SecurityException"></exception>
		public Signal[] GetAcquiredSignals()
		{
			// This call is not wrapped. Open failures still arrive as ApplicationCommandException,
			// but errors from the call itself propagate as they are.
			return this.DataAccess.GetAcquiredSignals();

		}

		/// <summary>
		/// <para>Gets the total signal chromatogram (all data)</para>
		/// </summary>
		/// <param name="rtMin">rtMin to extract the data for</param>
		/// <param name="rtMax">rtMax to extract the data for</param>
		/// <param name="signal">signal to extract the data for</param>
		/// <returns>chromatogram with the extracted data</returns>
        /// <exception cref="System.Security.SecurityException"></exception>
		public IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal)
		{
			// The impersonation scope covers both a possible reopen inside DataAccess and the
			// extraction itself.
			using (this.context.Compliance.Impersonate())
			{
				return this.DataAccess.GetTotalSignalChromatogram(rtMin, rtMax, signal);
			}
		}

		/// <summary>
		/// <para>Gets chromatogram based on the parameterSet given.</para>
		/// </summary>
		/// <param name="paramSet">The parameters used to construct the chromatogram.</param>
		/// <returns>IChromatogram object representing the extracted chromatogram.</returns>
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetChromatogram(IPSetExtractChrom paramSet)
		{
			// Unlike GetSpectrum(paramSet), this call is neither impersonated nor wrapped.
			return this.DataAccess.GetChromatogram(paramSet);
		}

		/// <summary>
		/// <para>Gets spectrum based on the parameterSet given.</para>
		/// </summary>
		/// <param name="paramSet">The parameters used to construct the spectrum.</param>
		/// <returns>ISpectrum object representing the extracted spectrum.</returns>
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet)
		{
			// The impersonation covers the extraction and any reopen it triggers. Errors are not
			// wrapped.
			using (this.context.Compliance.Impersonate())
			{
				return this.DataAccess.GetSpectrum(paramSet);
			}
		}

		/// <summary>
		/// <para>Gets spectrum based on the start and end given.</para>
		/// </summary>
		/// <param name="rtStart">Total time range start of the spectrum.</param>
		/// <param name="rtEnd">Total time range end of the spectrum.</param>
		/// <returns>Spectrum object representing a spectrum between the two RT given.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetSpectrum(double rtStart, double rtEnd)
		{
			try
			{
				// This call is not impersonated here. Only a reopen inside DataAccess
				// impersonates.
				return this.DataAccess.GetSpectrum(rtStart, rtEnd);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex);
			}
		}


		/// <summary>
		/// <para>Gets the target compound chromatogram for the current target in the current sample.</para>
		/// </summary>
		/// <returns>IChromatogram object representing the target compound of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTargetCompoundChromatogram()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundChromatogram", CatInfo);
			ICompliance compliance = context.Compliance;

			IChromatogram chrom = null;
			try
			{
				// The offset stays 0 unless the compound's ISTD is a time reference and has a
				// primary peak.
				double rtOffset = 0.0;
				QuantitationDataSet.TargetCompoundRow row = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
				if (row == null)
				{
					// The row lookup happens inside the try, so this error is wrapped again with
					// DataAccessFailed by the catch below.
					throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
					);
				}

				using (compliance.Impersonate())
				{
					// The uncorrected chromatogram is extracted first. It is the result whenever
					// no shift applies.
					chrom = this.DataAccess.GetCompoundChromatogram(this.CompoundId);
				}

				if (!row.IsISTDCompoundIDNull())
				{
					// lookup the ISTD row
					QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(row.BatchID, row.SampleID, row.ISTDCompoundID);
					// Only an ISTD flagged as a time reference shifts the window. A null flag
					// counts as false.
					if ((istd != null) && !istd.IsTimeReferenceFlagNull() && istd.TimeReferenceFlag)
					{
						QuantitationDataSet.PeakRow primaryPeak = context.BatchDataSet.FindPrimaryPeak(istd);
						if (primaryPeak != null)
						{
							// Offset = time the ISTD was found minus time it was expected.
							// Example: expected at 5.00, found at 5.20, offset +0.20. A target
							// expected at 8.00 is then extracted around 8.20.
							rtOffset = primaryPeak.RetentionTime - istd.RetentionTime;
						}
					}

					// An offset of exactly zero skips the second extraction.
					if (rtOffset != 0.0)
					{
						double rt = row.RetentionTime;
						try
						{
							// The row-based overload receives the shifted time by having it
							// written into the row for the duration of the call.
							row.RetentionTime = rt + rtOffset;
							using (compliance.Impersonate())
							{
								// This second extraction replaces the uncorrected result.
								chrom = this.DataAccess.GetCompoundChromatogram(row);
							}
						} finally {
							// Restored in finally, so a failed extraction never leaves the shifted
							// time in the batch data set.
							row.RetentionTime = rt;
						}
					}
				}

				return chrom;
			}

			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound chromatogram for the current target in the current sample between the two RT given.</para>
		/// </summary>
		/// <param name="rtStart">Total time range start of the chromatogram.</param>
		/// <param name="rtEnd">Total time range end of the chromatogram.</param>
		/// <returns>IChromatogram object representing the target compound chromatogram of the compound between the two RT specified.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTargetCompoundChromatogram(double rtStart, double rtEnd)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundChromatogram", CatInfo);

			try
			{
				// No ISTD correction is applied in this overload. The given RT range is used as it
				// is, for the current compound.
				return this.DataAccess.GetCompoundChromatogram(CompoundId, rtStart, rtEnd);

			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound chromatogram for the given target.</para>
		/// </summary>
		/// <param name="compoundRow">Compound in batchdatatset.</param>
		/// <returns>IChromatogram object representing the target compound chromatogram of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTargetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			try
			{
				// The row is used as given, with no ISTD correction and no impersonation here.
				return this.DataAccess.GetCompoundChromatogram(compoundRow);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target qualifier chromatogram for the current qualifier in the current sample.</para>
		/// </summary>
		/// <returns>IChromatogram object representing the target qualifier of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTargetQualifierChromatogram()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

			try
			{
				// The called overload already wraps its failures, so errors from here are wrapped
				// twice.
				return GetTargetQualifierChromatogram(CompoundId, QualifierId);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target qualifier chromatogram for the compoundId and specified sample.</para>
		/// </summary>
		/// <param name="compoundId">CompoundId for which to extract qualifier</param>
		/// <param name="qualifierId">QualifierId to extract</param>
		/// <returns>IChromatogram object representing the target qualifier of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetTargetQualifierChromatogram(short compoundId, short qualifierId)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

			try
			{
				// The first extraction uses the stored retention time. It is replaced below only
				// when a nonzero ISTD offset applies.
				IChromatogram chrom = this.DataAccess.GetQualifierChromatogram(compoundId, qualifierId);
				// The lookup uses the current batch and sample but the given compound id, so any
				// compound of the current sample can be used.
				QuantitationDataSet.TargetCompoundRow row = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, compoundId);
				if ((row != null) && (!row.IsISTDCompoundIDNull()))
				{
					QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(row.BatchID, row.SampleID, row.ISTDCompoundID);
					if ((istd != null) && (!istd.IsTimeReferenceFlagNull()) && istd.TimeReferenceFlag)
					{
						QuantitationDataSet.PeakRow primaryPeak = context.BatchDataSet.FindPrimaryPeak(istd);
						if (primaryPeak != null)
						{
							// Same rule as for the compound chromatogram: found ISTD time minus
							// expected ISTD time.
							double rtOffset = primaryPeak.RetentionTime - istd.RetentionTime;

							if (rtOffset != 0.0)
							{
								double rt = row.RetentionTime;
								try
								{
									// The shifted time is written into the parent compound row for
									// the extraction. It is restored in finally even if the
									// extraction throws.
									row.RetentionTime = rt + rtOffset;
									chrom = this.dataAccess.GetQualifierChromatogram(compoundId, qualifierId);
								}
								finally
								{
									row.RetentionTime = rt;
								}
							}
						}
					}
				}
				return chrom;
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the internal standard chromatogram for the current target in the current sample.</para>
		/// </summary>
		/// <returns>IChromatogram object representing the internal standard chromatogram of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public IChromatogram GetIstdCompoundChromatogram()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetIstdCompoundChromatogram", CatInfo);

			QuantitationDataSet.TargetCompoundRow compound = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
			if (compound == null)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
				);

			}

			// The ISTD is looked up in the same batch and sample as the current compound.
			QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(compound.BatchID, compound.SampleID, compound.ISTDCompoundID);
			if (istd == null)
			{
				// A missing ISTD is reported with the same message as a missing compound.
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
				);

			}

			try
			{
				// The ISTD is extracted at its stored retention time, without time-reference
				// correction.
				return this.DataAccess.GetCompoundChromatogram(istd);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound spectrum for the current target in the current sample. Should be called only after calling MoveCompound().</para>
		/// </summary>
		/// <returns>ISpectrum object representing the target compound spectrum of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetTargetCompoundSpectrum()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundSpectrum", CatInfo);

			try
			{
				// This requires a prior MoveCompound. With CompoundId still -1, the request goes
				// to the data access unchanged.
				return this.DataAccess.GetCompoundSpectrum(CompoundId,true);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound spectrum for the specified target in the current sample.</para>
		/// </summary>
		/// <param name="compoundId">CompoundId for which to extract the spectrum</param>
		/// <param name="saturationTrackingMzRanges">Additional m/z ranges used to compute the spectrum.</param>
		/// <param name="extractionMzRanges">Primary m/z ranges used to compute the spectrum.</param>
		/// <param name="startRT">Start of the RT range.</param>
		/// <param name="endRT">End of the RT range.</param>
		/// <returns>ISpectrum object representing the target compound spectrum of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetTargetCompoundSpectrum(short compoundId, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundSpectrum", CatInfo);

			bool useSpectrumExtractionOverride = false;
			// This overload always turns the spectrum extraction override off.
			return GetTargetCompoundSpectrum(compoundId, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, useSpectrumExtractionOverride);
		}

		/// <summary>
		/// Same as the overload above, except the caller chooses the spectrum extraction override.
		/// Failures are wrapped as command errors.
		/// </summary>
		public ISpectrum GetTargetCompoundSpectrum(short compoundId, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT, bool useSpectrumExtractionOverride)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundSpectrum", CatInfo);
			try
			{
				return this.DataAccess.GetCompoundSpectrum(compoundId, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, useSpectrumExtractionOverride);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound spectrum for the given target</para>
		/// </summary>
		/// <param name="compound">Target compound for which to extract the spectrum.</param>
		/// <param name="saturationTrackingMzRanges">Additional m/z ranges used to compute the spectrum.</param>
		/// <param name="extractionMzRanges">Primary m/z ranges used to compute the spectrum.</param>
		/// <param name="startRT">Start of the RT range.</param>
		/// <param name="endRT">End of the RT range.</param>
		/// <param name="useSpectrumExtractionOverride">Whether to use the spectrum extraction override.</param>
		/// <returns>ISpectrum object representing the target compound spectrum of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetTargetCompoundSpectrum(ITargetCompoundRow compound, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT, bool useSpectrumExtractionOverride)
		{
			try
			{
				return this.DataAccess.GetCompoundSpectrum(compound, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, useSpectrumExtractionOverride);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target qualifier spectrum for the specified qualifier in the current sample.</para>
		/// </summary>
		/// <param name="compoundId">CompoundId for which to extract the qualifier spectrum</param>
		/// <param name="qualifierId">QualifierId to extract the qualifier spectrum for</param>
		/// <returns>ISpectrum object representing the target qualifier spectrum of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetTargetQualifierSpectrum(short compoundId, short qualifierId)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetQualifierSpectrum", CatInfo);

			try
			{
				return this.DataAccess.GetQualifierSpectrum(compoundId, qualifierId);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the target compound spectrum and its qualifiers for the specified compound in the current sample.</para>
		/// </summary>
		/// <returns>ISpectrum[] object representing the target compound spectrum and its qualifier spectra.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum[] GetCompoundAndQualifierSpectrum(short compoundId)
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetTargetCompoundQualifierCombinedSpectrum", CatInfo);

			try
			{
				// Returns the compound spectrum together with its qualifier spectra in a single
				// array.
				return this.DataAccess.GetCompoundAndQualifierSpectrum(compoundId, true);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the internal standard spectrum for the current target in the current sample.</para>
		/// </summary>
		/// <returns>ISpectrum object representing the internal standard spectrum of the compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		/// <remarks>
		/// <para>can throw SecurityException and can allow for further checking.</para>
		/// </remarks>
		public ISpectrum GetIstdCompoundSpectrum()
		{
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "Enter GetIstdCompoundSpectrum", CatInfo);

			QuantitationDataSet.TargetCompoundRow compound = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
			if (compound == null)
			{
				// The compound lookup runs outside the try, so this error reaches the caller
				// unwrapped.
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
				);


			}

			QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(compound.BatchID, compound.SampleID, compound.ISTDCompoundID);
			if (istd == null)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
				);

			}

			try
			{
				// The ISTD spectrum is taken for the ISTD row itself, with no time-reference
				// correction.
				return this.DataAccess.GetCompoundSpectrum(istd,true);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed,
						ex
						);
			}
		}

		/// <summary>
		/// <para>Gets the parameter set for the extracted chromatogram from a target compound</para>
		/// </summary>
		/// <param name="dataset"><c>QuantitationDataSet</c> containing the target.</param>
		/// <param name="batchId">Batch ID.</param>
		/// <param name="sampleId">Sample ID.</param>
		/// <param name="compoundId">Compound ID.</param>
		/// <returns><see cref="Agilent.MassSpectrometry.DataAnalysis.IPSetExtractChrom"/> for the specified target compound.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		public static IPSetExtractChrom GetTargetCompoundChromatogramParameters(
			QuantitationDataSet dataset,
			short batchId,
			short sampleId,
			short compoundId)
		{
			// Static: it works on any data set and needs neither a navigator position nor open
			// sample data.
			QuantitationDataSet.TargetCompoundRow row = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);

			if (row == null)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound
				);
			}

			// The factory picks a builder per row, so the kind of parameter set can differ from
			// compound to compound.
			return ParamSetBuilderFactory.GetInstance(row).GetTargetCompoundChromatogramParameters(row);
		}

		/// <summary>
		/// <para>Gets the parameter set for the extracted chromatogram from a qualifier</para>
		/// </summary>
		/// <param name="dataset"><c>QuantitationDataSet</c> containing the qualifier.</param>
		/// <param name="batchId">Batch ID.</param>
		/// <param name="sampleId">Sample ID.</param>
		/// <param name="compoundId">Compound ID.</param>
		/// <param name="qualifierId">Qualifier ID.</param>
		/// <returns><see cref="Agilent.MassSpectrometry.DataAnalysis.IPSetExtractChrom"/> for the specified qualifier ion.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		public static IPSetExtractChrom GetTargetQualifierChromatogramParameters(
			QuantitationDataSet dataset,
			short batchId,
			short sampleId,
			short compoundId,
			short qualifierId)
		{
			QuantitationDataSet.TargetQualifierRow row = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);

			if (row == null)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound
				);

			}

			// The qualifier row also chooses its own builder through the factory.
			return ParamSetBuilderFactory.GetInstance(row).GetTargetQualifierChromatogramParameters(row);
		}

		/// <summary>
		/// Returns the full path to the sample's datafile. Combining the BatchFile's DataPath and the DataFileName.
		/// </summary>
		/// <param name="dataStorage">The data storage used to combine the path.</param>
		/// <param name="batchDataSet">The <see cref="BatchDataSet"/> instance containing the row for the sample.</param>
		/// <param name="sampleRow">The row for the sample.</param>
		/// <returns>String representing the full path and filename of the sample.</returns>
		/// <exception cref="MassSpectrometry.DataAnalysis.Quantitative.ApplicationCommandException" />
		/// <exception cref="System.Security.SecurityException"></exception>
		public static string GetFullSampleDataPath(Compliance.IDataStorage dataStorage, BatchDataSet batchDataSet, QuantitationDataSet.BatchRow sampleRow)
		{

			// BatchFiles is indexed by the sample row's own BatchID. The data storage does the
			// combining, so path format follows that storage.
			string fullDataPath = batchDataSet.BatchFiles[sampleRow.BatchID].DataPath;
			if (!sampleRow.IsDataFileNameNull())
			{
				fullDataPath = dataStorage.Combine(fullDataPath, sampleRow.DataFileName);
			}
			else
			{
				// A sample without a data file name is an error. The message shows the sample
				// name, or an empty string when that is null too.
				throw new ApplicationCommandException(
string.Format(
					CultureInfo.CurrentUICulture,
					ExceptionMessages.NoSamplePathInBatch,
					sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName)
					);

			}
			// Only traced when info tracing is switched on. The traced path is the untranslated
			// one.
			Trace.WriteLineIf(ApplicationModuleTraceSwitches.TraceInfo, "GetFullSampleDataPath returning " + fullDataPath, CatInfo);
			return fullDataPath;
		}

		/// <summary>
		/// Get the fixed value to use as the Y scale for the chromatogram.
		/// </summary>
		/// <param name="batchId">Batch id of the compound to get the fixed y scale for.</param>
		/// <param name="sampleId">Sample id of the compound to get the fixed y scale for.</param>
		/// <param name="compoundId">Compound id of the compound to get the fixed y scale for.</param>
		/// <returns>Fixed y scale.</returns>
		public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId)
		{
			// Delegates to the batch data set. No lock is taken and no sample data is opened.
			return context.BatchDataSet.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId);
		}

		/// <summary>
		/// Get the fixed value to use as the Y scale for the chromatogram.
		/// </summary>
		/// <param name="batchId">Batch id of the compound to get the fixed y scale for.</param>
		/// <param name="sampleId">Sample id of the compound to get the fixed y scale for.</param>
		/// <param name="compoundId">Compound id of the compound to get the fixed y scale for.</param>
		/// <param name="useLowestCalLevel">Whether the lowest calibration level is taken into account.</param>
		/// <returns>Fixed y scale.</returns>
		public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId, bool useLowestCalLevel)
		{
			// Like the overload above, except the caller decides whether the lowest calibration
			// level is taken into account.
			return context.BatchDataSet.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId, useLowestCalLevel);
		}
	}
}
