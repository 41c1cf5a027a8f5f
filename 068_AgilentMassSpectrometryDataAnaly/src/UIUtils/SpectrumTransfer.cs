/*
 * Holds a serializable snapshot of one spectrum: parallel x/y arrays, an optional list of picked
 * peaks, and acquisition metadata. The snapshot can be built from an ISpectrum, a Component, raw
 * arrays, a library entry, or another snapshot. Each constructor copies what its source offers and
 * leaves any metadata the source lacks null, so callers must treat every nullable property as
 * possibly absent. Once built, it is read through properties and index getters. GetBasePeak finds
 * the most intense point once and caches it, and Normalize rescales intensities against that point
 * and then clears the cache.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassHunter.Quantitative.UIModel;
using Agilent.MassSpectrometry.DataAnalysis.AMDIS;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  [Serializable]
  public sealed class SpectrumTransfer : ISpectrumTransfer
  {
    public SpectrumTransfer()
    {
      this.m_ionizationEnergy = null;
      this.m_origin = null;
      this.m_owner = null;
      this.m_sampleId = null;
    }
    /// <summary>
    /// Copies the spectrum's points index by index through its XY store, so the arrays get exactly
    /// spectrum.Count entries.
    /// </summary>
    public SpectrumTransfer(IStreamProvider streamProvider, ISpectrum spectrum)
    {
      this.m_title = spectrum.Title;

      IXYStore xyStore = spectrum.XYStore;
      int length = spectrum.Count;
      this.m_xvalues = new double[length];
      this.m_yvalues = new double[length];
      for (int i = 0; i < length; i++)
      {
        double x;
        double y;
        xyStore.GetPoint(i, out x, out y);
        this.m_xvalues[i] = x;
        this.m_yvalues[i] = y;
      }

      ISpecDescription description = spectrum.Description;
      if (description != null)
      {
        // Retention time is set only when there is exactly one acquisition time range, and it is
        // that range's midpoint; for example, a range of 2.0 to 2.4 gives 2.2. Zero ranges or
        // several ranges leave it null.
        if (description.AcqTimeRanges != null
          && 1 == description.AcqTimeRanges.Count)
        {
          IRange range = description.AcqTimeRanges[0];
          this.m_retentionTime = (range.Start + range.End) / 2;
        }
      }

      IMassSpecDescription massDescription = spectrum.Description as IMassSpecDescription;
      if (massDescription != null)
      {
        IMSDetails msDetails = massDescription.MSDetails;
        if (msDetails != null)
        {
          // A dynamic collision energy, or a value of 0.0, is treated as unknown and leaves the
          // field null.
          if (!msDetails.CollisionEnergyIsDynamic
            && 0.0 != msDetails.CollisionEnergy)
          {
            this.m_collisionEnergy = msDetails.CollisionEnergy;
          }
          this.m_ionPolarity = msDetails.IonPolarity;
          this.m_scanType = msDetails.MSScanType;
          // An ionization mode equal to the enum's default value is treated as not set.
          if (default(IonizationMode) != msDetails.IonizationMode)
          {
            this.m_ionizationMode = msDetails.IonizationMode;
          }

          // Only MRM, precursor-ion and product-ion scans record a selected m/z, and only when
          // there is exactly one m/z range; the midpoint is used, so a range of 300.1 to 300.3
          // gives 300.2.
          if (MSScanType.MultipleReaction == msDetails.MSScanType
            || MSScanType.PrecursorIon == msDetails.MSScanType
            || MSScanType.ProductIon == msDetails.MSScanType)
          {
            if (msDetails.MZOfInterest != null
              && 1 == msDetails.MZOfInterest.Count)
            {
              IRange range = msDetails.MZOfInterest[0];
              this.m_selectedMz = (range.Start + range.End) / 2;
            }
          }
        }
      }
      // spectrumDesc is the same object as description, only typed as IDescription.
      IDescription spectrumDesc = description;
      if (spectrumDesc != null)
      {
        IDataSource dataSource = spectrumDesc.DataSource;
        if (dataSource != null)
        {
          string dataFolder = dataSource.SourcePath;
          // Instrument and chromatography type are read only when the source path exists as a
          // local directory. An IOException is swallowed, so either field may stay null.
          try
          {
            if (!String.IsNullOrEmpty(dataFolder) && Directory.Exists(dataFolder))
            {
              this.m_instrumentType = ArcherUtil.ReadInstrumentType(streamProvider, dataFolder);
              this.m_chromatographyType = ArcherUtil.GetChromatographyType(streamProvider, dataFolder);
            }
          }
          catch (IOException) { }
        }
      }

      IPeakList peakList = spectrum.PeakList;
      if (peakList != null)
      {
        int count = peakList.Count;
        this.m_peaks = new List<PEAK>(count);
        for (int i = 0; i < count; i++)
        {
          IPeak peak = peakList[i];
          PEAK p = new PEAK();
          p.x = peak.CenterX;
          // Peak intensity is the height plus the baseline at the peak centre; for example, a
          // height of 120 over a baseline of 30 stores 150.
          p.y = peak.Height + peak.BaselineAtCenterX;
          this.m_peaks.Add(p);
        }
      }
    }

    /// <summary>
    /// Builds from a component's spectrum. Abundances is indexed with the m/z array's indices, so
    /// it must be at least as long as MZValues. If MZValues is null, both arrays stay null and
    /// Count returns 0.
    /// </summary>
    public SpectrumTransfer(IStreamProvider streamProvider, Component component, string title)
    {
      ComponentSpectrum spectrum = component.Spectrum;
      double[] mzValues = spectrum.MZValues;
      if (null != mzValues)
      {
        this.m_xvalues = new Double[mzValues.Length];
        this.m_yvalues = new Double[mzValues.Length];
        for (int i = 0; i < mzValues.Length; i++)
        {
          this.m_xvalues[i] = mzValues[i];
          this.m_yvalues[i] = spectrum.Abundances[i];
        }
      }
      this.m_title = title;
      IonPeak ionPeak = spectrum.BasePeak.IonPeak;
      this.m_retentionTime = ionPeak.RetentionTime;
      this.m_ionPolarity = ionPeak.Polarity;
      this.m_scanType = ionPeak.ScanType;
      // An m/z of interest equal to 0.0 means none, so SelectedMz stays null.
      if (0.0 != ionPeak.MzOfInterest)
      {
        this.m_selectedMz = ionPeak.MzOfInterest;
      }
      if (ionPeak.ChromRegion != null
        && ionPeak.ChromRegion.ChromData != null)
      {
        string dataFolder = ionPeak.ChromRegion.ChromData.DataAccess.DataFileName;
        try
        {
          // Folder existence is checked through the stream provider here, not the local file
          // system. As in the ISpectrum constructor, an IOException leaves the type fields null.
          if (!String.IsNullOrEmpty(dataFolder)
            && streamProvider.FolderExists(dataFolder))
          {
            this.m_instrumentType = ArcherUtil.ReadInstrumentType(streamProvider, dataFolder);
            this.m_chromatographyType = ArcherUtil.GetChromatographyType(streamProvider, dataFolder);
          }
        }
        catch (IOException) { }
      }
      if (null != spectrum.SpectrumPeaks)
      {
        this.m_peaks = new List<PEAK>();
        for (int i = 0, peaksCount = spectrum.SpectrumPeaks.Length; i < peaksCount; i++)
        {
          PEAK p = new PEAK();
          p.x = spectrum.SpectrumPeaks[i].MZ;
          p.y = spectrum.SpectrumPeaks[i].Abundance;
          this.m_peaks.Add(p);
        }
      }
      this.m_signalToNoise = ionPeak.SignalToNoise;
      this.m_isAccurateMass = component.IsAccurateMass;
    }

    /// <summary>
    /// The caller's arrays are stored by reference, not copied. Later edits by the caller show up
    /// here, and Normalize rewrites the caller's y array. The two arrays are expected to have equal
    /// length because Count uses only the x array.
    /// </summary>
    public SpectrumTransfer(Double[] xvalues, Double[] yvalues, string title)
    {
      this.m_xvalues = xvalues;
      this.m_yvalues = yvalues;
      this.m_title = title;
    }

    /// <summary>
    /// Any exception thrown during loading is written to the trace and dropped. The object then
    /// keeps whatever fields were set before the failure, possibly with null arrays.
    /// </summary>
    public SpectrumTransfer(INistLibrarySearch library, ISpectrumId specid)
    {
      try
      {
        this.Initialize(library, specid);
      }
      catch (Exception eats)
      {
        System.Diagnostics.Trace.WriteLine(eats);
      }
    }

    /// <summary>
    /// Fills the arrays through ref parameters and takes the title from the compound name. Extra
    /// metadata is copied only when the library is a MassSpecLibrary, and only from columns of the
    /// spectrum row that are not null.
    /// </summary>
    private void Initialize(INistLibrarySearch library, ISpectrumId specid)
    {
      library.GetSpectrum(specid, ref this.m_xvalues, ref this.m_yvalues);
      LibraryCompoundInfo compoundInfo = library.GetCompoundInfo(specid);
      this.m_title = compoundInfo.CompoundName;

      MassSpecLibrary msLibrary = library as MassSpecLibrary;
      if (msLibrary != null)
      {
        LibraryDataSet.SpectrumRow r = msLibrary.GetSpectrumById(specid);
        if (!r.IsAcqRetentionTimeNull())
        {
          this.m_retentionTime = r.AcqRetentionTime;
        }
        if (!r.IsCollisionEnergyNull())
        {
          this.m_collisionEnergy = r.CollisionEnergy;
        }
        if (!r.IsInstrumentTypeNull())
        {
          this.m_instrumentType = r.InstrumentType;
        }
        if (!r.IsIonPolarityNull())
        {
          try
          {
					// Enum text is parsed without regard to case. A string that does not name a
					// member throws ArgumentException, which is ignored so the property stays
					// null. The same pattern is used for ionization type, scan type and separation
					// type below.
					this.m_ionPolarity = (IonPolarity)Enum.Parse(typeof(IonPolarity), r.IonPolarity, true);
          }
          catch (ArgumentException)
          { }
        }
        if (!r.IsIonizationEnergyNull())
        {
          this.m_ionizationEnergy = r.IonizationEnergy;
        }
        if (!r.IsIonizationTypeNull())
        {
          try
          {
					this.m_ionizationMode = (IonizationMode)Enum.Parse(typeof(IonizationMode), r.IonizationType, true);
          }
          catch (ArgumentException)
          { }
        }
        if (!r.IsOriginNull())
        {
          this.m_origin = r.Origin;
        }
        if (!r.IsOwnerNull())
        {
          this.m_owner = r.Owner;
        }
        if (!r.IsSampleIDNull())
        {
          this.m_sampleId = r.SampleID;
        }
        if (!r.IsScanTypeNull())
        {
          try
          {
					this.m_scanType = (MSScanType)Enum.Parse(typeof(MSScanType), r.ScanType, true);
          }
          catch (ArgumentException)
          { }
        }
        if (!r.IsSelectedMZNull())
        {
          this.m_selectedMz = r.SelectedMZ;
        }
        if (!r.IsSeparationTypeNull())
        {
          try
          {
					this.m_chromatographyType = (ChromatographyType)Enum.Parse(typeof(ChromatographyType), r.SeparationType, true);
          }
          catch (ArgumentException)
          { }
        }
      }
    }

    /// <summary>
    /// Makes a deep copy: new x, y and peak arrays with the same values. Changes to the copy's data
    /// therefore do not affect the source. The cached base peak is copied as well, so the copy does
    /// not need to recompute it.
    /// </summary>
    public SpectrumTransfer(SpectrumTransfer transfer)
    {
      if (transfer.m_xvalues != null)
      {
        int length = transfer.m_xvalues.Length;
        this.m_xvalues = new double[length];
        Array.Copy(transfer.m_xvalues, m_xvalues, length);
      }
      if (transfer.m_yvalues != null)
      {
        int length = transfer.m_yvalues.Length;
        this.m_yvalues = new double[length];
        Array.Copy(transfer.m_yvalues, m_yvalues, length);
      }
      this.m_basePeakX = transfer.m_basePeakX;
      this.m_basePeakY = transfer.m_basePeakY;
      this.m_title = transfer.m_title;
      this.m_retentionTime = transfer.m_retentionTime;
      this.m_collisionEnergy = transfer.m_collisionEnergy;
      this.m_instrumentType = transfer.m_instrumentType;
      this.m_ionPolarity = transfer.m_ionPolarity;
      this.m_ionizationEnergy = transfer.m_ionizationEnergy;
      this.m_ionizationMode = transfer.m_ionizationMode;
      this.m_origin = transfer.m_origin;
      this.m_owner = transfer.m_owner;
      this.m_sampleId = transfer.m_sampleId;
      this.m_scanType = transfer.m_scanType;
      this.m_selectedMz = transfer.m_selectedMz;
      this.m_chromatographyType = transfer.m_chromatographyType;
      this.m_signalToNoise = transfer.m_signalToNoise;
      this.m_isAccurateMass = transfer.m_isAccurateMass;
      this.m_acquiredMassRangeMinimum = transfer.m_acquiredMassRangeMinimum;
      if (transfer.m_peaks != null)
      {
        this.m_peaks = new List<PEAK>(transfer.m_peaks.Count);
        for (int i = 0; i < transfer.m_peaks.Count; i++)
        {
          PEAK p = new PEAK();
          p.x = transfer.m_peaks[i].x;
          p.y = transfer.m_peaks[i].y;
          this.m_peaks.Add(p);
        }
      }
    }

    public SpectrumTransfer Clone()
    {
      return new SpectrumTransfer(this);
    }

    /// <summary>
    /// The explicit interface version returns the same deep copy as the public Clone.
    /// </summary>
    ISpectrumTransfer ISpectrumTransfer.Clone()
    {
      return new SpectrumTransfer(this);
    }

    /// <summary>
    /// Scales every intensity so that the base peak becomes max. For example, with a base peak of
    /// 400 and max 100, a point at 200 becomes 50. Picked peaks are divided by the same base-peak
    /// value from the point arrays, not by the largest picked peak. Without any points, there is no
    /// base peak and nothing changes.
    /// </summary>
    public void Normalize(double max)
    {
      double? x, y;
      this.GetBasePeak(out x, out y);
      if (!y.HasValue)
      {
        return;
      }
      for (int i = 0; i < this.m_yvalues.Length; i++)
      {
        this.m_yvalues[i] = this.m_yvalues[i] / y.Value * max;
      }
      if (this.m_peaks != null)
      {
        for (int i = 0, peaksCount = this.m_peaks.Count; i < peaksCount; i++)
        {
          // PEAK is a struct and the list indexer returns a copy. The value must therefore be
          // changed and then stored back into the list.
          PEAK p = this.m_peaks[i];
          p.y = this.m_peaks[i].y / y.Value * max;
          this.m_peaks[i] = p;
        }
      }
      // Clearing the cache makes the next GetBasePeak rescan the rescaled values instead of
      // returning the old intensity.
      this.m_basePeakX = this.m_basePeakY = null;
    }

    public string Title
    {
      get { return this.m_title; }
      set { this.m_title = value; }
    }

    public int Count
    {
      get
      {
        if (null == this.m_xvalues)
        {
          return 0;
        }
        return this.m_xvalues.Length;
      }
    }

    public double[] XValues
    {
      get { return this.m_xvalues; }
    }

    public double[] YValues
    {
      get { return this.m_yvalues; }
    }

    public double GetX(int index)
    {
      return this.m_xvalues[index];
    }

    public double GetY(int index)
    {
      return this.m_yvalues[index];
    }

    /// <summary>
    /// Returns the first x value. It is the minimum only when the x values are in ascending order.
    /// The same applies to GetMaxX, which returns the last value.
    /// </summary>
    public double? GetMinX()
    {
      if (null != m_xvalues && 0 != m_xvalues.Length)
      {
        return m_xvalues[0];
      }
      return null;
    }

    public double? GetMaxX()
    {
      if (null != m_xvalues && 0 != m_xvalues.Length)
      {
        return m_xvalues[m_xvalues.Length - 1];
      }
      return null;
    }

    /// <summary>
    /// Computes the base peak on first use and caches it in m_basePeakX/Y. Normalize is the only
    /// code here that clears this cache. Only a strictly greater intensity replaces the current
    /// pick, so among equal maxima the earliest point wins; for y values 5, 9, 9, 3 the base peak
    /// is at index 1. With no points, both outputs are null.
    /// </summary>
    public void GetBasePeak(out double? x, out double? y)
    {
      if (!this.m_basePeakX.HasValue
        || !this.m_basePeakY.HasValue)
      {
        for (int count = (null != this.m_xvalues) ? this.m_xvalues.Length : 0,
          i = 0; i < count; i++)
        {
          if (this.m_basePeakY.HasValue
              && !(this.m_basePeakY.Value < this.m_yvalues[i]))
          {
            continue;
          }
          this.m_basePeakX = this.m_xvalues[i];
          this.m_basePeakY = this.m_yvalues[i];
        }
      }
      x = this.m_basePeakX;
      y = this.m_basePeakY;
    }

    public double? RetentionTime
    {
      get { return this.m_retentionTime; }
      set { this.m_retentionTime = value; }
    }

    public double? CollisionEnergy
    {
      get { return this.m_collisionEnergy; }
      set { this.m_collisionEnergy = value; }
    }

    public string InstrumentType
    {
      get { return this.m_instrumentType; }
      set { this.m_instrumentType = value; }
    }

    public IonPolarity? IonPolarity
    {
      get { return this.m_ionPolarity; }
      set { this.m_ionPolarity = value; }
    }

    public double? IonizationEnergy
    {
      get { return this.m_ionizationEnergy; }
      set { this.m_ionizationEnergy = value; }
    }

    public IonizationMode? IonizationMode
    {
      get { return this.m_ionizationMode; }
      set { this.m_ionizationMode = value; }
    }

    public string Origin
    {
      get { return this.m_origin; }
      set { this.m_origin = value; }
    }

    public string Owner
    {
      get { return this.m_owner; }
      set { this.m_owner = value; }
    }

    public string SampleId
    {
      get { return this.m_sampleId; }
      set { this.m_sampleId = value; }
    }

    public MSScanType? ScanType
    {
      get { return this.m_scanType; }
      set { this.m_scanType = value; }
    }

    public double? SelectedMz
    {
      get { return this.m_selectedMz; }
      set { this.m_selectedMz = value; }
    }

    public ChromatographyType? ChromatographyType
    {
      get { return this.m_chromatographyType; }
      set { this.m_chromatographyType = value; }
    }

    public double? SignalToNoise
    {
      get { return this.m_signalToNoise; }
      set { this.m_signalToNoise = value; }
    }

    public bool IsAccurateMass
    {
      get { return this.m_isAccurateMass; }
      set { this.m_isAccurateMass = value; }
    }

    public double? AcquiredMassRangeMinimum
    {
      get { return this.m_acquiredMassRangeMinimum; }
      set { this.m_acquiredMassRangeMinimum = value; }
    }

    /// <summary>
    /// Returns 0 when no peak list was supplied, so callers can loop up to PeakCount without
    /// checking for null.
    /// </summary>
    public int PeakCount
    {
      get
      {
        if (null == this.m_peaks)
        {
          return 0;
        }
        return this.m_peaks.Count;
      }
    }

    public double GetPeakX(int index)
    {
      return this.m_peaks[index].x;
    }

    public double GetPeakY(int index)
    {
      return this.m_peaks[index].y;
    }

    /// <summary>
    /// A picked peak stores its position and intensity as a mutable value pair. It is marked
    /// serializable so it can be written out together with the containing object.
    /// </summary>
    [Serializable]
    struct PEAK
    {
      internal double x;
      internal double y;
    }

    double[] m_xvalues;
    double[] m_yvalues;
    /// <summary>
    /// These fields cache the result of GetBasePeak and stay null until it runs.
    /// </summary>
    double? m_basePeakX;
    double? m_basePeakY;
    string m_title;
    double? m_retentionTime;
    double? m_collisionEnergy;
    string m_instrumentType;
    IonPolarity? m_ionPolarity;
    double? m_ionizationEnergy;
    IonizationMode? m_ionizationMode;
    string m_origin;
    string m_owner;
    string m_sampleId;
    MSScanType? m_scanType;
    double? m_selectedMz;
    ChromatographyType? m_chromatographyType;
    bool m_isAccurateMass;
    double? m_signalToNoise;
    /// <summary>
    /// No constructor here reads this from a source. It is set only through its property or carried
    /// over by the copy constructor.
    /// </summary>
    double? m_acquiredMassRangeMinimum;
    /// <summary>
    /// Null when the source had no peak list. This is separate from the x/y arrays and can have a
    /// different count.
    /// </summary>
    List<PEAK> m_peaks;
  }
}
