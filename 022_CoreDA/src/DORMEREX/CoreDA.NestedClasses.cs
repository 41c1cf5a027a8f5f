using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Agilent.MassSpectrometry.GUI.Plot;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
namespace DORMEREX
{
	public partial class CoreDA
	{
		internal partial class CalibrationCurvePlotData : IPlotData
		{
			public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
			{
				mode  = PlotModes.Line;
				color = Color.Black;
				style = DashStyle.Solid;
				width = 0;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is basically obsolete, left as-is for compatibility purposes.")]
		internal class ChromatogramPlotPeakData : IPeakData
		{
			List<double> dRetentionTimesInMinutes = null;
			List<double> dIntensityValues         = null;

			/// <summary>
			/// Clears the lists before dropping them, which also empties any list that was shared
			/// through SetPlotPoints.
			/// </summary>
			private void MakeNull()
			{
				if (this.dRetentionTimesInMinutes != null)
				{
					this.dRetentionTimesInMinutes.Clear();
					this.dRetentionTimesInMinutes = null;
				}
				if (this.dIntensityValues != null)
				{
					this.dIntensityValues.Clear();
					this.dIntensityValues = null;
				}
			}
			internal void AddPoint(double dRetentionTimeInMinutes, double dIntensity)
			{
				if (dRetentionTimesInMinutes == null)
				{
					dRetentionTimesInMinutes = new List<double>();
				}
				dRetentionTimesInMinutes.Add(dRetentionTimeInMinutes);

				if (dIntensityValues == null)
				{
					dIntensityValues = new List<double>();
				}
				dIntensityValues.Add(dIntensity);
			}

			internal double MaxIntensity
			{
				get
				{
					// With no points, both MaxIntensity and MinIntensity return 0 rather than
					// letting the LINQ call throw on an empty sequence.
					if ((dIntensityValues == null) || (dIntensityValues.Count == 0))
					{
						return 0;
					}
					return dIntensityValues.Max();
				}
			}

			internal double MinIntensity
			{
				get
				{
					if ((dIntensityValues == null) || (dIntensityValues.Count == 0))
					{
						return 0;
					}
					return dIntensityValues.Min();
				}
			}

			/// <summary>
			/// Keeps the caller's lists by reference, so any later change the caller makes to them
			/// shows up in the plot.
			/// </summary>
			internal void SetPlotPoints(List<double> dRetentionTimesInMinutes, List<double> dIntensityValues)
			{
				this.dRetentionTimesInMinutes = dRetentionTimesInMinutes;
				this.dIntensityValues = dIntensityValues;
			}

			public bool DisplayLabel(int series, int peak, ref string label, ref Color color)
			{
				if (series != 0)
				{
					return false;
				}
				// Labels each peak with its 0-based index, in red, on series 0 only.
				label = peak.ToString();
				color = Color.Red;
				return true;
			}

			public bool DisplayMarker(int series, int peak, ref Marker marker)
			{
				if (series != 0)
				{
					return false;
				}

				marker.Color = Color.Blue;
				// The peak index addresses the point lists directly, so it must be less than the
				// number of points added.
				marker.X     = this.dRetentionTimesInMinutes[peak];
				marker.Y     = this.dIntensityValues[peak];
				marker.Size  = 9;
				return true;
			}

			public bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color baselineColor, ref Color fillColor)
			{
				if (dRetentionTimesInMinutes == null || dIntensityValues == null)
				{
					return false;
				}
				if (series != 0)
				{
					return false;
				}
				if (0 > peak || dIntensityValues.Count <= peak)
				{
					return false;
				}
				return true;
			}

			public void GetPeak(int series, int pointIndex, out double x, out double y)
			{
				// Out-of-range indices, including those on an empty set, yield (0, 0) instead of
				// throwing.
				if (pointIndex < 0 || pointIndex >= GetPeakCount(series))
				{
					x = 0;
					y = 0;
					return;
				}
				x = this.dRetentionTimesInMinutes[pointIndex];
				y = this.dIntensityValues[pointIndex];
			}

			public int GetPeakCount(int series)
			{
				// The point count comes from the first list only; AddPoint grows both lists
				// together, but lists passed to SetPlotPoints are expected to have equal length.
				return this.dRetentionTimesInMinutes == null ? 0 : this.dRetentionTimesInMinutes.Count;
			}		
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is basically obsolete, left as-is for compatibility purposes.")]
		internal class ChromatogramPlotData : IPlotData
		{
			List<double> dAbscissas = null;
			List<double> dOrdinates = null;

			/// <summary>
			/// Clears the lists before dropping them, which also empties any list shared elsewhere,
			/// and returns the plot to zero points.
			/// </summary>
			internal void MakeNull()
			{
				if (this.dAbscissas != null)
				{
					this.dAbscissas.Clear();
					this.dAbscissas = null;
				}
				if (this.dOrdinates != null)
				{
					this.dOrdinates.Clear();
					this.dOrdinates = null;
				}
			}

			/// <summary>
			/// Both lists always grow together, so one index addresses a matching x and y.
			/// </summary>
			internal void AddPoint(double dAbscissa, double dOrdinate)
			{
				if (dAbscissas == null)
				{
					dAbscissas = new List<double>();
				}
				dAbscissas.Add(dAbscissa);
				if (dOrdinates == null)
				{
					dOrdinates = new List<double>();
				}
				dOrdinates.Add(dOrdinate);
			}

			public bool DisplaySeries(int series)
			{
				if (series != 0)
				{
					return false;
				}
				return true;
			}

			public void GetPoint(int series, int pointIndex, out double x, out double y)
			{
				x = 0;
				y = 0;

				if (dAbscissas != null && dOrdinates != null)
				{
					if (series == 0)
					{
						// Only series 0 exists; any other series, or an index out of range, leaves
						// the point at (0, 0).
						if (pointIndex >= 0 && pointIndex < dAbscissas.Count)
						{
							x = dAbscissas[pointIndex];
							y = dOrdinates[pointIndex];
						}
					}
				}
			}

			public int GetPointCount(int series)
			{
				if (dAbscissas != null && dOrdinates != null)
				{
					if (series == 0)
					{
						return dAbscissas.Count;
					}
				}
				return 0;
			}

			public int GetSeriesCount()
			{
				return 1;
			}

			public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out DashStyle style, out int width)
			{
				mode  = PlotModes.Line;
				color = Color.Black;
				style = DashStyle.Solid;
				width = 0;
			}
		}

		internal class CHROMATOGR_CMD_PARMS
		{
			internal List<double> mzCodeArray     = new List<double>();
			internal bool         no_runstring_ions;
			internal bool         no_runstring_time;
			internal double       time_low;
			internal double       time_high;
			internal ushort       nElements;
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_QRATIO_INFO
		{
			internal double[] loResponse = new double[3];
			internal double[] hiResponse = new double[3];
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class GETSCALARS_RESULTS
		{
			internal int numHits;
			internal int maxQual;
			internal double meltPt;
			internal double boilPt;
			internal int CASNo;
			internal double MolWt;
			internal double RetIx;
			internal string hitName = string.Empty;
			internal string libName = string.Empty;
			internal int libEntryNum;
			internal ushort usK;
			internal ushort usdK;
			internal ushort usFlag;
			internal ushort usPercentPure;
			internal ushort usContamination;
			internal ushort usClass1Rel;
			internal ushort usTilt;
			internal ushort usClass4Rel;
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class DSCAN_RESULTS_DA
		{
			internal uint number_peaks;
			internal uint max_index;
			internal uint maximum_value;
			internal uint minimum_value;
			internal double base_peak;
			internal double peak_width;
			internal double peak_width10;
			internal double iso_abund;
			internal double iso_mass;
			internal double valley_abund;
			internal double valley_mass;
			internal double precursor;
			internal bool bUseCurveFit;
			internal double dCenterMass;
			internal double dConfidence;
			internal double dTuneMassAbund;
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_UI_QUANTPARMS
		{
			internal uint   ui_refWin;
			internal ushort ui_refWinType;
			internal uint   ui_nonRefWin;
			internal ushort ui_nonRefWinType;
			internal uint   ui_corrWin;
			internal double ui_multiplier;
			internal double ui_defSampleAmt;
		}

		/// <summary>
		/// Calibration level with its original position kept in Index. Only ResponseRatio can be
		/// changed after construction.
		/// </summary>
		internal class QUANT_CALIB_LEVEL_INFO_WITHINDEX
		{
			internal QUANT_CALIB_LEVEL_INFO_WITHINDEX(ushort u16AverageCounter, double dConc, double dResponse, int i32Index) 
			{
				this.AverageCounter = u16AverageCounter;
				this.Concentration  = dConc;
				this.Response       = dResponse;
				this.Index          = i32Index;
			}
			internal int    Index       { get; private set; }
			internal double Concentration  { get; private set; }
			internal double Response       { get; private set; }
			internal ushort AverageCounter  { get; private set; }
			internal double ResponseRatio { get; set; }
		}

		[SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_UI_RECALIBPARMS
		{
			internal short  ui_addOrRecal;
			internal short  ui_resp_avg_repl;
			internal short  ui_rt_avg_repl;
			internal bool   ui_repl_qual_ion_rel_resp;
			internal string ui_level_id;
			internal short  ui_level_to_modify;
		}

		[SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_REINT_DATA
		{
			internal int    t0;
			internal int    t1;
			internal int    rt;
			internal double area;
			internal double b0;
			internal double b1;
		}

		/// <summary>
		/// Printable item that sends the stored position and size to the plot window's Print call.
		/// Row returns x and Column returns y.
		/// </summary>
		internal class DataPlotWindowOut : IPrintOutputItem
		{
			int x;
			int y;
			int l;
			int w;
			global::CoreDA.FormInstrumentDataPlot plotWindow;

			internal DataPlotWindowOut(global::CoreDA.FormInstrumentDataPlot plotWindow, int x, int y, int l, int w)
			{
				this.x          = x;
				this.y          = y;
				this.l          = l;
				this.w          = w;
				this.plotWindow = plotWindow;
			}

			public int Row
			{
				get
				{
					return this.x;
				}
			}

			public int Column
			{
				get
				{
					return this.y;
				}
			}

			public void Render(Graphics g, IStartJobContext startJobContext)
			{
				this.plotWindow.Print(this.x, this.y, this.l, this.w);
			}
		}

		internal class LAYOUT
		{
			internal int         objnum;
			internal I64RECT     lrectData;
			internal I64RECT     lrectZoom;
			internal int         drawHeight;
			internal int         drawWidth;
			internal int         fullHeight;
			internal int         maxintx;
			internal int         maxinty;
			internal int         charWidth;
			internal int         charHeight;
			internal LATTRIBS    attribs;
			internal System.Drawing.Rectangle rectZoom = System.Drawing.Rectangle.Empty;
			internal System.Drawing.Rectangle rectObject = System.Drawing.Rectangle.Empty;
			internal System.Drawing.Rectangle rectDraw = System.Drawing.Rectangle.Empty;
		};

		internal class CONTAINER
		{
			internal OBJATTRIBS   objAttribs  = new OBJATTRIBS();
			internal WINATTRIBS   winAttribs  = new WINATTRIBS();
			internal LAYOUT       layout      = new LAYOUT();
			internal global::CoreDA.FormInstrumentDataPlot formInstrumentDataPlot = null;
			internal OBJ_BASECLASS objBaseClass = null;
			internal global::CoreDA.ANNREC annRec = null;
			private const int FW_THIN = 100;
			private int   m_UserAnnFontWeight = FW_THIN;
			private int   m_UserAnnFontHeight = 8;
			private int   m_UserAnnFontEscapement;
			private string m_UserAnnFontFaceName;

			/// <summary>
			/// The attributes and layout are created here, but the plot window is attached later
			/// through Link.
			/// </summary>
			internal CONTAINER(OBJ_BASECLASS objBaseClass)
			{
				this.objBaseClass = objBaseClass;
			}

			internal void Link(global::CoreDA.FormInstrumentDataPlot plotWindow)
			{
				this.formInstrumentDataPlot = plotWindow;
			}

			internal void SetUserAnnotationFont(int userAnnotationFontWeight, int userAnnotationFontHeight, int userAnnotationEscapement, string userAnnotationFaceName)
			{
				this.m_UserAnnFontWeight = userAnnotationFontWeight;
				this.m_UserAnnFontHeight = userAnnotationFontHeight;
				this.m_UserAnnFontEscapement = userAnnotationEscapement;
				this.m_UserAnnFontFaceName = userAnnotationFaceName;
			}
		}

		/* I64POINT */
		internal class XYPOINT
		{
			internal double X { get; private set; }
			internal double Y { get; private set; }

			internal XYPOINT(double x, double y)
			{
				X = x;
				Y = y;
			}
		}

		/// <summary>
		/// Holds the state of an ascending linear interpolation along one chromatogram; the state
		/// is reset only by initializeinterpolator.
		/// </summary>
		internal class INTERPOLATOR_STATE
		{
			private int npts;
			private int j;
			private double minx;
			private double maxx;
			private XYPOINT p0;
			private XYPOINT p1;
			private Chromatogram chromatogram = null;

			/// <summary>
			/// Must be called before Interpolate. It loads the points at indices 1 and 2 as the
			/// first window and sets j to 1, matching the index of p0.
			/// </summary>
			internal void initializeinterpolator(Chromatogram chromatogram)
			{
				this.j            = 1;
				this.npts         = (int)chromatogram.GetSize();
				chromatogram.GetAbscissaRange(out this.minx, out this.maxx);
				this.chromatogram = chromatogram;

				double x;
				double y;
				chromatogram.GetXData(1, out x);
				chromatogram.GetYData(1, out y);
				this.p0           = new XYPOINT(x, y);
				chromatogram.GetXData(2, out x);
				chromatogram.GetYData(2, out y);
				this.p1           = new XYPOINT(x, y);
			}

			/// <summary>
			/// Returns the chromatogram value at x by linear interpolation between neighbouring
			/// points, or 0 outside [minx, maxx]. The method keeps a moving window (p0, p1, j)
			/// between calls, so it is built for a single pass with rising x.
			/// </summary>
			internal double Interpolate(double x)
			{
				double y;
				bool notfound;
				if (x < this.minx || x > this.maxx)
				{
					return 0;
				}
				if (x == this.p0.X)
				{
					return this.p0.Y;
				}
				// Landing exactly on p1 moves the window one point forward, unless p1 is the last
				// point, so the next call starts from here; later calls should therefore pass x
				// in ascending order.
				if (x == this.p1.X)
				{
					y = this.p1.Y;
					if (this.j < (this.npts - 1))
					{
						++this.j;
						this.p0 = this.p1;
						{
							double xtmp;
							double ytmp;
							this.chromatogram.GetXData(this.j, out xtmp);
							this.chromatogram.GetYData(this.j, out ytmp);
							this.p1 = new XYPOINT(xtmp, ytmp);
						}
					}
					return y;
				}
				// The window only moves forward, so an x that falls before p0 after earlier calls
				// returns 0 instead of being looked up again.
				if (x < this.p0.X)
				{
					return 0;
				}
				if (x > this.p0.X && x < this.p1.X)
				{
					// Straight-line interpolation between p0 and p1; with p0 = (1, 10), p1 = (3,
					// 20) and x = 2 the result is 10 * 1 / 2 + 10 = 15.
					return (this.p1.Y - this.p0.Y) * (x - this.p0.X) / (this.p1.X - this.p0.X) + this.p0.Y;
				}
				// Moves the window forward one point at a time until p1 lies past x, then
				// interpolates inside the new window.
				if (x > this.p1.X)
				{
					notfound = true;
					// The walk stops once j reaches npts - 1, so it never fetches past index npts
					// - 1; if x still lies beyond the last fetched point, the method returns 0
					// instead of extrapolating.
					while ((this.j < (this.npts - 1)) & notfound)
					{
						++this.j;
						this.p0 = this.p1;
						{
							double xtmp;
							double ytmp;
							this.chromatogram.GetXData(this.j, out xtmp);
							this.chromatogram.GetYData(this.j, out ytmp);
							this.p1 = new XYPOINT(xtmp,ytmp);
						}
						if (x < this.p1.X)
							notfound = false;
					}
					if (notfound)
						return 0;
					// Here p0.X < x < p1.X holds, so the divisor is positive.
					return (this.p1.Y - this.p0.Y) * (x - this.p0.X) / (this.p1.X - this.p0.X) + this.p0.Y;
				}
				return 0;
			}
		}

		/* @struct DAGRA_DATARANGE */
		internal class DAGRA_DATARANGE
		{
			internal double xlow         { get; private set; }
			internal double xhigh        { get; private set; }
			internal double ylow         { get; private set; }
			internal double yhigh        { get; private set; }

			internal DAGRA_DATARANGE(double xlow, double xhigh, double ylow, double yhigh)
			{
				this.xlow = xlow;
				this.xhigh = xhigh;
				this.ylow = ylow;
				this.yhigh = yhigh;
			}
		};

		/* @struct DAGRA_DISPRANGE */
		internal class DAGRA_DISPRANGE
		{
			internal long xlow         { get; private set; }
			internal long xhigh        { get; private set; }
			internal long ylow         { get; private set; }
			internal long yhigh        { get; private set; }

			internal DAGRA_DISPRANGE(long xlow, long xhigh, long ylow, long yhigh)
			{
				this.xlow = xlow;
				this.xhigh = xhigh;
				this.ylow = ylow;
				this.yhigh = yhigh;
			}
		};

		internal class OBJATTRIBS
		{
			internal Type type;
			internal int         datascalex;
			internal short       numChildren;
			internal bool        labelPeaks;
		}

		internal class CalPlotInfo
		{
			internal CommandProcessor cp;
			internal QUANT_STATE m_pQuantState;
			internal QUANT_QDB_MEMMAP m_pQdb;
			internal Color[] colors;
			internal Pen[]   pens;
		}

		internal class MassSpectrumPlotPeakData : IPeakData
		{
			List<double> dMZValues        = null;
			List<double> dIntensityValues = null;

			private void MakeNull()
			{
				if (this.dMZValues != null)
				{
					this.dMZValues.Clear();
					this.dMZValues = null;
				}
				if (this.dIntensityValues != null)
				{
					this.dIntensityValues.Clear();
					this.dIntensityValues = null;
				}
			}
			internal void AddPoint(double dMZ, double dIntensity)
			{
				if (dMZValues == null)
				{
					dMZValues = new List<double>();
				}
				dMZValues.Add(dMZ);

				if (dIntensityValues == null)
				{
					dIntensityValues = new List<double>();
				}
				dIntensityValues.Add(dIntensity);
			}

			internal double MaxIntensity
			{
				get
				{
					// With no points, both MaxIntensity and MinIntensity return 0 rather than
					// letting the LINQ call throw on an empty sequence.
					if ((dIntensityValues == null) || (dIntensityValues.Count == 0))
					{
						return 0;
					}
					return dIntensityValues.Max();
				}
			}

			internal double MinIntensity
			{
				get
				{
					if ((dIntensityValues == null) || (dIntensityValues.Count == 0))
					{
						return 0;
					}
					return dIntensityValues.Min();
				}
			}

			/// <summary>
			/// Keeps the caller's lists by reference, so any later change the caller makes to them
			/// shows up in the plot.
			/// </summary>
			internal void SetPlotPoints(List<double> dMZValues, List<double> dIntensityValues)
			{
				this.dMZValues = dMZValues;
				this.dIntensityValues = dIntensityValues;
			}

			public bool DisplayLabel(int series, int peak, ref string label, ref Color color)
			{
				if (series != 0 )
				{
					return false;
				}
				// Labels each peak with its 0-based index, in red, on series 0 only.
				label = peak.ToString();
				color = Color.Red;
				return true;
			}

			public bool DisplayMarker(int series, int peak, ref Marker marker)
			{
				if (series != 0)
				{
					return false;
				}

				marker.Color = Color.Blue;
				// The peak index addresses the point lists directly, so it must be less than the
				// number of points added.
				marker.X     = this.dMZValues[peak];
				marker.Y     = this.dIntensityValues[peak];
				marker.Size  = 9;
				return true;
			}

			public bool Fill(int series, int peak, ref int startPlotIndex, ref int endPlotIndex, ref double startBaselineX, ref double startBaselineY, ref double endBaselineX, ref double endBaselineY, ref Color baselineColor, ref Color fillColor)
			{
				if (dMZValues == null || dIntensityValues == null)
				{
					return false;
				}
				if (series != 0)
				{
					return false;
				}
				if (0 > peak || dIntensityValues.Count <= peak)
				{
					return false;
				}
				return true;
			}

			public void GetPeak(int series, int pointIndex, out double x, out double y)
			{
				// Out-of-range indices, including those on an empty set, yield (0, 0) instead of
				// throwing.
				if (pointIndex < 0 || pointIndex >= GetPeakCount(series))
				{
					x = 0;
					y = 0;
					return;
				}
				x = this.dMZValues[pointIndex];
				y = this.dIntensityValues[pointIndex];
			}

			public int GetPeakCount(int series)
			{
				// The point count comes from the first list only; AddPoint grows both lists
				// together, but lists passed to SetPlotPoints are expected to have equal length.
				return this.dMZValues == null ? 0 : this.dMZValues.Count;
			}		
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is basically obsolete, left as-is for compatibility purposes.")]
		internal class MassSpectrumPlotData : IPlotData
		{
			List<double> dAbscissas = null;
			List<double> dOrdinates = null;

			/// <summary>
			/// Clears the lists before dropping them, which also empties any list shared elsewhere,
			/// and returns the plot to zero points.
			/// </summary>
			internal void MakeNull()
			{
				if (this.dAbscissas != null)
				{
					this.dAbscissas.Clear();
					this.dAbscissas = null;
				}
				if (this.dOrdinates != null)
				{
					this.dOrdinates.Clear();
					this.dOrdinates = null;
				}
			}

			/// <summary>
			/// Both lists always grow together, so one index addresses a matching x and y.
			/// </summary>
			internal void AddPoint(double dAbscissa, double dOrdinate)
			{
				if (dAbscissas == null)
				{
					dAbscissas = new List<double>();
				}
				dAbscissas.Add(dAbscissa);
				if (dOrdinates == null)
				{
					dOrdinates = new List<double>();
				}
				dOrdinates.Add(dOrdinate);
			}

			public bool DisplaySeries(int series)
			{
				return series == 0;
			}

			public void GetPoint(int series, int pointIndex, out double x, out double y)
			{
				x = 0;
				y = 0;

				if (dAbscissas != null && dOrdinates != null)
				{
					if (series == 0)
					{
						// Only series 0 exists; any other series, or an index out of range, leaves
						// the point at (0, 0).
						if (pointIndex >= 0 && pointIndex < dAbscissas.Count)
						{
							x = dAbscissas[pointIndex];
							y = dOrdinates[pointIndex];
						}
					}
				}
			}

			public int GetPointCount(int series)
			{
				if (dAbscissas != null && dOrdinates != null)
				{
					if (series == 0)
					{
						return dAbscissas.Count;
					}
				}
				return 0;
			}

			public int GetSeriesCount()
			{
				return 1;
			}

			public void GetSeriesLineStyle(int series, out PlotModes mode, out Color color, out System.Drawing.Drawing2D.DashStyle style, out int width)
			{
				// The spectrum is drawn as bars, one per m/z value, unlike the chromatogram line
				// plot.
				mode  = PlotModes.BarChart;
				color = Color.Black;
				style = System.Drawing.Drawing2D.DashStyle.Solid;
				width = 0;
			}
		}


		/// <summary>
		/// Keeps the most recent 7 point arrays, addressed by a 1-based scan number. While fewer
		/// than 7 arrays have arrived, the base number stays 1; after that, each new array drops
		/// the oldest one. After 9 arrays, for example, the base is 3 and scans 3 to 9 can be
		/// fetched.
		/// </summary>
		internal class CArrayCollectionN
		{
			private uint m_ulBaseScanNumber;
			private uint m_ulScanCounter;
			private List<double[]> m_dMZPoints = new List<double[]>(7);
			private List<double[]> m_dIntensityPoints = new List<double[]>(7);

			/// <summary>
			/// Fills all 7 slots with null so the indexed stores below never run past the end of
			/// the lists.
			/// </summary>
			internal CArrayCollectionN()
			{
				for (int i = 0; i < 7; i++)
				{
					m_dMZPoints.Add(null);
					m_dIntensityPoints.Add(null);
				}
			}

			~CArrayCollectionN()
			{
				m_dMZPoints.Clear();
				m_dIntensityPoints.Clear();
			}

			internal void GetPointArray(uint u32Index1Based, out double[] dMZs, out double[] dIntensities)
			{
				dMZs = null;
				dIntensities = null;
				// Scan 0, or any scan outside the window [base, base + 6], yields null for both
				// arrays. A scan inside the window that has not been filled yet also yields null.
				if (0 == u32Index1Based || u32Index1Based < m_ulBaseScanNumber || u32Index1Based >= m_ulBaseScanNumber + 7)
				{
					return ;
				}
				// The subtraction is safe because the check above guarantees u32Index1Based >=
				// base.
				int index = (int)(u32Index1Based - m_ulBaseScanNumber);
				dMZs = m_dMZPoints[index];
				dIntensities = m_dIntensityPoints[index];
			}

			internal void SendInTheNextPointArray(double[] dMZs, double[] dIntensities)
			{
				// While the buffer is filling, the array goes into the next free slot, and base 1
				// means slot i holds scan i + 1.
				if (7 > m_ulScanCounter)
				{
					int index = (int)m_ulScanCounter;
					m_dMZPoints[index] = dMZs;
					m_dIntensityPoints[index] = dIntensities;
					m_ulBaseScanNumber = 1;
				}
				else
				{
					m_dMZPoints[0] = null;
					m_dIntensityPoints[0] = null;
					// Shifts slots 1..6 down one place so the newest array can go into slot 6,
					// keeping the scans in order from oldest to newest.
					for (int i = 0; i < 6; i++)
					{
						m_dMZPoints[i] = m_dMZPoints[i + 1];
						m_dIntensityPoints[i] = m_dIntensityPoints[i+ 1];
					}
					m_dMZPoints[6] = dMZs ;
					m_dIntensityPoints[6] = dIntensities;
					// The window now begins one scan later, so GetPointArray lookups keep lining
					// up with the slots.
					m_ulBaseScanNumber++;
				}
				m_ulScanCounter++;
			}

			internal uint GetBaseScanNumber() { return m_ulBaseScanNumber; }
		}

		[SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_EDITCPND_INFO
		{
			internal ushort entryNo;
			internal bool   page1Change;
			internal bool   page2Change;
			internal bool   page3Change;
			internal bool   amtFieldChange;
			internal bool   rspFieldChange;
			internal bool   rtOffsetChange;
			internal bool   viewCalibCurve;
			internal ushort operation;
			internal ushort pageToEdit;
			internal bool cpndEditPending;
			internal bool istdCpndValid;
			internal bool quickExitMode;

			internal ushort uEnhmode;

			internal QUANT_CPNDENTRY hCpnd; // used to store current compound info
			internal QUANT_CPNDENTRY hRelatedIstdCpnd;
			internal CommandProcessor cp;
			internal ushort usContext;
			internal string buf1;
			internal QUANT_QDB_MEMMAP quantDatabase;
			internal QUANT_STATE pQuantState;
			internal Color[] colors;
			internal Pen[] pens;

			/// <summary>
			/// Each compound is deleted only if it is present and then set to null, so calling this
			/// twice is harmless.
			/// </summary>
			internal void DeleteEditInfo()
			{
				if (this.hRelatedIstdCpnd != null )
				{
					QUANT_CPNDENTRY.DeleteCompound(ref this.hRelatedIstdCpnd);
					this.hRelatedIstdCpnd = null;
				}

				if (this.hCpnd != null )
				{
					QUANT_CPNDENTRY.DeleteCompound(ref this.hCpnd);
					this.hCpnd = null;

				}
			}

			/// <summary>
			/// Resets the edit flags and takes the shared database, state, colours and pens. It
			/// does not change amtFieldChange, rspFieldChange, rtOffsetChange or pageToEdit.
			/// </summary>
			internal void InitEditCpndInfo(CommandProcessor cp, bool fQuickExit, ushort u16Context, QUANT_QDB_MEMMAP m_Qdb, QUANT_STATE m_QuantState, Color[] colors, Pen[] pens)
			{
				this.viewCalibCurve    = false;
				this.entryNo           = 0;
				this.cpndEditPending   = false;
				this.quickExitMode     = fQuickExit;
				this.quantDatabase     = m_Qdb;
				this.usContext         = u16Context;
				this.pQuantState       = m_QuantState;
				this.cp                = cp;
				this.hCpnd             = null;
				this.hRelatedIstdCpnd  = null;
				this.colors            = colors;
				this.pens              = pens;
				this.page1Change       = false;
				this.page2Change       = false;
				this.page3Change       = false;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_INDIV_PEAK : IComparable<QUANT_INDIV_PEAK>
		{
			internal uint individual_rt;
			internal ushort signal;
			internal double raw_area;
			internal double height;
			internal int starting_time;
			internal int ending_time;
			internal double starting_baseline;
			internal double ending_baseline;

			internal static PeakSortMethod sortMethod = PeakSortMethod.SortByRtThenSignal;
			/// <summary>
			/// The comparison order depends on the static sortMethod, which is shared by every
			/// instance; change it before sorting, not during a sort.
			/// </summary>
			public int CompareTo(QUANT_INDIV_PEAK other)
			{
				int result;
				if (PeakSortMethod.SortByRtThenSignal == sortMethod)
				{
					result = Compare1Rt2Sig(this, other);
				}
				else
				{
					result = Compare1Sig2Rt(this, other);
				}
				return result;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_PEAKLIST_HEADER
		{
			internal bool m_bTracingEnabled;
			internal short nGroups;
			internal short nPeaks;
			internal List<QUANT_GROUPED_PEAK> listOfGroupedPeaks;
			internal List<QUANT_INDIV_PEAK> listOfIndividualPeaks;
		}

		[SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_CALIB_PLOT_DATA
		{
			internal ushort plottype;
			internal ushort usWeightType;
			internal string compound_name;
			internal bool   valid;
			internal double unknownAbs; 
			internal double unknownOrd;
			internal double[] coeff = new double[3];
			internal double   rho;
			/// <summary>
			/// Holds up to 21 curve points, while the level-in-use flags cover 20 levels.
			/// </summary>
			internal double[] Abscissa = new double[21];
			internal double[] Ordinate = new double[21];
			internal bool     internalStdPlot;
			internal bool     calibCurveInvalid;
			internal bool[] m_bLevelInUseForCompound = new bool[20];    
		}

		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Not used.")]
		internal class QUANT_STATE
		{
			internal bool     noIstdsYet;
			internal ushort   nCpndsInDb;
			internal short    currCpndNumber;
			internal ushort   iterationNumber;
			internal ushort   alternateHitIndex;
			internal bool     validCpnd;
			internal double   istd_response;
			internal double   istd_rt_ratio;
			internal string   rsltFileName = string.Empty;
			internal ISpectralDataFile pFileDescObj;
			internal bool     fSILIstd;
			internal QUANT_CPNDENTRY hAnalyte;
			internal QUANT_CPNDENTRY hIstd;
			internal short    usIstdLoc0Based;
			internal QUANT_CALIB_PLOT_DATA calibPlotData = new QUANT_CALIB_PLOT_DATA();

			/// <summary>quant_SetCPStateVars groups: the calibration levels are the CAL files group.</summary>
			internal static class TypeECodes { internal const int TYPE_CALLEVELS = (int)QUANTITATE_SV_FLAG.QUANT_CALFILES; }
		}

		internal class QUANT_GROUPED_PEAK : ICloneable
		{
			internal ushort NumberOfPeaks { get; set; }
			internal short GroupClass { get; set; }
			/// <summary>
			/// A new group starts with one peak and class 1.
			/// </summary>
			internal QUANT_GROUPED_PEAK(uint uniqueRetentionTime, ushort signal, ushort componentIndex)
			{
				UniqueRetentionTime = uniqueRetentionTime;
				Signal              = signal;
				ComponentIndex      = componentIndex;
				NumberOfPeaks       = 1;
				GroupClass          = 1;
			}
			internal uint   UniqueRetentionTime { get; set; }
			internal ushort ComponentIndex   { get; private set; }
			internal ushort Signal { get; private set; }
			#region ICloneable Members
			/// <summary>
			/// Creates a copy of this QUANT_GROUPED_PEAK.
			/// </summary>
			public object Clone()
			{
				// The constructor sets the read-only fields, and the settable counters are then
				// copied across so the clone matches the original.
				QUANT_GROUPED_PEAK gp = new QUANT_GROUPED_PEAK(this.UniqueRetentionTime, this.Signal, this.ComponentIndex);
				gp.NumberOfPeaks = this.NumberOfPeaks;
				gp.GroupClass = this.GroupClass;
				return gp;
			}
			#endregion	
		}

		internal class QUANT_RECALIB_PARMS
		{
			/// <summary>
			/// Marks level_to_modify when no level is chosen.
			/// </summary>
			internal const int QUANT_INVALID_LEVEL_TO_MODIFY = -1;

			internal short addOrRecal;       /* add calib or recalib existing one      */
			internal double cpndAmt;            /* new analyte amount in calib at level   */
			internal double istdAmt;            /* new ISTD amount in calib at level      */
			internal short resp_avg_repl;    /* response replicate average method      */
			internal short rt_avg_repl;      /* retention time avg replicate method    */
			internal bool repl_qual_ion_rel_resp; 		/* replace qual ion relative response     */
			internal string level_id ;                      /* level ID                               */
			internal short level_to_modify;  /* level to be modified    */	
			internal bool update_mz ;
			internal bool update_response ;
			internal bool update_retentiontime ;

		};

#if COREDA_OWN_QUANT_RECORDS // See CoreDataAccess.cs.
		internal partial class QUANT_SINGLE_HIT : IComparer<QUANT_SINGLE_HIT>
		{
			internal ushort identified;
			internal ushort qdel;
			internal uint group_rt;
			internal uint tgt_rt;
			internal double response;
			internal double determined_amt;
			internal double amtRatio;
			internal double respRatio;
			internal uint starting_time;
			internal int ending_time;
			internal double starting_baseline;
			internal double ending_baseline;
			internal ushort qValueKey;
			internal uint rtDiffKey;
			internal double areaCorrResp;
			internal ushort groupIndex;
			internal ushort qValueComputed;
		}
#endif
	}
}
