/*
 * Models one integrated peak of a chromatogram: its integration geometry, its response and amount
 * figures, and the identification taken from library hits. It links the peak to its chromatogram,
 * correlate, lineup, hits and spectra. Nearly every setter ignores a change within 1e-8 (or an
 * equal reference or string) and calls OnModified only on a real change. For saving, ReIndex turns
 * the links into the integer index fields, and after loading ReReference resolves them back into
 * objects from the batch lists. The background-subtracted Spectrum is built lazily and cached; it
 * is dropped whenever the peak or background spectrum is replaced. OnDelete undoes all of these
 * links.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using MoreLinq.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using EvteRio.Windows.iGridLib;
using BrilaTro.Extensions;
using BrilaTro.Grid;
using BrilaTro.Resource;
using iGrid = EvteRio.Windows.iGridLib.iGrid;

namespace BrilaTro
{
	/// <summary>
	/// A peak inside a batch; most public properties carry attributes that pick which grid, export,
	/// TSV and report outputs they appear in.
	/// </summary>
	public class Peak : Item
	{
		/// <summary>
		/// Cached sum spectrum built by the Spectrum getter; null means it must be rebuilt on the
		/// next read.
		/// </summary>
		private Spectrum _spectrum;

		/// <summary>
		/// The index fields below hold list positions for serialization; -1 means no linked object
		/// and makes ReReference leave the link empty.
		/// </summary>
		[Export, Tsv]
		public int AcceptedHitIndex { get; set; } = -1;
		[Export, Tsv]
		public int CorrelateIndex { get; set; } = -1;
		[Export, Tsv]
		public int LineupIndex { get; set; } = -1;
		[Export, Tsv]
		public int ChromatogramIndex { get; set; } = -1;
		[Export, Tsv]
		public int PeakSpectrumIndex { get; set; } = -1;
		[Report]
		public int ReportIndex { get; set; } = -1;

		/// <summary>
		/// Set while SetRequireLineup runs, so a nested call on this same peak returns at once
		/// instead of recursing.
		/// </summary>
		private bool _inSetRequireLineup;
		private Spectrum _peakSpectrum;
		private Spectrum _backgroundSpectrum;

		private ChromatogramPoints _chromatogramPoints;
		private bool _manualReportCalculation;
		private Hit _acceptedHit;
		private Correlate _correlate;
		private Lineup _lineup;

		private double _rt;
		private double _ri;
		private double _area;
		private double _width;
		private double _height;
		private bool _deconvoluted;
		/// <summary>
		/// Default Include is replaced in the constructor by the current method's default for new
		/// peaks.
		/// </summary>
		private ReportCalculation _reportCalculation = ReportCalculation.Include;
		private ReviewStatus _reviewStatus;
		private bool _isManualHit;
		private double _startX;
		private double _endX;
		private double _startY;
		private double _endY;
		private double _startBl;
		private double _endBl;
		private string _name;
		private string _group;
		private string _additionalCompoundName;
		private string _cas;
		private string _formula;
		private double _mw;
		private int _match;
		private int _libRi;
		private int _riDelta;
		private double _riMatch;
		private int _priSpecRiMatch;
		private string _comment;
		private byte _batchMatch;
		public int ColorIndex;
		private double _response;
		private string _proposedGroup;
		private bool _compoundNameUncertain;
		private bool _reportChromatogramLabel = true;
		private int _eicResponseMass;
		/// <summary>
		/// Stored multiplier; Multiplier only returns it for deconvoluted peaks and otherwise
		/// reports 1.
		/// </summary>
		private double? _multiplier;
		private double? _multiplierMass;
		private double? _sampleLineupAmountAverage;
		private double? _sampleCompoundAmountSum;
		private string _peakNoiseRangesString;
		private double? _peakNoise;
		private string _peakNoiseRangesDisplayString;
		private string _deconvoluteNoiseRangesString;
		private string _deconvoluteNoiseRangesDisplayString;
		private double? _deconvoluteNoise;
		private int _displayOrder;

		/// <summary>
		/// Review status goes through its setter, so a NotFound default also runs
		/// ClearIdentification and OnModified. Report calculation and the label flag are written
		/// straight to fields, which skips the manual flag and the recalculation.
		/// </summary>
		public Peak()
		{
			Hits = new List<Hit>();
			ReviewStatus = AppSettings.Instance.CurrentMethod.DefaultParameters.NewPeakReviewStatus;
			_reportCalculation = AppSettings.Instance.CurrentMethod.DefaultParameters.NewPeakReportCalculation;
			_reportChromatogramLabel = AppSettings.Instance.CurrentMethod.DefaultParameters.NewPeakReportChromatogramLabel;
		}

		/// <summary>
		/// Registers the new peak in the given list right after the default initialisation.
		/// </summary>
		public Peak(IItemList list) : this()
		{
			List = list;
			List.Add(this);
		}

		/// <summary>
		/// An FID peak with no compound name borrows its identity from the main MS peak of its
		/// correlate, falling back to itself when there is none. Every other peak returns itself.
		/// An FID peak without a name needs a Correlate here.
		/// </summary>
		public Peak NamePeak
		{
			get { return ChromatogramType == ChromatogramType.Fid && string.IsNullOrEmpty(CompoundName) ? (Correlate.MainMsPeak ?? this) : this; }
		}

		public List<Hit> Hits { get; set; }

		public Hit AcceptedHit
		{
			get { return _acceptedHit; }
			set
			{
				if (ReferenceEquals(_acceptedHit, value)) return;
				_acceptedHit = value;
				OnModified();
			}
		}

		public Correlate Correlate
		{
			get { return _correlate; }
			set
			{
				if (ReferenceEquals(_correlate, value)) return;
				_correlate = value;
				OnModified();
			}
		}

		public Lineup Lineup
		{
			get { return _lineup; }
			set
			{
				if (ReferenceEquals(_lineup, value)) return;
				_lineup = value;
				OnModified();
			}
		}

		public Chromatogram Chromatogram { get; set; }

		[Tsv]
		public bool Selected { get; set; }

		#region Spectrum

		/// <summary>
		/// Only TIC peaks get a sum spectrum; other types return null. The result is cached even
		/// when it stays empty because there is no peak spectrum data. Setting PeakSpectrum or
		/// BackgroundSpectrum clears the cache. With a background, the title combines both: peak
		/// "A" and background "B" give "A (B)".
		/// </summary>
		public Spectrum Spectrum
		{
			get
			{
				if (_spectrum != null) return _spectrum;

				if (ChromatogramType != ChromatogramType.Tic) return null;

				_spectrum = new Spectrum
				{
					SpectrumType = SpectrumType.Sum,
					Peak = this
				};

				if (PeakSpectrum == null || !PeakSpectrum.HasData()) return _spectrum;

				if (BackgroundSpectrum == null || !BackgroundSpectrum.HasData())
				{
					_spectrum.SpectrumPoints = (SpectrumPoints)PeakSpectrum.SpectrumPoints.Clone();
					_spectrum.Title = PeakSpectrum.Title;
					return _spectrum;
				}

				_spectrum.SpectrumPoints = SpectrumPoints.Subtract(PeakSpectrum.SpectrumPoints, BackgroundSpectrum.SpectrumPoints);
				_spectrum.Title = PeakSpectrum.Title + " (" + BackgroundSpectrum.Title + ")";

				return _spectrum;
			}
			// The assigned value is ignored: any assignment deletes a live cached spectrum and
			// forces a rebuild. It does nothing for non-TIC peaks, or when no cached spectrum
			// exists or it is already deleted.
			set
			{
				if (ChromatogramType != ChromatogramType.Tic) return;
				if (_spectrum?.Deleted ?? true) return;

				_spectrum?.Delete();
				_spectrum = null;
				OnModified();
			}
		}

		/// <summary>
		/// For each column phase, the peak's lineup is matched against every lineup in the batch.
		/// If it has a positive retention index for that phase, matching uses that index; otherwise
		/// it uses the retention time per chromatogram type. Each lineup closer than the batch's
		/// neighbour delta gets SetRequireLineup, including this peak's own lineup (distance 0).
		/// For example, RI 1200 with delta 5 reaches lineups whose RI lies strictly between 1195
		/// and 1205. A Lineup must be set.
		/// </summary>
		public void SetRequireLineup()
		{
			if (_inSetRequireLineup) return;
			_inSetRequireLineup = true;

			try
			{
				foreach (ColumnPhaseType phase in Enum.GetValues(typeof(ColumnPhaseType)))
				{
					double ri = Lineup.RetentionIndex(phase);
					if (ri > 0)
					{
						// The lineup list is copied to an array first, so lineups may change the
						// batch list while they are being called; null entries are skipped.
						Batch.LineupList.ToArray().Where(l => l?.RetentionIndex(phase) is double lineupIndex && Math.Abs(lineupIndex - ri) < Batch.RequireNeighborLineupRiDelta).ToArray().ForEach(l => l.SetRequireLineup());
					}
					else
					{
						foreach (ChromatogramType chromatogramType in Enum.GetValues(typeof(ChromatogramType)))
						{
							double rt = Lineup.RetentionTime(phase, chromatogramType);
							if (rt <= 0) continue;

							Batch.LineupList.ToList().Where(l => l?.RetentionTime(phase, chromatogramType) is double lineupTime && Math.Abs(lineupTime - rt) < Batch.RequireNeighborLineupRtDelta).ForEach(l => l.SetRequireLineup());
						}
					}
				}
			}
			finally
			{
				// Cleared in finally, so an exception from a neighbour lineup does not leave the
				// peak permanently blocked.
				_inSetRequireLineup = false;
			}
		}

		/// <summary>
		/// Replacing the peak spectrum deletes the old one (unless it is null or already deleted)
		/// and drops the cached sum so it is rebuilt from the new data.
		/// </summary>
		public Spectrum PeakSpectrum
		{
			get { return _peakSpectrum; }
			set
			{
				if (!_peakSpectrum?.Deleted ?? false) _peakSpectrum?.Delete();
				_spectrum?.Delete();
				_spectrum = null;
				_peakSpectrum = value;
				OnModified();
			}
		}

		/// <summary>
		/// Same replacement rule as PeakSpectrum: the old background is deleted and the sum cache
		/// cleared.
		/// </summary>
		public Spectrum BackgroundSpectrum
		{
			get { return _backgroundSpectrum; }
			set
			{
				if (!_backgroundSpectrum?.Deleted ?? false) _backgroundSpectrum?.Delete();
				_spectrum?.Delete();
				_spectrum = null;
				_backgroundSpectrum = value;
				OnModified();
			}
		}

		[Tsv]
		public int BackgroundSpectrumIndex { get; set; }

		#endregion Spectrum

		#region OnDelete

		/// <summary>
		/// The order matters. Batch spectra owned by this peak (and null entries) are removed
		/// first, then hits are deleted. SetRequireLineup runs while Lineup is still set, because
		/// it reads the lineup's retention values. Next the neighbour links are spliced, and the
		/// peak is removed from its chromatogram, lineup and correlate. An emptied lineup or
		/// correlate is deleted. Chromatogram unlinking happens only inside the lineup branch.
		/// </summary>
		protected override void OnDelete()
		{
			Batch.SpectrumList.RemoveAll(s => s == null || ReferenceEquals(s.Peak, this));

			// A copy of Hits is iterated, so the list can change while each hit is deleted.
			Hits.ToList().ForEach(h => h.Delete());
			AcceptedHit?.Delete();
			AcceptedHit = null;
			AcceptedHitIndex = -1;

			if (Lineup != null)
			{
				SetRequireLineup();

				if (PreviousOnChromatogram != null) PreviousOnChromatogram.NextOnChromatogram = NextOnChromatogram;
				if (NextOnChromatogram != null) NextOnChromatogram.PreviousOnChromatogram = PreviousOnChromatogram;

				Chromatogram.Peaks.Remove(this);

				Lineup.Peaks.Remove(this);

				if (Lineup.Peaks.Count == 0)
				{
					Lineup.Delete();
				}
				else
				{
					// The lineup survives with other peaks, so its totals are recomputed and its
					// accepted peak is cleared if it was this one.
					Lineup.CalculatePeakTotals();

					if (ReferenceEquals(Lineup.AcceptedPeak, this)) Lineup.AcceptedPeak = null;
				}
			}

			if (Correlate != null)
			{
				Correlate.Peaks.Remove(this);

				if (Correlate.Peaks.Count == 0)
				{
					Correlate.Delete();
				}
			}

			Batch.PeakList.Remove(this);
		}

		#endregion OnDelete

		#region Hit

		/// <summary>
		/// The hit is created through the batch hit list so it is registered there, then gets a new
		/// library entry and a back-reference before joining Hits.
		/// </summary>
		public Hit NewHit()
		{
			Hit hit = Batch.HitList.NewHit();
			hit.NewLibEntry();
			hit.Peak = this;
			Hits.Add(hit);
			return hit;
		}

		#endregion Hit

		#region Spectrum

		/// <summary>
		/// Spectra are created in the batch list with Peak set to this peak; OnDelete later finds
		/// and removes them through that back-reference.
		/// </summary>
		private Spectrum NewSpectrum(SpectrumType type)
		{
			Spectrum spectrum = Batch.SpectrumList.NewSpectrum();
			spectrum.Peak = this;
			spectrum.SpectrumType = type;
			return spectrum;
		}

		/// <summary>
		/// The title is the spectrum type's enum name.
		/// </summary>
		public Spectrum NewSpectrum(SpectrumType type, string spectrumBase64)
		{
			Spectrum spectrum = NewSpectrum(type);
			spectrum.SpectrumBase64 = spectrumBase64;
			spectrum.Title = string.Format("{0}", type);
			return spectrum;
		}

		/// <summary>
		/// The title is derived from the data ranges the points were taken from.
		/// </summary>
		public Spectrum NewSpectrum(SpectrumType type, SpectrumPoints points, params DataRange[] ranges)
		{
			Spectrum spectrum = NewSpectrum(type);
			spectrum.SpectrumPoints = points;
			spectrum.Title = Spectrum.RangeTitle(ranges);
			return spectrum;
		}

		#endregion Spectrum

		#region Grid Column

		/// <summary>
		/// Needs Chromatogram and its Sample to be set.
		/// </summary>
		[GridColumn("Sample"), GridToolTip("Sample index"), GridReadOnly, Export]
		public int SamplePrimaryIndex { get { return Chromatogram.Sample.PrimaryIndex; } }

		/// <summary>
		/// Returns -1 when there is no lineup, while LineupSize below requires one.
		/// </summary>
		[GridColumn("Lineup"), GridToolTip("Lineup index"), GridReadOnly, Export]
		public int LineupPrimaryIndex { get { return Lineup?.PrimaryIndex ?? -1; } }

		[GridColumn("Lineups"), GridToolTip("Lineup count"), GridReadOnly, Export]
		public int LineupSize { get { return Lineup.Peaks.Count; } }

		/// <summary>
		/// The change test treats two nulls, or two values within 1e-8, as equal. Going from null
		/// to a value or back counts as a change. For example, 1.0 then 1.000000005 does nothing,
		/// while 1.0 then null calls OnModified.
		/// </summary>
		[GridColumn("Smp Avg Amt"), GridToolTip("Average amount of all peaks in the lineup, excluding the missing peaks"), GridFormat("0.0000"), GridReadOnly, ExportLineup, Tsv, Export, Report]
		public double? SampleLineupAmountAverage
		{
			get { return _sampleLineupAmountAverage; }
			set
			{
				if (!(_sampleLineupAmountAverage == null && value == null || _sampleLineupAmountAverage != null && value != null && Math.Abs((double)_sampleLineupAmountAverage - (double)value) < 0.00000001)) _sampleLineupAmountAverage = value;
				else return;

				OnModified();
			}
		}

		/// <summary>
		/// Same nullable change test as SampleLineupAmountAverage.
		/// </summary>
		[GridColumn("Cmp Sum Amt"), GridToolTip("Compound sum of average amount of all peaks in the lineup, excluding the missing peaks"), GridFormat("0.0000"), GridReadOnly, ExportLineup, Tsv, Export, Report]
		public double? SampleCompoundAmountSum
		{
			get { return _sampleCompoundAmountSum; }
			set
			{
				if (!(_sampleCompoundAmountSum == null && value == null || _sampleCompoundAmountSum != null && value != null && Math.Abs((double)_sampleCompoundAmountSum - (double)value) < 0.00000001)) _sampleCompoundAmountSum = value;
				else return;

				OnModified();
			}
		}

		[GridColumn("Hits"), GridToolTip("Hit count"), GridReadOnly, Export]
		public int HitCount { get { return Hits.Count; } }

		/// <summary>
		/// Looks up the first valid quant peak of the sample within 0.02 of Rt whose target
		/// compound exists and has a CAS equal to this peak's normalised Cas. If the parent row is
		/// missing, the null-conditional chain gives a non-true result and the row is skipped. For
		/// example, Rt 10.00 matches 9.985 but not 10.03. The scan is repeated on every read, so
		/// IsQuantFound and QuantConcentration each search again.
		/// </summary>
		public QuantitationDataSet.PeakRow QuantPeak
		{
			get
			{
				return Chromatogram.Sample.QuantPeaks.FirstOrDefault(p => p.IsValid() && Math.Abs(p.RetentionTime - Rt) < 0.02 && !p.GetTargetCompoundRowParent()?.IsCASNumberNull() == true && p.GetTargetCompoundRowParent().CASNumber == Cas);
			}
		}

		[GridColumn("QNT"), GridToolTip("Found by Quant (>QValue, >Limit of detection)"), GridReadOnly, Report, Export]
		public bool IsQuantFound
		{
			get
			{
				return QuantPeak != null;
			}
		}

		[GridColumn("QNT FC"), GridToolTip("Quant final concentration"), GridFormat("0.00;#;#"), GridReadOnly, Report, Export]
		public double QuantConcentration
		{
			get
			{
				// The null-coalescing test binds before the conditional: it returns 0 when there
				// is no quant peak or its final concentration is null.
				return QuantPeak?.IsFinalConcentrationNull() ?? true ? 0 : QuantPeak.FinalConcentration;
			}
		}

		[GridColumn("Rsp%"), GridToolTip("Response%"), GridFormat("0.0000;#;#"), GridReadOnly, ExportLineup, Export, Report]
		public double ResponsePercent { get; set; }

		[GridColumn("Correlate"), GridToolTip("Correlate index"), GridReadOnly, Export]
		public int CorrelatePrimaryIndex { get { return Correlate.PrimaryIndex; } }

		[GridColumn("Correlates"), GridToolTip("Correlate count"), GridReadOnly, Export]
		public int CorrelateSize { get { return Correlate.Peaks.Count; } }

		[GridColumn("MCorrelate"), GridToolTip("Manual correlated"), GridReadOnly, Export]
		public bool CorrelateManual { get { return Correlate.IsManual; } }

		/// <summary>
		/// Combines correlate index and chromatogram type into one sortable number. For example,
		/// correlate 7 with type value 2 gives 70002.
		/// </summary>
		[GridColumn("Rel"), GridToolTip("Correlation relation"), GridReadOnly, Export]
		public int CorrelationRelation { get { return CorrelateIndex * 10000 + (int)ChromatogramType; } }

		[GridColumn("RT"), GridToolTip("Retention time"), GridFormat("0.000;#;#"), GridReadOnly, Tsv, Export, ExportLineup, Report]
		public double Rt
		{
			get { return _rt; }
			set
			{
				// Differences below 1e-8 count as no change, so recomputed values with rounding
				// noise do not call OnModified.
				if (Math.Abs(_rt - value) < 0.00000001) return;
				_rt = value;
				OnModified();
			}
		}

		[GridColumn("RI"), GridToolTip("Retention index"), GridFormat("0;#;#"), GridReadOnly, Tsv, Export, ExportLineup, Report]
		public double Ri
		{
			get { return _ri; }
			set
			{
				if (Math.Abs(_ri - value) < 0.00000001) return;
				_ri = value;
				OnModified();
			}
		}

		[Report, Tsv]
		public double Area
		{
			get { return _area; }
			set
			{
				if (Math.Abs(_area - value) < 0.00000001) return;
				_area = value;
				OnModified();
			}
		}

		/// <summary>
		/// Area scaled by Multiplier, which is 1 unless the peak is deconvoluted. For example, area
		/// 5000 with multiplier 2.5 gives 12500 when deconvoluted and 5000 otherwise.
		/// </summary>
		[GridColumn("Area"), GridToolTip("Area"), GridFormat("0;#;#"), GridReadOnly, Export, ExportLineup, Report]
		public double MultipliedArea { get { return _area * (Multiplier ?? 1); } }

		[GridColumn("Multiplier"), GridToolTip("Deconvoluted area multiplier"), GridFormat("0.00;#;#"), Export, ExportLineup, Tsv, Report]
		public double? Multiplier
		{
			// The getter never yields null: an unset multiplier or a non-deconvoluted peak both
			// read as 1.
			get { return Deconvoluted ? _multiplier ?? 1 : 1; }
			set
			{
				if (!(_multiplier == null && value == null || _multiplier != null && value != null && Math.Abs((double)_multiplier - (double)value) < 0.00000001)) _multiplier = value;
				else return;

				OnModified();
			}
		}

		[GridColumn("Mult mass"), GridToolTip("Mass to calculate the deconvoluted area multiplier"), GridFormat("0;#;#"), Export, ExportLineup, Tsv, Report]
		public double? MultiplierMass
		{
			get { return _multiplierMass; }
			set
			{
				if (!(_multiplierMass == null && value == null || _multiplierMass != null && value != null && Math.Abs((double)_multiplierMass - (double)value) < 0.00000001)) _multiplierMass = value;
				else return;

				OnModified();
			}
		}

		[Tsv]
		public string PeakNoiseRangesString
		{
			get { return _peakNoiseRangesString; }
			set
			{
				if (string.Equals(_peakNoiseRangesString, value)) return;
				_peakNoiseRangesString = value;
				OnModified();
			}
		}

		[GridColumn("Peak noise Ranges"), GridToolTip("Peak noise ranges"), Export, Report, GridReadOnly, Tsv]
		public string PeakNoiseRangesDisplayString
		{
			get { return _peakNoiseRangesDisplayString; }
			set
			{
				if (string.Equals(_peakNoiseRangesDisplayString, value)) return;
				_peakNoiseRangesDisplayString = value;
				OnModified();
			}
		}

		[GridColumn("Peak noise"), GridToolTip("Peak noise"), GridFormat("0;#;0"), Tsv, Export, Report, GridReadOnly]
		public double? PeakNoise
		{
			// Reads as null whenever the ranges string is blank, even if a noise value is stored.
			get { return string.IsNullOrWhiteSpace(_peakNoiseRangesString) ? default : _peakNoise; }
			set
			{
				if (!(_peakNoise == null && value == null || _peakNoise != null && value != null && Math.Abs((double)_peakNoise - (double)value) < 0.00000001)) _peakNoise = value;
				else return;

				OnModified();
			}
		}

		[GridColumn("Peak SNR"), GridToolTip("Peak signal to noise"), GridFormat("0;#;0"), Export, Report, GridReadOnly]
		public double? PeakSignalToNoise
		{
			// Height divided by peak noise; for example, 12000 / 400 gives 30. It is null when
			// there is no peak noise.
			get { double n = Height; var d = PeakNoise; return d == null ? null : (double?)n / d; }
		}

		[Tsv]
		public string DeconvoluteNoiseRangesString
		{
			get { return _deconvoluteNoiseRangesString; }
			set
			{
				if (string.Equals(_deconvoluteNoiseRangesString, value)) return;
				_deconvoluteNoiseRangesString = value;
				OnModified();
			}
		}

		[GridColumn("Deco noise Ranges"), GridToolTip("Deconvolute noise ranges"), Export, Report, GridReadOnly, Tsv]
		public string DeconvoluteNoiseRangesDisplayString
		{
			get { return _deconvoluteNoiseRangesDisplayString; }
			set
			{
				if (string.Equals(_deconvoluteNoiseRangesDisplayString, value)) return;
				_deconvoluteNoiseRangesDisplayString = value;
				OnModified();
			}
		}

		[GridColumn("Deco noise"), GridToolTip("Deconvolute noise"), GridFormat("0;#;0"), Tsv, Export, Report, GridReadOnly]
		public double? DeconvoluteNoise
		{
			// Like PeakNoise, it is null when the deconvolution noise ranges string is blank.
			get { return string.IsNullOrWhiteSpace(_deconvoluteNoiseRangesString) ? default : _deconvoluteNoise; }
			set
			{
				if (!(_deconvoluteNoise == null && value == null || _deconvoluteNoise != null && value != null && Math.Abs((double)_deconvoluteNoise - (double)value) < 0.00000001)) _deconvoluteNoise = value;
				else return;

				OnModified();
			}
		}

		[GridColumn("Deco SNR"), GridToolTip("Deconvolute signal to noise: Height * DominantPercent / 100.0 / DeconvoluteNoise"), GridFormat("0;#;0"), Export, Report, GridReadOnly]
		public double? DecoSignalToNoise
		{
			// Only the dominant share of the height counts as signal. For example, height 10000 at
			// 40% dominant gives 4000, and noise 200 gives 20. It is null when there is no
			// spectrum (DominantPercent null) or no noise.
			get { double n = Height; var p = DominantPercent; double? a = n * p / 100.0; var d = DeconvoluteNoise; return a == null || d == null ? null : (double?)a / d; }
		}

		[GridColumn("Chrom noise Ranges"), GridToolTip("Chromatogram noise ranges"), Export, Report, GridReadOnly]
		public string ChromatogramNoiseRangesDisplayString { get { return Chromatogram.ChromNoiseRangesDisplayString; } }

		[GridColumn("Chrom noise"), GridToolTip("Chromatogram noise"), GridFormat("0;#;0"), Export, Report, GridReadOnly]
		public double? ChromatogramNoise { get { return Chromatogram.ChromNoise; } }

		[GridColumn("Chrom SNR"), GridToolTip("Chromatogram signal to noise"), GridFormat("0;#;0"), Export, Report, GridReadOnly]
		public double? ChromatogramSignalToNoise
		{
			// Uses the chromatogram-wide noise rather than a per-peak one.
			get { double n = Height; var d = Chromatogram.ChromNoise; return d == null ? null : (double?)n / d; }
		}

		[GridColumn("Rsp"), GridToolTip("Response"), GridFormat("0;#;#"), GridReadOnly, ExportLineup, Tsv, Export, Report]
		public double Response
		{
			get { return _response; }
			set
			{
				if (Math.Abs(_response - value) < 0.00000001) return;
				_response = value;
				OnModified();
			}
		}

		[GridColumn("Width"), GridToolTip("Width"), GridFormat("0.000;#;#"), GridReadOnly, Export, Tsv, Report]
		public double Width
		{
			get { return _width; }
			set
			{
				if (Math.Abs(_width - value) < 0.00000001) return;
				_width = value;
				OnModified();
			}
		}

		[GridColumn("Height"), GridToolTip("Height"), GridFormat("0;#;#"), GridReadOnly, Export, ExportLineup, Tsv, Report]
		public double Height
		{
			get { return _height; }
			set
			{
				if (Math.Abs(_height - value) < 0.00000001) return;
				_height = value;
				OnModified();
			}
		}

		[GridColumn("Dec"), GridToolTip("Is deconvoluted"), GridReadOnly, Export, Tsv, Report]
		public bool Deconvoluted
		{
			get { return _deconvoluted; }
			set
			{
				if (_deconvoluted == value) return;
				_deconvoluted = value;
				OnModified();
			}
		}

		[GridColumn("Report"), GridToolTip("Report calculation"), Export, Tsv, Report]
		public ReportCalculation ReportCalculation
		{
			get { return _reportCalculation; }
			set
			{
				ManualReportCalculation = true;
				_reportCalculation = value;

				if (Correlate != null && ChromatogramType == ChromatogramType.Fid && ReportCalculation > ReportCalculation.Auto)
				{
					Correlate.MsPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Auto);
				}

				CalculateReportCalculation();
			}
		}

		/// <summary>
		/// Writes the field only: no manual flag, no correlate recalculation and no OnModified.
		/// </summary>
		public void SetReportCalculation(ReportCalculation reportCalculation)
		{
			_reportCalculation = reportCalculation;
		}

		/// <summary>
		/// Acts only when the correlate holds more than one peak. A manual choice on the MS side
		/// wins and clears the FID peaks' manual flags. Otherwise a manual FID choice clears the MS
		/// flags. With no manual peak at all, MS peaks get Include and FID peaks Auto, or FID peaks
		/// get Auto if there are no MS peaks. Finally, any MS peak above Auto forces all FID peaks
		/// to Auto. Fields are written directly, so there is no recursion and no OnModified. For
		/// example, one TIC and one FID peak with no manual choice end as TIC Include and FID Auto.
		/// </summary>
		public void CalculateReportCalculation()
		{
			if (Correlate != null && Correlate.Peaks.Count > 1)
			{
				if (Correlate.MsPeaks.Any(p => p.ManualReportCalculation))
				{
					Correlate.FidPeaks.ForEach(p => p._manualReportCalculation = false);
				}
				else if (Correlate.FidPeaks.Any(p => p.ManualReportCalculation))
				{
					Correlate.MsPeaks.ForEach(p => p._manualReportCalculation = false);
				}
				else if (!Correlate.Peaks.Any(p => p.ManualReportCalculation))
				{
					if (Correlate.MsPeaks.Any())
					{
						Correlate.MsPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Include);
						Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Auto);
					}
					else
					{
						Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Auto);
					}
				}

				if (Correlate.MsPeaks.Any(p => p.ReportCalculation > ReportCalculation.Auto))
				{
					Correlate.FidPeaks.ForEach(p => p._reportCalculation = ReportCalculation.Auto);
				}
			}
		}

		[GridColumn("MReport"), GridToolTip("Manual report calculation"), Export, Report, Tsv]
		public bool ManualReportCalculation
		{
			get { return _manualReportCalculation; }
			// A change re-runs the correlate balancing before OnModified, so correlated peaks are
			// adjusted first.
			set
			{
				if (_manualReportCalculation == value) return;
				_manualReportCalculation = value;
				CalculateReportCalculation();
				OnModified();
			}
		}

		[Report]
		public bool ReportHighlight
		{
			get { return ReportCalculation == ReportCalculation.Highlight; }
		}

		[GridColumn("Review"), GridToolTip("Review status"), Export, Tsv, Report]
		public ReviewStatus ReviewStatus
		{
			get { return _reviewStatus; }
			// Switching to NotFound wipes the identification (and that of a matching correlated
			// FID peak) before OnModified.
			set
			{
				if (_reviewStatus == value) return;
				_reviewStatus = value;
				if (_reviewStatus == ReviewStatus.NotFound)
					ClearIdentification();
				OnModified();
			}
		}

		[GridColumn("EIC"), GridToolTip("Used to calculate the response base on EIC"), GridFormat("0;#;#"), GridReadOnly, ExportLineup, Export, Tsv, Report]
		public int EicResponseMass
		{
			get { return _eicResponseMass; }
			set
			{
				if (_eicResponseMass == value) return;
				_eicResponseMass = value;
				OnModified();
			}
		}

		[GridColumn("MHit"), GridToolTip("Is manual hit"), GridReadOnly, Export, Tsv, UseNamePeak]
		public bool IsManualHit
		{
			get { return _isManualHit; }
			set
			{
				if (_isManualHit == value) return;
				_isManualHit = value;
				OnModified();
			}
		}

		[GridColumn("StartX"), GridToolTip("Integration line start time"), GridFormat("0.000;#;#"), GridReadOnly, Export, Tsv, Report]
		public double StartX
		{
			get { return _startX; }
			set
			{
				if (Math.Abs(_startX - value) < 0.00000001) return;
				_startX = value;
				OnModified();
			}
		}

		[GridColumn("EndX"), GridToolTip("Integration line end time"), GridFormat("0.000;#;#"), GridReadOnly, Export, Tsv, Report]
		public double EndX
		{
			get { return _endX; }
			set
			{
				if (Math.Abs(_endX - value) < 0.00000001) return;
				_endX = value;
				OnModified();
			}
		}

		[GridColumn("StartY"), GridToolTip("Integration signal start level"), GridFormat("0;#;#"), GridReadOnly, Export, Tsv, Report]
		public double StartY
		{
			get { return _startY; }
			set
			{
				if (Math.Abs(_startY - value) < 0.00000001) return;
				_startY = value;
				OnModified();
			}
		}

		[GridColumn("EndY"), GridToolTip("Integration signal end level"), GridFormat("0;#;#"), GridReadOnly, Export, Tsv, Report]
		public double EndY
		{
			get { return _endY; }
			set
			{
				if (Math.Abs(_endY - value) < 0.00000001) return;
				_endY = value;
				OnModified();
			}
		}

		[GridColumn("StartBl"), GridToolTip("Integration line start level"), GridFormat("0;#;#"), GridReadOnly, Export, Tsv, Report]
		public double StartBl
		{
			get { return _startBl; }
			set
			{
				if (Math.Abs(_startBl - value) < 0.00000001) return;
				_startBl = value;
				OnModified();
			}
		}

		[GridColumn("EndBl"), GridToolTip("Integration line end level"), GridFormat("0;#;#"), GridReadOnly, Export, Tsv, Report]
		public double EndBl
		{
			get { return _endBl; }
			set
			{
				if (Math.Abs(_endBl - value) < 0.00000001) return;
				_endBl = value;
				OnModified();
			}
		}

		[Report]
		public double ChildrenResponse
		{
			// Sums the Response of the correlate's MS peaks whose report calculation is ordered
			// after Auto; a Correlate is required.
			get { return Correlate.MsPeaks.Where(p => p.ReportCalculation > ReportCalculation.Auto).Sum(p => p.Response); }
		}

		[GridColumn("Amt"), GridToolTip("Amount"), GridFormat("0.0000;#;#"), GridReadOnly, Export, ExportLineup, Report]
		public double? Amount { get; set; }

		[GridColumn("Amt%"), GridToolTip("Amount per sample amount, [%]"), GridFormat("0.0000;#;#"), GridReadOnly, Export, ExportLineup, Report]
		public double? AmountPercent { get; set; }

		[GridColumn("AvgAmt"), GridToolTip("Sample group average amount"), GridFormat("0.0000;#;#"), GridReadOnly, Export, ExportLineupSampleGroup, Report]
		public double? SampleGroupAverageAmount { get; set; }

		[GridColumn("AvgAmt RSD%"), GridToolTip("Sample group average amount RSD%"), GridFormat("0.0;#;#"), GridReadOnly, Export, ExportLineupSampleGroup, Report]
		public double? SampleGroupAverageAmountRsdPercent { get; set; }

		[GridColumn("L1"), GridToolTip("Amount level 1"), GridFormat("0"), Export, Report]
		public double? AmountLevel1 { get; set; }

		[GridColumn("L2"), GridToolTip("Amount level 2"), GridFormat("0"), Export, Report]
		public double? AmountLevel2 { get; set; }

		[GridColumn(">L1"), GridToolTip("Above amount limit 1"), GridFormat("@;;"), GridReadOnly, Export, Report]
		public bool AboveAmountLevel1
		{
			// The lifted comparison is false when either value is null. For example, Amount 12
			// with L1 10 gives true, and L1 null gives false.
			get { return Amount > AmountLevel1; }
		}

		[GridColumn(">L2"), GridToolTip("Above amount limit 2"), GridFormat("@;;"), GridReadOnly, Export, Report]
		public bool AboveAmountLevel2
		{
			get { return Amount > AmountLevel2; }
		}

		/// <summary>
		/// The first lineup peak from a reference sample, which may be this peak itself.
		/// </summary>
		public Peak ReferenceSamplePeak
		{
			get { return Lineup.Peaks.FirstOrDefault(p => p.Chromatogram.Sample.IsReferenceSample); }
		}

		[GridColumn("FofRef"), GridToolTip("Factor (neg = smaller, pos = larger) difference compared to reference sample peak (FID vs FID response, or TIC vs TIC response, whatever is first available for both"), GridFormat("0.0"), Export, ExportLineup, Report]
		public double ReferenceFactorDifference
		{
			get
			{
				Peak referenceSamplePeak = ReferenceSamplePeak;
				if (referenceSamplePeak == null) return double.NaN;

				double reference = referenceSamplePeak.Response;
				double current = Response;

				if (reference <= 0 || current <= 0)
				{
					if (ChromatogramType != referenceSamplePeak.ChromatogramType) return double.NaN;

					reference = referenceSamplePeak.Response;
					current = Response;
				}

				if (current >= 0 && reference >= 0)
				{
					if (current >= reference)
					{
						return current / reference;
					}

					return -reference / current;
				}

				return double.NaN;
			}
		}

		[GridColumn("%ofRef"), GridToolTip("Percent reference sample peak (FID vs FID response, or TIC vs TIC response, whatever is first available for both"), GridFormat("0.000;#;#"), Export, ExportLineup, Report]
		public double ReferencePercentDifference
		{
			// Gives the relative change in percent: 150 against a reference of 100 gives 50. The
			// zero and negative handling follows ReferenceFactorDifference.
			get
			{
				Peak referenceSamplePeak = ReferenceSamplePeak;
				if (referenceSamplePeak == null) return double.NaN;

				double reference = referenceSamplePeak.Response;
				double current = Response;

				if (reference <= 0 || current <= 0)
				{
					if (ChromatogramType != referenceSamplePeak.ChromatogramType) return double.NaN;

					reference = referenceSamplePeak.Response;
					current = Response;
				}

				if (current >= 0 && reference >= 0)
				{
					return (current - reference) / reference * 100;
				}

				return double.NaN;
			}
		}

		[GridColumn("%ofRef%"), GridToolTip("Percent reference sample peak (comparing Response%"), GridFormat("0.000;#;#"), Export, ExportLineup, Report]
		public double ReferencePercentDifferenceResponsePercent
		{
			// Unlike the two properties above, it returns 0 rather than NaN when there is no
			// reference peak. It compares Response% values, so 3 against 2 gives 50.
			get
			{
				Peak referenceSamplePeak = ReferenceSamplePeak;
				if (referenceSamplePeak == null) return 0;

				double reference = referenceSamplePeak.ResponsePercent;
				double current = ResponsePercent;

				if (current >= 0 && reference >= 0)
				{
					return (current - reference) / reference * 100;
				}

				return double.NaN;
			}
		}

		[GridColumn("Name"), GridToolTip("Untreated name from the library"), Tsv, Report, UseNamePeak]
		public string Name
		{
			get { return _name; }
			set
			{
				if (string.Equals(_name, value)) return;
				_name = value;
				OnModified();
			}
		}

		[GridColumn("Cmp"), GridToolTip("Compound name (or group if given)"), Export, Report, UseNamePeak]
		public string CompoundName
		{
			// A non-blank group overrides the library name.
			get { return !string.IsNullOrWhiteSpace(Group) ? Group : Name; }
		}

		[GridColumn("Grp"), GridToolTip("Group"), Export, Tsv, Report]
		public string Group
		{
			get { return _group; }
			set
			{
				if (string.Equals(_group, value)) return;
				_group = value;
				OnModified();
			}
		}

		[GridColumn("Prop Grp"), GridToolTip("Proposed group"), GridReadOnly, Export, Tsv, Report]
		public string ProposedGroup
		{
			get { return _proposedGroup; }
			set
			{
				if (string.Equals(_proposedGroup, value)) return;
				_proposedGroup = value;
				OnModified();
			}
		}

		[GridColumn("?"), GridToolTip("Compound name uncertain"), Export, Tsv, Report]
		public bool CompoundNameUncertain
		{
			get { return _compoundNameUncertain; }
			set
			{
				if (_compoundNameUncertain == value) return;
				_compoundNameUncertain = value;
				OnModified();
			}
		}

		[GridColumn("Add Cmp"), GridToolTip("Additional compounds"), Export, Tsv, Report]
		public string AdditionalCompoundName
		{
			get { return _additionalCompoundName; }
			set
			{
				if (string.Equals(_additionalCompoundName, value)) return;
				_additionalCompoundName = value;
				OnModified();
			}
		}

		[GridColumn("CAS"), GridToolTip("CAS number"), GridContentAlign(iGContentAlignment.MiddleRight), Export, Tsv, Report, UseNamePeak]
		public string Cas
		{
			get { return _cas; }
			set
			{
				// CAS is normalised before the change test, so inputs that normalise alike count
				// as equal. QuantPeak and EqualsCasOrName compare against this stored form.
				value = CasUtil.Normalize(value);

				if (string.Equals(_cas, value)) return;
				_cas = value;
				OnModified();
			}
		}

		/// <summary>
		/// Only TIC peaks have a Spectrum, so this is null for the other types.
		/// </summary>
		[GridColumn("Dominant"), GridToolTip("Dominant masses"), GridContentAlign(iGContentAlignment.MiddleLeft), Export, Report]
		public string DominantMasses => Spectrum?.SpectrumPoints?.Dominant;

		[GridColumn("Dom%"), GridToolTip("Dominant percent of total"), Export, Report]
		public int? DominantPercent => Spectrum?.SpectrumPoints?.DominantPercent;

		[GridColumn("Formula"), GridToolTip("Chemical Formula"), Export, Tsv, Report, UseNamePeak]
		public string Formula
		{
			get { return _formula; }
			set
			{
				if (string.Equals(_formula, value)) return;
				_formula = value;
				OnModified();
			}
		}

		[GridColumn("MW"), GridToolTip("Molecular weight"), GridFormat("0.0;#;#"), Export, Tsv, Report, UseNamePeak]
		public double Mw
		{
			get { return _mw; }
			set
			{
				if (Math.Abs(_mw - value) < 0.00000001) return;
				_mw = value;
				OnModified();
			}
		}

		[GridColumn("Match"), GridToolTip("Spectrum match"), GridFormat("0;#;#"), GridReadOnly, Export, ExportLineup, Tsv, Report, UseNamePeak]
		public int Match
		{
			get { return _match; }
			set
			{
				if (_match == value) return;
				_match = value;
				OnModified();
			}
		}

		[GridColumn("LRI"), GridToolTip("Library retention index"), GridFormat("0;#;#"), Export, Tsv, Report, UseNamePeak]
		public int LibRi
		{
			get { return _libRi; }
			set
			{
				if (_libRi == value) return;
				_libRi = value;
				OnModified();
			}
		}

		[GridColumn("DRI"), GridToolTip("Delta retention index"), GridReadOnly, Export, Tsv, Report, UseNamePeak]
		public double RiDelta
		{
			// NaN when either the library RI or the peak RI is below 1.1, that is unset. The
			// setter truncates to int, so 3.7 is stored as 3.
			get { return _libRi < 1.1 || _ri < 1.1 ? double.NaN : _riDelta; }
			set
			{
				if (_riDelta == (int)value) return;
				_riDelta = (int)value;
				OnModified();
			}
		}

		[GridColumn("ARI"), GridToolTip("Absolute delta retention index"), GridReadOnly, Export, UseNamePeak]
		public double RiDeltaAbs
		{
			get { return Math.Abs(RiDelta); }
		}

		[GridColumn("MRI"), GridToolTip("Retention index match"), GridFormat("0;#;#"), GridReadOnly, Export, Tsv, UseNamePeak]
		public double RiMatch
		{
			get { return _riMatch; }
			set
			{
				if (_riMatch == value) return;
				_riMatch = value;
				OnModified();
			}
		}

		[GridColumn("PMRI"), GridToolTip("Library priority + weighted spectrum match + weighted retention index match"), GridFormat("0;#;#"), GridReadOnly, ExportLineup, Export, Tsv, UseNamePeak]
		public int PriSpecRiMatch
		{
			get { return _priSpecRiMatch; }
			set
			{
				if (_priSpecRiMatch == value) return;
				_priSpecRiMatch = value;
				OnModified();
			}
		}

		[GridColumn("Comment"), GridToolTip("User comment"), Export, Tsv, Report]
		public string Comment
		{
			get { return _comment; }
			set
			{
				if (string.Equals(_comment, value)) return;
				_comment = value;
				OnModified();
			}
		}

		[GridColumn("Label"), GridToolTip("Report chromatogram label"), Report, Tsv]
		public bool ReportChromatogramLabel
		{
			get { return _reportChromatogramLabel; }
			set
			{
				if (_reportChromatogramLabel == value) return;
				_reportChromatogramLabel = value;
				OnModified();
			}
		}

		[Tsv]
		public string ChromatogramBase64
		{
			// Exposes points only for deconvoluted peaks. Because the setter compares against this
			// getter, assigning null to a non-deconvoluted peak is a no-op; that is why
			// ImportValues sets Deconvoluted first.
			get { return !Deconvoluted ? null : ChromatogramPoints?.Base64; }
			set
			{
				if (string.Equals(ChromatogramBase64, value)) return;
				ChromatogramPoints = BrilaTro.ChromatogramPoints.CreateChromatogramPoints(value);
				OnModified();
			}
		}

		[GridColumn("Chrom"), GridToolTip("Chromatogram type"), GridReadOnly, ExportLineup, Export, Report]
		public ChromatogramType ChromatogramType { get { return Chromatogram?.ChromatogramType ?? 0; } }

		[GridColumn("Spectrum"), GridToolTip("Spectrum time point or range, subtracted background between brackets"), GridReadOnly, Export]
		public string SpectrumTitle { get { return Spectrum?.Title; } }

		[GridColumn("Background"), GridToolTip("Background time point or range"), GridReadOnly, Export]
		public string BackgroundTitle { get { return BackgroundSpectrum?.Title; } }

		[GridColumn("Peaks"), GridToolTip("Correlated peak count"), GridReadOnly, Export]
		public int CorrelatePeakCount { get { return Correlate.Peaks.Count; } }

		[Export, Tsv]
		public string LibraryFileName { get; set; }

		/// <summary>
		/// Strips two extensions, so "mylib.a.b" becomes "mylib"; a null file name stays null.
		/// </summary>
		[GridColumn("Library"), GridToolTip("Library filename"), GridReadOnly, Export, Report, UseNamePeak]
		public string LibraryWithoutExtension { get { return Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(LibraryFileName)); } }

		[GridColumn("BMatch"), GridToolTip("Match with all other spectra in the current batch"), GridFormat("0;#;#"), GridReadOnly, Export, UseNamePeak]
		public byte BatchMatch
		{
			get { return _batchMatch; }
			set
			{
				if (_batchMatch == value) return;
				_batchMatch = value;
				OnModified();
			}
		}

		#endregion Grid Column

		#region Serialization

		/// <summary>
		/// Turns the saved indexes back into links after loading; ChromatogramIndex must be valid.
		/// If CorrelateIndex is past the correlate list, only Chromatogram is set and the peak is
		/// not added to any collection. A negative lineup index creates a new lineup. Spectra go
		/// straight to their fields so the setters do not delete anything, and the final assignment
		/// clears a stale cached sum.
		/// </summary>
		public override void ReReference()
		{
			Chromatogram = Batch.ChromatogramList[ChromatogramIndex];
			if (CorrelateIndex >= Batch.CorrelateList.Count) return;

			Chromatogram.Peaks.Add(this);

			Correlate = Batch.CorrelateList[CorrelateIndex];
			Correlate.Peaks.Add(this);

			Lineup = LineupIndex < 0 ? Batch.LineupList.NewLineup() : Batch.LineupList[LineupIndex];
			Lineup.Peaks.Add(this);

			AcceptedHit = AcceptedHitIndex < 0 ? null : Batch.HitList[AcceptedHitIndex];

			_peakSpectrum = PeakSpectrumIndex < 0 ? null : Batch.SpectrumList[PeakSpectrumIndex];
			_backgroundSpectrum = BackgroundSpectrumIndex < 0 ? null : Batch.SpectrumList[BackgroundSpectrumIndex];

			Spectrum = null;
		}

		/// <summary>
		/// Flags this peak, its spectra and its hits for saving. It resets LineupIndex to -1;
		/// ReIndex writes it again from Lineup, and ReReference treats a negative value by creating
		/// a new lineup.
		/// </summary>
		public override void SetDependentsSaveFlag()
		{
			SaveFlag = true;
			Spectrum?.SetDependentsSaveFlag();
			BackgroundSpectrum?.SetDependentsSaveFlag();
			PeakSpectrum?.SetDependentsSaveFlag();
			AcceptedHit?.SetDependentsSaveFlag();
			Hits.ForEach(h => h.SetDependentsSaveFlag());
			LineupIndex = -1;
		}

		/// <summary>
		/// Copies the current primary indexes into the index fields before saving, using -1 for
		/// missing links. Chromatogram must be set.
		/// </summary>
		public override void ReIndex()
		{
			ChromatogramIndex = Chromatogram.PrimaryIndex;
			PeakSpectrumIndex = PeakSpectrum?.PrimaryIndex ?? -1;
			BackgroundSpectrumIndex = BackgroundSpectrum?.PrimaryIndex ?? -1;
			CorrelateIndex = Correlate?.PrimaryIndex ?? -1;
			LineupIndex = Lineup?.PrimaryIndex ?? -1;
			AcceptedHitIndex = AcceptedHit?.PrimaryIndex ?? -1;
		}

		#endregion Serialization

		#region Method

		/// <summary>
		/// Uses retention time when either peak lacks an RI (below 1); otherwise the RI bounds are
		/// converted from StartX and EndX. The interval is half-open: with StartX 5.0 and EndX 5.2,
		/// a peak at Rt 5.2 is not contained.
		/// </summary>
		public bool Contains(Peak p)
		{
			if (Ri < 1 || p.Ri < 1) return StartX <= p.Rt && p.Rt < EndX;

			return Chromatogram.RiCalPoints.GetRiFromRt(StartX) <= p.Ri && p.Ri < Chromatogram.RiCalPoints.GetRiFromRt(EndX);
		}

		public bool Contains(double rt)
		{
			// Closed interval, so both StartX and EndX count as inside.
			return StartX <= rt && EndX >= rt;
		}

		public ChromatogramPoints ChromatogramPoints
		{
			get
			{
				// A deconvoluted peak returns its stored points, which may be null. Otherwise,
				// cached points with data are returned, or the trace is cut from the chromatogram
				// and cached. The slice runs from one point before the nearest start index to one
				// point after the nearest end: start index 10 and end index 20 take indices 9 to
				// 21.
				if (Deconvoluted || _chromatogramPoints?.HasData() == true) return _chromatogramPoints;

				ChromatogramPoints cp = Chromatogram.ChromatogramPoints;

				// Extract peak range
				var indexStartX = cp.NearestIndexBy(StartX);
				var indexEndX = cp.NearestIndexBy(EndX);
				var points = cp.DataPoints.Skip(indexStartX - 1).Take(indexEndX - indexStartX + 3).ToList();

				// Adjust on startX
				int startSplitNextIndex = points.FindLastIndex(p => p.X < StartX - 0.00000001);
				if (startSplitNextIndex > -1)
				{
					if (points[startSplitNextIndex + 1].X < StartX + 0.00000001)
					{
						points.RemoveRange(0, startSplitNextIndex + 1);
					}
					else
					{
						points.RemoveRange(0, startSplitNextIndex);
						double yat = points[0].Y + (points[1].Y - points[0].Y) / (points[1].X - points[0].X) * (StartX - points[0].X);
						points[0] = new DataPoint(StartX, yat);
					}
				}

				// Adjust on endX
				int endSplitNextIndex = points.FindIndex(p => p.X > EndX + 0.00000001);
				if (endSplitNextIndex > -1)
				{
					if (points[endSplitNextIndex - 1].X > EndX - 0.00000001)
					{
						points.RemoveRange(endSplitNextIndex, points.Count - endSplitNextIndex);
					}
					else
					{
						points.RemoveRange(endSplitNextIndex + 1, points.Count - endSplitNextIndex - 1);
						double yat = points[endSplitNextIndex - 1].Y + (points[endSplitNextIndex].Y - points[endSplitNextIndex - 1].Y) / (points[endSplitNextIndex].X - points[endSplitNextIndex - 1].X) * (EndX - points[endSplitNextIndex - 1].X);
						points[endSplitNextIndex] = new DataPoint(EndX, yat);
					}
				}

				// Baseline points at both ends close the area under the peak down to the
				// integration line.
				points.Insert(0, new DataPoint(StartX, StartBl));
				points.Add(new DataPoint(EndX, EndBl));
				return _chromatogramPoints = new ChromatogramPoints(points.Select(p => p.X).ToArray(), points.Select(p => p.Y).ToArray());
			}
			set
			{
				// Stored as given without validation; for non-deconvoluted peaks, the getter only
				// returns it while it has data.
				_chromatogramPoints = value;
				OnModified();
			}
		}

		public Color Color
		{
			get
			{
				// An FID peak takes the lineup colour of its correlate's main MS peak; otherwise
				// its own lineup colour is used, or black. An FID peak needs a Correlate here.
				Color? color = ChromatogramType == ChromatogramType.Fid ? Correlate.MainMsPeak?.Lineup?.Color : null;
				return color ?? Lineup?.Color ?? Color.Black;
			}
		}

		/// <summary>
		/// Neighbours along the same chromatogram; OnDelete splices these links together.
		/// </summary>
		public Peak PreviousOnChromatogram { get; set; }

		public Peak NextOnChromatogram { get; set; }

		public bool HasSpectrum => Spectrum?.HasData() ?? false;

		/// <summary>
		/// Response is reset to 0 because the new area makes it stale; SetResponse recomputes it.
		/// Deconvoluted is set before ChromatogramBase64, whose setter compares against a getter
		/// that depends on that flag.
		/// </summary>
		public void ImportValues(PeakValues values)
		{
			Area = values.Area;
			Response = 0;
			Width = values.Width;
			Height = values.Height;
			Rt = values.Rt;
			StartX = values.BeginX;
			EndX = values.EndX;
			StartY = values.BeginY;
			EndY = values.EndY;
			StartBl = values.BeginBl;
			EndBl = values.EndBl;
			Deconvoluted = values.Deconvoluted;
			ChromatogramBase64 = values.ChromatogramBase64;
		}

		/// <summary>
		/// Reading ChromatogramPoints may first extract and cache the trace. StartY and EndY are
		/// then taken from the first and last Y of those same points after the baseline change.
		/// </summary>
		public void SetBaselineToZero()
		{
			ChromatogramPoints.SetBaselineToZero();
			StartBl = 0;
			EndBl = 0;
			StartY = ChromatogramPoints.Ys.First();
			EndY = ChromatogramPoints.Ys.Last();
		}

		/// <summary>
		/// The review status is checked before any field is overwritten, because the test needs the
		/// old identity. A reviewed peak whose library, name, CAS or library RI differs from the
		/// hit falls back to the method's failed-identification status. A null hit clears every
		/// field to null or 0; Group is not touched.
		/// </summary>
		public void AcceptHit(Hit hit, bool resetReviewStatus = true)
		{
			if (resetReviewStatus && ReviewStatus != ReviewStatus.NotReviewed)
			{
				if (!string.Equals(LibraryFileName, hit?.LibraryFileName)
					|| !string.Equals(Name, hit?.Name)
					|| !string.Equals(Cas, hit?.Cas)
					|| LibRi != (hit?.LibRi ?? 0))
					ReviewStatus = AppSettings.Instance.CurrentMethod.DefaultParameters.FailedIdentificationReviewStatus;
			}

			LibraryFileName = hit?.LibraryFileName;
			Match = hit?.Match ?? 0;
			Name = hit?.Name;
			Cas = hit?.Cas;
			Formula = hit?.Formula;
			Mw = hit?.Mw ?? 0;
			LibRi = hit?.LibRi ?? 0;
			AmountLevel1 = hit?.AmountLevel1;
			AmountLevel2 = hit?.AmountLevel2;
			RiDelta = hit?.RiDelta ?? 0;
			RiMatch = hit?.RiMatch ?? 0;
			PriSpecRiMatch = hit?.PriSpecRiMatch ?? 0;
			AcceptedHit = hit;
		}

		/// <summary>
		/// For a non-FID peak, finds the first FID peak in the correlate with exactly the same
		/// identification. FID peaks return null, which stops the ClearIdentification cascade after
		/// one step.
		/// </summary>
		public Peak CorrelatedFidPeak
		{
			get
			{
				if (ChromatogramType == ChromatogramType.Fid) return null;
				return Correlate?.FidPeaks.FirstOrDefault(p => EqualsIdentification(p));
			}
		}

		public double StartXRi { get { return Chromatogram.RiCalPoints.GetRiFromRt(StartX); } }

		public double EndXRi { get { return Chromatogram.RiCalPoints.GetRiFromRt(EndX); } }

		public int DisplayOrder
		{
			get => _displayOrder;
			set
			{
				if (_displayOrder == value) return;

				_displayOrder = value;
				OnModified();
			}
		}

		private bool EqualsIdentification(Peak other)
		{
			// Plain ordinal equality in which null equals null, so two unidentified peaks match.
			return string.Equals(LibraryFileName, other.LibraryFileName)
				   && string.Equals(Name, other.Name)
				   && string.Equals(CompoundName, other.CompoundName)
				   && string.Equals(Cas, other.Cas)
				   && string.Equals(Formula, other.Formula);
		}

		public void ClearIdentification()
		{
			// The cascade runs first, while this peak still has its identification; after
			// clearing, EqualsIdentification would no longer find the FID peak.
			CorrelatedFidPeak?.ClearIdentification();

			LibraryFileName = null;
			Match = 0;
			Name = null;
			Group = null;
			Cas = null;
			Formula = null;
			Mw = 0;
			LibRi = 0;
			RiDelta = 0;
			RiMatch = 0;
			PriSpecRiMatch = 0;
			AcceptedHit = null;
		}

		/// <summary>
		/// Identification is copied before ReviewStatus, so a master with NotFound makes the setter
		/// clear what was just copied. ReportCalculation goes through its setter, which marks this
		/// peak manual and rebalances its correlate. AcceptedHit is not copied.
		/// </summary>
		public void CopyHitInfoFrom(Peak master)
		{
			LibraryFileName = master.LibraryFileName;
			Match = master.Match;
			Name = master.Name;
			Group = master.Group;
			Cas = master.Cas;
			Formula = master.Formula;
			Mw = master.Mw;
			LibRi = master.LibRi;
			RiDelta = master.RiDelta;
			RiMatch = master.RiMatch;
			PriSpecRiMatch = master.PriSpecRiMatch;
			ReviewStatus = master.ReviewStatus;
			ReportCalculation = master.ReportCalculation;
			Comment = master.Comment;
		}

		/// <summary>
		/// Maps a match of 50 to 100 onto a white-to-green tint. For example, 100 gives 255 and
		/// pure green, and 75 gives 127, which is (128, 255, 128). Any value below 52 yields a
		/// channel under 10 and stays white.
		/// </summary>
		public static Color GetBatchMatchColor(byte match)
		{
			var ch = (int)((match - 50) * 5.1);
			ch = ch < 10 ? 0 : ch;
			return Color.FromArgb(255 - ch, 255, 255 - ch);
		}

		public void MatchWithBatch()
		{
			// Every batch peak, this one included, gets its BatchMatch set from comparing this
			// peak's spectrum with its own.
			Batch.PeakList.ForEach(p => { p.BatchMatch = Spectrum.Match(Spectrum, p.Spectrum); });
		}

		/// <summary>
		/// Returns null without hits. With no peak RI (below 1.1), the top PriorityAndMatch hit
		/// wins. Otherwise hits with a library RI and |RiDelta| of at most 40 are ranked by
		/// PriSpecRiMatch, then PriorityAndMatch. If none qualifies, the top hit overall is used.
		/// </summary>
		public Hit FindBestHit()
		{
			if (Hits == null || !Hits.Any()) return null;

			var allHits = Hits.OrderByDescending(h => h.PriorityAndMatch).ToList();
			if (Ri < 1.1) return allHits.First();

			var withLibRiHits = allHits.Where(h => h.LibRi > 1.1).Where(h => Math.Abs(h.RiDelta) <= 40).ToList();
			if (!withLibRiHits.Any()) return allHits.First();

			return withLibRiHits.OrderByDescending(x => x.PriSpecRiMatch).ThenByDescending(x => x.PriorityAndMatch).ToList().FirstOrDefault() ?? allHits.First();
		}

		public Hit FindBestHitX()
		{
			// The list is sorted once, so each later FirstOrDefault returns the best-ranked hit
			// that passes its thresholds.
			var allHits = Hits.OrderByDescending(h => h.PriorityAndMatch).ToList();
			if (Ri < 1.1) return allHits.FirstOrDefault();

			var withLibRiHits = allHits.Where(h => h.LibRi > 1.1).OrderByDescending(h => h.PriorityAndMatch).ToList();
			// Above the method's response-percent limit, RI windows are skipped and the best hit
			// with a library RI is returned, which is null when no hit has one.
			if (ResponsePercent > AppSettings.Instance.CurrentMethod.LibrarySearchParameters.IgnoreRiAboveResponsePercent) return withLibRiHits.FirstOrDefault();

			// Tight RI windows (2, then 5) are tried with falling match limits of 95, 85 and 75.
			// For example, hit A (match 90, delta 4) and hit B (match 97, delta 8) find nothing
			// within 2, then A within 5 at the 85 limit.
			foreach (var riDeltaLimit in new[] { 2, 5 })
			{
				var sameRi = withLibRiHits.Where(h => Math.Abs(h.RiDelta) <= riDeltaLimit).ToList();
				foreach (var matchLimit in new[] { 95, 85, 75 })
				{
					var hit = sameRi.FirstOrDefault(h => h.Match >= matchLimit);
					if (hit != null) return hit;
				}
			}

			// Wider windows of 10 and 15 accept match limits down to 50 before falling back to the
			// best hit overall.
			foreach (var riDeltaLimit in new[] { 10, 15 })
			{
				var sameRi = withLibRiHits.Where(h => Math.Abs(h.RiDelta) <= riDeltaLimit).ToList();
				foreach (var matchLimit in new[] { 95, 85, 75, 60, 50 })
				{
					var hit = sameRi.FirstOrDefault(h => h.Match >= matchLimit);
					if (hit != null) return hit;
				}
			}

			return allHits.FirstOrDefault();
		}

		public static Peak Merge(Peak[] peaks)
		{
			// Lineup neighbours are flagged while every peak still has its old position; the
			// survivor is flagged again at the end for its new span.
			peaks.ForEach(p => p.SetRequireLineup());

			// The tallest peak survives, and an empty array returns null. For example, peaks of
			// height 500 (4.0 to 4.2) and 800 (4.15 to 4.4) keep the 800 one, spanning 4.0 to 4.4.
			Peak antecedent = peaks.OrderByDescending(p => p.Height).FirstOrDefault();
			if (antecedent == null) return null;

			// The summed points are stored before StartX and EndX change. The getter returns these
			// points while they have data, so the wider span does not cause re-extraction.
			antecedent.ChromatogramPoints = ChromatogramPoints.Sum(peaks.Select(p => p.ChromatogramPoints).ToArray());
			antecedent.StartX = peaks.Min(p => p.StartX);
			antecedent.EndX = peaks.Max(p => p.EndX);
			antecedent.Area = peaks.Sum(p => p.MultipliedArea);
			antecedent.Height = antecedent.ChromatogramPoints.Ys.Max();
			// The stored response is stale after merging and is reset to 0.
			antecedent.Response = 0;

			if (antecedent.PeakSpectrum != null)
			{
				// Spectra are summed only when the survivor already has one, keeping at most the
				// method's maximum spectrum peak count.
				antecedent.PeakSpectrum.SpectrumPoints = SpectrumPoints.Sum(peaks.Where(p => p.PeakSpectrum?.HasData() == true).Select(p => p.PeakSpectrum.SpectrumPoints).ToArray(), AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
			}
			if (antecedent.BackgroundSpectrum != null)
			{
				antecedent.BackgroundSpectrum.SpectrumPoints = SpectrumPoints.Sum(peaks.Where(p => p.BackgroundSpectrum?.HasData() == true).Select(p => p.BackgroundSpectrum.SpectrumPoints).ToArray(), AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
			}
			// Drops the cached sum so it is rebuilt from the merged spectra.
			antecedent.Spectrum = null;

			Peak[] toBeRemoved = peaks.Except(new[] { antecedent }).ToArray();
			antecedent.Batch.PeakList.RemovePeaks(toBeRemoved);
			antecedent.SetRequireLineup();

			return antecedent;
		}

		public bool EqualsCasOrName(string cas2, string name2)
		{
			// Compares CAS or name case-insensitively; a blank value on this peak never matches,
			// even against another blank.
			return !string.IsNullOrWhiteSpace(Cas) && string.Equals(Cas, cas2, StringComparison.InvariantCultureIgnoreCase)
				|| !string.IsNullOrWhiteSpace(Name) && string.Equals(Name, name2, StringComparison.InvariantCultureIgnoreCase);
		}

		public bool ContainsByRi(Peak ticPeak, double margin)
		{
			// Inclusive bounds widened by the margin: StartXRi 1000, EndXRi 1010 and margin 2
			// accept RI 998 to 1012.
			if (ticPeak.Ri < StartXRi - margin) return false;
			if (ticPeak.Ri > EndXRi + margin) return false;
			return true;
		}

		public bool ContainsByRt(Peak ticPeak, double margin)
		{
			// Same inclusive test as ContainsByRi, using retention times.
			if (ticPeak.Rt < StartX - margin) return false;
			if (ticPeak.Rt > EndX + margin) return false;
			return true;
		}

		public void SetResponse()
		{
			// A Correlate is required; both area sums use MultipliedArea.
			var sumFidPeakArea = Correlate.FidPeaks.Sum(p => p.MultipliedArea);
			var sumMsPeakArea = Correlate.MsPeaks.Sum(p => p.MultipliedArea);

			switch (ChromatogramType)
			{
				case ChromatogramType.Fid:
					Response = MultipliedArea;
					break;
				case ChromatogramType.Tic:
					// An MS peak's share of the summed MS area is scaled to the summed FID area.
					// For example, MS areas 300 and 100 with FID total 2000 give 1500 for the
					// first. With no FID area the raw area is used; with zero MS area the response
					// is 0. Other chromatogram types are left unchanged.
					Response = sumMsPeakArea == 0 ? 0 : sumFidPeakArea == 0 ? MultipliedArea : MultipliedArea / sumMsPeakArea * sumFidPeakArea;
					break;
			}
		}

		public void ProposeGroup()
		{
			string group = null;

			// Enabled groups are checked in cache order, and the first that qualifies is proposed;
			// none gives null. A group qualifies when at least one criterion is configured and
			// every configured one passes.
			foreach (WellKnownGroup wellKnown in WellKnownGroupList.FromCache().Where(g => g.Enabled))
			{
				int succeedCount = 0;
				if (wellKnown.DominantMasses.Count > 0)
				{
					succeedCount++;
					// All of the group's dominant masses must appear among the spectrum's dominant
					// masses; with no spectrum, the list counts as empty.
					if (wellKnown.DominantMasses.Except(Spectrum?.SpectrumPoints?.DominantMasses ?? Array.Empty<int>()).Any()) continue;
				}

				if (wellKnown.KeyHitMatch > 0 && wellKnown.KeyHitCount > 0 && wellKnown.KeyRegExpCompiled != null)
				{
					succeedCount++;
					// Hits are counted once per distinct CAS, so two matching hits with the same
					// CAS count as one toward KeyHitCount.
					if (Hits.Where(h => h.Name != null).Where(h => h.Match > wellKnown.KeyHitMatch).Where(h => wellKnown.KeyRegExpCompiled.IsMatch(h.Name)).DistinctBy(h => h.Cas).Count() < wellKnown.KeyHitCount) continue;
				}

				if (succeedCount >= 1)
				{
					group = wellKnown.Name;
					break;
				}
			}

			ProposedGroup = group;
		}

		public void Calculate()
		{
			double response = Response;

			// Internal-standard amount: IstdAmount 10, response 500 and IstdResponse 1000 give 5.
			// A sample amount of 200 then gives 2.5%.
			Amount = Chromatogram.Sample.IstdAmount * response / Chromatogram.Sample.IstdResponse;
			AmountPercent = Amount / Chromatogram.Sample.Amount * 100;
		}

		/// <summary>
		/// Maps ReferenceFactorDifference to a colour. With warning 2 and error 5: 6 gives red, -6
		/// blue, -3 pink, 3 light sky blue, 1.5 light green and 0.5 white. NaN fails every
		/// comparison and stays white.
		/// </summary>
		public Color GetReferenceFactorDifferenceColor()
		{
			double epsilon = ReferenceFactorDifference;

			int warningLimit = AppSettings.Instance.CurrentMethod.LineupParameters.ReferenceFactorDifferenceWarning;
			int errorLimit = AppSettings.Instance.CurrentMethod.LineupParameters.ReferenceFactorDifferenceError;

			var color = Color.White;
			if (epsilon > errorLimit)
				color = Color.Red;
			else if (epsilon < -errorLimit)
				color = Color.Blue;
			else if (epsilon < -warningLimit)
				color = Color.Pink;
			else if (epsilon > warningLimit)
				color = Color.LightSkyBlue;
			else if (Math.Abs(epsilon) > 1)
				color = Color.LightGreen;
			return color;
		}

		#endregion Method
	}
}
