using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Encapulates a single point of calibration data
  /// </summary>
  public class CalibrationPoint : IComparable<CalibrationPoint>
  {
    #region Member Variables

    private short m_levelID;
    private string m_levelName;
    private string m_calibrationType;
    private string m_calibrationStdPath;
    private DateTime? m_calibrationStdAcquisitionDateTime;
    private DateTime? m_levelLastUpdateTime;
    private double m_concentration;
    private double m_response;
    private double m_relativeConcentration;
    private double m_relativeResponse;
    private double m_averageCounter;
    private double m_levelRSD;
    private bool m_enabled;
    private bool m_relative;
    private double? m_responseFactor;

    #endregion

    #region Construction

    /// <summary>
    /// Constructs the calibration point without relative information.
    /// All properties accessed refer to the absolute calibration value.
    /// </summary>
    /// <param name="calRow">The calibration data row.</param>
    public CalibrationPoint(ICalibrationRow calRow)
    {
      // Relative values are never set here, so RelativeConcentration and RelativeResponse stay
      // zero for an absolute point.
      SetDataRow(calRow);
      m_relative = false;
    }

    /// <summary>
    /// Constructs the calibration point with relative information.
    /// </summary>
    /// <param name="calRow">The calibration data row.</param>
    /// <param name="relativeConcentraton">The relative concentration.</param>
    /// <param name="relativeResponse">The relative response.</param>
    public CalibrationPoint(ICalibrationRow calRow, double relativeConcentraton, double relativeResponse)
    {
      SetDataRow(calRow);
      m_relativeConcentration = relativeConcentraton;
      m_relativeResponse = relativeResponse;
      m_relative = true;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the concentration level ID.
    /// </summary>
    public Int16 LevelID
    {
      get { return m_levelID; }
    }

    /// <summary>
    /// Gets the calibration type
    /// </summary>
    public string CalibrationType
    {
      get { return m_calibrationType; }
    }

    /// <summary>
    /// Gets the concentration level name.
    /// </summary>
    public string LevelName
    {
      get { return m_levelName; }
    }

    /// <summary>
    /// Gets if the point is relative.
    /// </summary>
    public bool IsRelative
    {
      get { return m_relative; }
    }

    /// <summary>
    /// Gets the absolute concentration response.
    /// </summary>
    /// <remarks>
    /// If constructed using GetData, this returns the actual concentration response.
    /// If constructed with GetRelative data, this returns the concentration response.
    /// </remarks>
    public double Response
    {
      get { return m_response; }
    }

    /// <summary>
    /// Gets the relative concentration response.
    /// </summary>
    /// <remarks>
    /// If constructed using GetData, this returns zero.
    /// If constructed with GetRelative data, this returns the relative response.
    /// </remarks>
    public double RelativeResponse
    {
      get { return m_relativeResponse; }
    }

    /// <summary>
    /// Gets the absolute concentration.
    /// </summary>
    /// <remarks>
    /// If constructed using GetData, this returns the actual concentration.
    /// If constructed with GetRelative data, this returns the actual concentration.
    /// </remarks>
    public double Concentration
    {
      get { return m_concentration; }
    }

    /// <summary>
    /// Gets the relative concentration.
    /// </summary>
    /// <remarks>
    /// If constructed using GetData, this returns zero.
    /// If constructed with GetRelative data, this returns the relative concentration.
    /// </remarks>
    public double RelativeConcentration
    {
      get { return m_relativeConcentration; }
    }

    /// <summary>
    /// Gets the average counter.
    /// </summary>
    public double AverageCounter
    {
      get { return m_averageCounter; }
    }

    /// <summary>
    /// Gets whether the level is enabled.
    /// </summary>
    public bool IsEnabled
    {
      get { return m_enabled; }
    }

    /// <summary>
    /// Gets the calibration standard file associated with this level. Can be null.
    /// </summary>
    public string CalibrationStdPath
    {
      get { return m_calibrationStdPath; }
    }

    /// <summary>
    /// Gets the calibration standard file acquisition time.
    /// </summary>
    public System.Nullable<DateTime> CalibrationStdAcquistionDateTime 
    {
      get { return m_calibrationStdAcquisitionDateTime; }
    }

    /// <summary>
    /// Gets the last update time.
    /// </summary>
    public System.Nullable<DateTime> LevelLastUpdateTime
    {
      get { return m_levelLastUpdateTime; }
    }

    /// <summary>
    /// Gets the RSD for this point.
    /// </summary>
    public double RSD
    {
      get { return m_levelRSD; }
    }

    /// <summary>
    /// Gets the response factor for this point.
    /// </summary>
    public double? ResponseFactor
    {
      get { return m_responseFactor; }
    }

    #endregion

    #region CalibrationPoint Methods

    public double GetX(bool relative)
    {
      return relative ? RelativeConcentration : Concentration;
    }

    public double GetY(bool relative)
    {
      return relative ? RelativeResponse : Response;
    }

    /// <summary>
    /// The point's own mode picks the axis here, whereas the overloads taking a flag let a caller
    /// read either pair whatever the construction.
    /// </summary>
    public double GetY()
    {
      return IsRelative ? RelativeResponse : Response;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Sets the calibration point properties using the passed DataRow.
    /// </summary>
    /// <param name="calRow">The calibration data row.</param>
    private void SetDataRow(ICalibrationRow calRow)
    {
      m_levelID = calRow.LevelID;
      // A null level name becomes an empty string, but a null standard path stays null, so callers
      // must check the two differently.
      m_levelName = calRow.IsLevelNameNull() ? String.Empty : calRow.LevelName;
      m_calibrationType = calRow.CalibrationType;
      m_calibrationStdPath = calRow.IsCalibrationSTDPathNameNull() ? null : calRow.CalibrationSTDPathName;
      m_calibrationStdAcquisitionDateTime = calRow.IsCalibrationSTDAcquisitionDateTimeNull() ? (DateTime?)null : calRow.CalibrationSTDAcquisitionDateTime;
      m_levelLastUpdateTime = calRow.IsLevelLastUpdateTimeNull() ? (DateTime?)null : calRow.LevelLastUpdateTime;
      m_concentration = calRow.LevelConcentration;
      // A missing response or RSD reads as zero and cannot be told apart from a measured zero. A
      // missing response factor stays null.
      m_response = calRow.IsLevelResponseNull() ? 0d : calRow.LevelResponse;
      m_levelRSD = calRow.IsLevelRSDNull() ? 0d : calRow.LevelRSD;
      m_averageCounter = calRow.LevelAverageCounter;
      m_enabled = calRow.LevelEnable;
      m_responseFactor = calRow.IsLevelResponseFactorNull() ? (double?)null : calRow.LevelResponseFactor;
    }

    #endregion

    /// <summary>
    /// Points order by absolute concentration only, so points at equal concentration compare as
    /// equal whatever their level or response.
    /// </summary>
    int IComparable<CalibrationPoint>.CompareTo(CalibrationPoint point)
    {
      // The subtraction is compared by sign rather than cast to int, so fractional differences
      // such as 0.4 still give 1 and are not truncated to 0.
      double diff = this.Concentration - point.Concentration;

      if (diff < 0) return -1;

      else if (diff > 0) return 1;

      else return 0;
    }
  }

  public sealed class CalibrationRowId : RowIdBase
  {
    private Int16 compoundId;
    private Int16 levelId;

    public CalibrationRowId(short batch, short sample, short compound,
      short level) : base(batch, sample)
    {
      this.compoundId = compound;
      this.levelId = level;
    }

    public Int16 CompoundId
    {
      get { return this.compoundId; }
    }

    public Int16 LevelId
    {
      get { return this.levelId; }
    }

    #region Object Overrides

    public override bool Equals(object obj)
    {
      if (null == obj)
      {
        return false;
      }

      // An exact type match is required, so Equals stays symmetric even if a subtype ever appears.
      if (typeof(CalibrationRowId) != obj.GetType())
      {
        return false;
      }

      CalibrationRowId rowId = (CalibrationRowId)obj;
      return
        (this.BatchId == rowId.BatchId) &&
        (this.SampleId == rowId.SampleId) &&
        (this.CompoundId == rowId.CompoundId) &&
        (this.LevelId == rowId.levelId);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
    public override int GetHashCode()
    {
      // Each id is shifted into its own byte position, so ids above 255 or negative ones overlap
      // neighbouring fields and cause collisions. Equal ids always give equal hashes, so it stays
      // consistent with Equals.
      return (BatchId << 24) + (SampleId << 16) + (CompoundId << 8) + LevelId;
    }
    #endregion

    public override void AddRowTo(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        try
        {
          // BeginChange sets the self-changing flag so the table event handlers accept this add
          // instead of raising AddingRowNotSupported. The finally block always clears it again,
          // even if the add throws.
          dataset.BeginChange();

          QuantitationDataSet.CalibrationRow calRow = dataset.Calibration.NewCalibrationRow();
          // Key columns are set through the indexer with schema names before the row is added,
          // because the composite key must be complete when AddCalibrationRow checks constraints.
          calRow[SchemaConsts.CalibrationBatchID] = this.BatchId;
          calRow[SchemaConsts.CalibrationSampleID] = this.SampleId;
          calRow[SchemaConsts.CalibrationCompoundID] = this.compoundId;
          calRow[SchemaConsts.CalibrationLevelID] = this.levelId;
          calRow.CalibrationType = Enums.CalibrationType_Calibration;
          calRow.LevelAverageCounter = 1;
          dataset.Calibration.AddCalibrationRow(calRow);
        }
        finally
        {
          dataset.EndChange();
        }
      }
    }

    public override void RemoveRowFrom(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        try
        {
          dataset.BeginChange();
          QuantitationDataSet.CalibrationRow calRow = dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(this.BatchId,
            this.SampleId,
            this.compoundId,
            this.levelId);
          if (null == calRow)
          {
            // A missing row is an error here, while FindRow falls back to the reference sample
            // instead.
            throw new ApplicationCommandException(ExceptionMessages.CalibrationNotFound);
          }

          dataset.Calibration.RemoveCalibrationRow(calRow);
        }
        finally
        {
          dataset.EndChange();
        }
      }
    }

    public override DataRow FindRow(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        DataRow row = dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(BatchId,
            SampleId,
            compoundId,
            levelId);

        // When this sample has no calibration row of its own, the row stored under the batch's
        // calibration reference sample is used, so an edit may change a row shared by other
        // samples.
        if (row == null)
        {
          row = this.FindCalReferenceRow(dataset);
        }

        return row;
      }
    }

    /// <summary>
    /// Find a row in the Calibration table that has the same compound and level id, but also 
    /// the calibration reference sample id.
    /// </summary>
    /// <param name="dataset"></param>
    /// <returns></returns>
    private DataRow FindCalReferenceRow(DataSetBase dataset)
    {
      // The batch row must exist for this id. If it does not, reading CalibrationReferenceSampleID
      // throws a NullReferenceException. The result can still be null if the reference sample
      // lacks the level.
      QuantitationDataSet.BatchRow batchRow = dataset.Batch.FindByBatchIDSampleID(BatchId, SampleId);
      DataRow row = dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(BatchId,
          batchRow.CalibrationReferenceSampleID,
          compoundId,
          levelId);
      return row;
    }
  }
}
