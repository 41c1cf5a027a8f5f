/*
 * Shows one chromatogram as a ZedGraph pane, along with its peaks, noise regions and an optional
 * reference-sample overlay, and carries the pane's interactive tool objects. Setting Chromatogram
 * rebuilds the pane in a fixed order. The main curve goes to CurveList index 0, with the
 * chromatogram in its Tag. The reference overlay may go at index 1. UpdatePeaks then redraws peak
 * fills, baselines, noise rectangles and labels, and the axes are recomputed. Most drawing methods
 * find the chromatogram again through CurveList[0].Tag, so they do nothing until a chromatogram
 * curve exists. Peak fill polygons are added empty and filled on thread-pool tasks that drain a
 * shared queue. After every axis change, overlapping labels are hidden again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using BrilaTro.Data;
using BrilaTro.ChromTools;
using BrilaTro.Extensions;
using ZedGraph;

namespace BrilaTro
{
  public class PlotPane : GraphPane
  {
    /// <summary>
    /// Font and brush used only by DrawQuantNotFoundPeaks for the rotated compound names.
    /// </summary>
    private readonly Font _quantNotFoundPeaksFont = new Font(Control.DefaultFont.FontFamily, 8f);
    private readonly Brush _quantNotFoundPeaksBrush = Brushes.Blue;
    public ZoomObj ZoomTool;
    public SelectionObj SelectionTool;
    public XYBoxXLineXYLine ManualIntegrationTool;
    public SpectrumObj SpectrumTool;
    public SpectrumObj SpectrumSelectedTool;
    public PeakSpectrumObj PeakSpectrumTool;
    public BackgroundSpectrumObj BackgroundSpectrumTool;
    /// <summary>
    /// Pairs each peak with the polygon that FillPeak2 fills. UpdatePeaks empties it before new
    /// shapes are queued, so entries for replaced shapes are dropped.
    /// </summary>
    private readonly ConcurrentQueue<Tuple<Peak, PolyObj>> _fillPeakQueue;
    /// <summary>
    /// Holds the most recently started fill task; each FillPeak call replaces it.
    /// </summary>
    private Task _fillPeakTask;
    private Chromatogram _chromatogram;
    public ChromPlot Plot;
    /// <summary>
    /// Backing field of ActiveTool. Writing it directly skips the setter's step that hides the
    /// previous tool.
    /// </summary>
    public IChromTool _activeTool;
    public PaintBox MainTitle;
    public PaintBox SubTitle;
    public ChromToolType Tool;
    /// <summary>
    /// Pens for the selected-sample frame and the frozen separation line drawn in
    /// DrawSelectionRectangle and DrawFrozenSeparationLine.
    /// </summary>
    private readonly Pen _selectionPen = new Pen(Color.LightSkyBlue, 2f);
    private readonly Pen _frozenPen = new Pen(Color.DimGray, 2f);
    /// <summary>
    /// Source of the reference sample, the current peak and the sample selection that several
    /// methods read.
    /// </summary>
    private readonly Batch _batch;

    /// <summary>
    /// Styling comes first through the chained constructor. Plot is assigned before Chromatogram
    /// because the setter ends in label measuring through Plot, and SetMainTitle reads Plot.Font.
    /// The tools are built only after the curves exist.
    /// </summary>
    public PlotPane(ChromPlot plot, Chromatogram chromatogram, float fontSize) : this(chromatogram.Batch, fontSize)
    {
      Plot = plot;
      Chromatogram = chromatogram;
      ZoomTool = new ZoomObj(this);
      SelectionTool = new SelectionObj(this);
      ManualIntegrationTool = new ManualIntegrationObj(this);
      SpectrumTool = new SpectrumObj(this);
      SpectrumSelectedTool = new SpectrumObj(this);
      PeakSpectrumTool = new PeakSpectrumObj(this);
      BackgroundSpectrumTool = new BackgroundSpectrumObj(this);
      // Removes the "Type" title that the chained constructor set.
      YAxis.Title.Text = null;
      // Keeps only the file name without folder or extension, e.g. "C:\data\run01.d" gives
      // "run01", followed by the sample name.
      string title = Path.GetFileNameWithoutExtension(chromatogram.Sample.DataFile.FileName);
      SetMainTitle(title + " " + chromatogram.Sample.SampleName, Color.DimGray);
      // A null description becomes an empty subtitle.
      SetSubTitle(chromatogram.Description ?? "", chromatogram.Color);
    }

    /// <summary>
    /// Always replaces the title box and disposes the old one first. Plot must already be set,
    /// since its font family is read.
    /// </summary>
    public void SetMainTitle(string text, Color color)
    {
      MainTitle?.Dispose();
      MainTitle = new PaintBox
      {
        Text = text,
        Font = new Font(Plot.Font.FontFamily, 8f, FontStyle.Regular),
        Brush = new SolidBrush(color),
        PlotPane = this,
        StringFormat = new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Near
        }
      };
      // Repaints only the title band above the chart.
      Plot?.Invalidate(Rectangle.Round(TitleRect()));
    }

    public void SetSubTitle(string text, Color color)
    {
      // An unchanged text returns at once, so a new colour alone is not applied.
      if (SubTitle?.Text == text) return;
      SubTitle?.Dispose();
      SubTitle = new PaintBox
      {
        Text = text,
        Font = new Font(Plot.Font.FontFamily, 8f, FontStyle.Regular),
        Brush = new SolidBrush(color),
        PlotPane = this,
        StringFormat = new StringFormat
        {
          LineAlignment = StringAlignment.Center,
          Alignment = StringAlignment.Far
        }
      };
      Plot?.Invalidate(Rectangle.Round(TitleRect()));
    }

    /// <summary>
    /// Sets up styling only and adds no curves. The 22-unit top margin leaves the band that
    /// TitleRect measures and DrawTitle paints.
    /// </summary>
    public PlotPane(Batch batch, float fontSize)
    {
      _batch = batch;
      YAxis.Title.Text = "Type";
      _fillPeakQueue = new ConcurrentQueue<Tuple<Peak, PolyObj>>();
      Border.IsVisible = false;
      Margin.All = 2f;
      Margin.Top = 22f;
      Margin.Bottom = 5f;
      Title.IsVisible = false;
      X2Axis.IsVisible = false;
      Y2Axis.IsVisible = false;
      Border.IsVisible = false;
      YAxis.Scale.FontSpec.Size = fontSize;
      XAxis.Scale.FontSpec.Size = fontSize;
      Chart.Border.IsVisible = false;
      Title.IsVisible = false;
      foreach (Axis axis in new Axis[] { XAxis, YAxis })
      {
        axis.IsVisible = true;
        axis.Color = Color.DimGray;
        axis.MajorGrid.IsZeroLine = false;
        axis.IsAxisSegmentVisible = true;
        axis.MajorGrid.IsVisible = false;
        axis.MajorGrid.Color = Color.DimGray;
        axis.Scale.FontSpec.FontColor = Color.DimGray;
        axis.Title.IsVisible = false;
        axis.MajorTic.IsOpposite = false;
        axis.MajorTic.Color = Color.DimGray;
        axis.MinorTic.IsOpposite = false;
        axis.MinorTic.Color = Color.DimGray;
        axis.MajorTic.IsInside = false;
        axis.MinorTic.IsInside = false;
        // Near-zero grace lets the scale fit the data range almost exactly, with no extra margin.
        axis.Scale.MaxGrace = 1E-10;
        axis.Scale.MinGrace = 1E-10;
        axis.MajorGrid.DashOff = 0f;
        axis.MajorGrid.DashOn = 10f;
      }
      // Reserves at least 60 units of width for the Y axis scale labels.
      YAxis.MinSpace = 60;
      YAxis.Title.IsVisible = true;
      YAxis.Title.FontSpec.IsBold = false;
      YAxis.Title.FontSpec.FontColor = Color.DimGray;
      YAxis.Title.FontSpec.Size = fontSize;
      // Keeps font sizes fixed instead of scaling them with the pane size.
      IsFontsScaled = false;
    }

    public Chromatogram Chromatogram
    {
      get => _chromatogram;
      set
      {
        // The order matters. The main curve must sit at index 0 before the overlay check, and
        // UpdatePeaks finds the chromatogram through that curve's Tag.
        _chromatogram = value;
        CurveList.Clear();
        AddCurve(_chromatogram);
        OverlayReferenceSampleSignal();
        UpdatePeaks();
        AxisChange();
      }
    }

    public IChromTool ActiveTool
    {
      get => _activeTool;
      set
      {
        // Assigning the same tool does nothing. The previous tool is hidden, but the new one is
        // not made visible here.
        if (_activeTool == value) return;
        if (_activeTool != null)
          _activeTool.IsVisible = false;
        _activeTool = value;
      }
    }

    public bool HasSelection
    {
      get
      {
        // A selection counts only while the tool is visible and its X range is not empty.
        if (SelectionTool.IsVisible)
          if (!SelectionTool.DataRect.XRange.IsEmpty)
            return true;
        return false;
      }
    }

    public bool HasSelectionOrSelectedPeaks
    {
      get
      {
        if (SelectionTool.IsVisible)
          if (!SelectionTool.DataRect.XRange.IsEmpty)
            return true;
        // Also true when any peak of this chromatogram is selected or is the batch's current peak.
        if (Chromatogram.Peaks.Any(p => p.Selected || p == _batch.PeakList.Current)) return true;
        return false;
      }
    }

    public void UpdatePeaks()
    {
      // Pending fills are dropped before AddPeakFinderShape queues new ones. Labels, which also
      // redraw noise rectangles, are rebuilt before the axis change that hides overlaps.
      ClearFillPeakQueue();
      AddPeakFinderShape();
      UpdatePeakLabels();
      using (Graphics graphics = Plot?.CreateGraphics())
      {
        AxisChanged(graphics);
      }
    }

    private void AddCurve(Chromatogram chromatogram)
    {
      // X values pass through GetTicEquivalentFidRt, and Y values are used as they are. The Tag
      // lets other methods recover the chromatogram from CurveList[0].
      LineItem curve = AddCurve("",
        chromatogram.ChromatogramPoints.Xs.Select(d => chromatogram.GetTicEquivalentFidRt(d)).ToArray(),
        chromatogram.ChromatogramPoints.Ys, chromatogram.Color, SymbolType.None);
      curve.Tag = chromatogram;
      curve.Line.IsAntiAlias = true;
    }

    public void OverlayReferenceSampleSignal()
    {
      // Index 1 is kept for the overlay. With several curves: if there is no reference, or this
      // chromatogram is the reference, the overlay is hidden. If the same reference is already
      // shown, its visibility follows the user setting. Otherwise everything after index 0 is
      // removed and added again. With only the main curve, a curve is added only when the setting
      // is on and a different reference exists.
      if (CurveList.Count < 1) return;
      Chromatogram refChrom = _batch?.ReferenceSample?.GetChromatogram(Chromatogram.ChromatogramType);
      const int overlayIndex = 1;
      if (CurveList.Count > 1)
      {
        if (refChrom == null || refChrom == Chromatogram)
        {
          CurveList[overlayIndex].IsVisible = false;
          return;
        }
        if (CurveList[overlayIndex].Tag == refChrom)
        {
          CurveList[overlayIndex].IsVisible = AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal;
          return;
        }
        // Removes every curve after the first, Count−1 items starting at index 1, including any
        // extracted-ion curves.
        CurveList.RemoveRange(overlayIndex, CurveList.Count - 1);
      }
      if (refChrom == Chromatogram)
        return;
      if (!AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal)
        return;
      if (refChrom == null)
        return;
      // Unlike the main curve, the overlay's X values are used as stored.
      LineItem curve = AddCurve("", refChrom.ChromatogramPoints.Xs, refChrom.ChromatogramPoints.Ys,
        refChrom.Color, SymbolType.None);
      curve.Line.Color = Color.FromArgb(150, Color.DarkRed);
      curve.Line.Style = DashStyle.DashDotDot;
      curve.Line.Width = 1f;
      curve.Tag = refChrom;
      curve.Line.IsAntiAlias = true;
      Plot.Invalidate();
    }

    public void UpdateNoiseRects()
    {
      // Old noise rectangles and curves tagged "DecoPeakChrom" are removed every time, even when
      // the setting is off, so turning the setting off clears them and repeated calls do not
      // stack.
      GraphObj[] noiseObj = GraphObjList.Where(o => o is NoiseRectObj).ToArray();
      GraphObjList.RemoveAll(o => noiseObj.Contains(o));
      CurveList.RemoveAll(c =>
      {
        if (!(c.Tag is string tag)) return false;
        return string.Equals(tag, "DecoPeakChrom");
      });

      if (!AppSettings.Instance.User.ChromatogramShowNoiseRegions) return;

      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return;
      List<Peak> selectedPeakLineup;
      // Chromatogram-wide noise ranges are drawn in yellow.
      if (!string.IsNullOrWhiteSpace(chromatogram.ChromNoiseRangesString))
      {
        List<DataRange> rects = GetNoiseRects(chromatogram.ChromNoiseRangesString);
        foreach (DataRange dataRange in rects)
        {
          DrawNoiseRange(dataRange, Color.Yellow);
        }
      }
      // Without a current peak, only the chromatogram-wide ranges are shown.
      if (_batch.PeakList.Current == null) return;
      selectedPeakLineup = _batch.PeakList.Current.Lineup.Peaks;
      // Only peaks of this chromatogram that belong to the current peak's lineup get their own
      // ranges; Intersect compares with default equality.
      foreach (Peak peak in chromatogram.Peaks.Intersect(selectedPeakLineup).ToList())
      {
        if (!string.IsNullOrWhiteSpace(peak.PeakNoiseRangesString))
        {
          List<DataRange> rects = GetNoiseRects(peak.PeakNoiseRangesString);
          foreach (DataRange dataRange in rects)
          {
            DrawNoiseRange(dataRange, Color.GreenYellow);
          }
        }
        if (peak.Deconvoluted)
        {
          // The window runs from Rt minus the before-offset to Rt plus the after-offset. For
          // example, Rt 10 with offsets 0.2 and 0.3 gives 9.8 to 10.3.
          DataRange dataRange = new DataRange(peak.Rt - AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteBeforePeak, peak.Rt + AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteAfterPeak);
          Analyzer analyzer = new Analyzer(peak.Chromatogram.Sample);
          // The cast to ushort drops fractions, so 73.9 becomes 73.
          List<ushort> extractedMasses = peak.Spectrum.SpectrumPoints.DominantMasses.Select(m => (ushort)m).ToList();
          List<Chromatogram> extractedChrom = analyzer.GetExtractedIons(dataRange.Min, dataRange.Max, true, extractedMasses);
          if (extractedChrom.Any())
          {
            // Only the first extracted chromatogram is drawn, as a solid dark blue line with X
            // values used as stored.
            ChromatogramPoints chromPoints = extractedChrom[0].ChromatogramPoints;
            LineItem curve = AddCurve("", chromPoints.Xs, chromPoints.Ys, Color.DarkBlue, SymbolType.None);
            curve.Line.Color = Color.FromArgb(255, Color.DarkBlue);
            curve.Line.Style = DashStyle.Solid;
            curve.Line.Width = 2f;
            curve.Tag = "DecoPeakChrom";
            curve.Line.IsAntiAlias = true;
          }
          // Deconvolution noise ranges are drawn in blue.
          List<DataRange> rects = GetNoiseRects(peak.DeconvoluteNoiseRangesString);
          foreach (DataRange noiseRect in rects)
          {
            DrawNoiseRange(noiseRect, Color.Blue);
          }
        }
      }
    }

    /// <summary>
    /// Parses space-separated "min-max" pairs. For example, "1.5-2.0 3-3.4" gives two ranges. Parts
    /// without exactly one dash, such as "-1-2", or with a value that fails to parse are skipped.
    /// Parsing follows the current culture's number format. Null or blank input gives an empty
    /// list.
    /// </summary>
    private List<DataRange> GetNoiseRects(string rangesString)
    {
      List<DataRange> list = new List<DataRange>();

      if (string.IsNullOrWhiteSpace(rangesString)) return list;

      string[] rectangleRanges = rangesString.Split(' ');
      foreach (string rectangleRange in rectangleRanges)
      {
        string[] rectangleValues = rectangleRange.Split('-');
        if (rectangleValues.Length == 2)
        {
          if (double.TryParse(rectangleValues[0], out double min) && double.TryParse(rectangleValues[1], out double max))
          {
            list.Add(new DataRange(min, max));
          }
        }
      }
      return list;
    }

    /// <summary>
    /// Each range becomes one NoiseRectObj, which UpdateNoiseRects later finds by its type.
    /// </summary>
    private void DrawNoiseRange(DataRange range, Color color)
    {
      NoiseRectObj box = new NoiseRectObj(range, color);

      GraphObjList.Add(box);
    }

    public void UpdatePeakLabels()
    {
      // Noise rectangles are refreshed together with labels, so any label update also redraws
      // them.
      UpdateNoiseRects();

      // Old labels are removed first, so each peak ends up with exactly one label.
      RemoveGraphObjects(PeakGraphObjectType.Label);
      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return;
      bool hasValidRi = chromatogram.RiCalPoints?.IsValid ?? false;
      foreach (Peak peak in chromatogram.Peaks.ToArray())
      {
        double labelHeight;
        // Deconvoluted peaks are placed at their own height. Other peaks use the highest curve
        // point between the indices nearest Rt−0.01 and Rt+0.01. For example, indices 100 to 103
        // take Ys 100–102, and equal indices still take one point.
        if (peak.Deconvoluted)
        {
          labelHeight = peak.Height;
        }
        else
        {
          int from = chromatogram.ChromatogramPoints.NearestIndexBy(peak.Rt - 0.01);
          int to = chromatogram.ChromatogramPoints.NearestIndexBy(peak.Rt + 0.01);
          labelHeight = chromatogram.ChromatogramPoints.Ys.Skip(from).Take(Math.Max(to - from, 1)).Max();
        }
        // Rotations of 0, 45 and 90 choose the anchor alignment. Any other value keeps
        // Center/Left.
        int rotation = AppSettings.Instance.User.PeakLabelRotation;

        AlignV yAlign = AlignV.Center;
        AlignH xAlign = AlignH.Left;
        switch (rotation)
        {
          case 0:
            yAlign = AlignV.Bottom;
            xAlign = AlignH.Center;
            break;
          case 45:
            yAlign = AlignV.Bottom;
            xAlign = AlignH.Left;
            break;
          case 90:
            yAlign = AlignV.Center;
            xAlign = AlignH.Left;
            break;
        }

        // The anchor text (RI when calibration is valid and positive, otherwise Rt) is replaced
        // below by labelObj.Text. It still sets up the object.
        PeakLabelObj labelObj = new PeakLabelObj(hasValidRi && peak.Ri > 0 ? $"{peak.Ri:F0}" : $"{peak.Rt:F2}", Chromatogram.GetTicEquivalentFidRt(peak.Rt), labelHeight)
        {
          IsClippedToChartRect = true,
          Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Label),
          Peak = peak,
          Location =
          {
            AlignH = xAlign,
            AlignV = yAlign
          },
          FontSpec =
          {
            StringAlignment = StringAlignment.Center,
            Fill = { IsVisible = true, Color = Color.FromArgb(200, Color.White) }
          }
        };
        labelObj.FontSpec.Border.IsVisible = false;
        labelObj.FontSpec.Angle = rotation;
        labelObj.FontSpec.FontColor = Color.DimGray;
        labelObj.FontSpec.Size = 10f;
        labelObj.FontSpec.DropShadowColor = Color.White;
        labelObj.FontSpec.IsDropShadow = false;
        labelObj.FontSpec.Family = "Tahoma";

        // One part comes from the chosen label kind, and the name is appended when PeakLabelName
        // is on. In that case the Name and CompoundName kinds add nothing, so the name is not
        // shown twice. RI is shown only above 1. For example, RetentionTime with the name on gives
        // "12.34  Toluene".
        List < string > labelParts = new List<string>();
        switch (AppSettings.Instance.User.PeakLabel)
        {
          case PeakLabels.Name:
            if (!AppSettings.Instance.User.PeakLabelName && !string.IsNullOrWhiteSpace(peak.Name))
              labelParts.Add(peak.Name);
            break;
          case PeakLabels.CompoundName:
            if (!AppSettings.Instance.User.PeakLabelName && !string.IsNullOrWhiteSpace(peak.CompoundName))
              labelParts.Add(peak.CompoundName);
            break;
          case PeakLabels.RetentionTime:
            labelParts.Add($"{peak.Rt:0.00}");
            break;
          case PeakLabels.Ri:
            if (peak.Ri > 1)
              labelParts.Add($"{peak.Ri:0}");
            break;
          case PeakLabels.Response:
            labelParts.Add($"{peak.Response:0}");
            break;
          case PeakLabels.RespPercent:
            labelParts.Add($"{peak.ResponsePercent:0.000}");
            break;
          case PeakLabels.Area:
            labelParts.Add($"{peak.MultipliedArea:0}");
            break;
          case PeakLabels.Height:
            labelParts.Add($"{peak.Height:0}");
            break;
          case PeakLabels.SimpleArea:
            labelParts.Add($"{peak.Area:0}");
            break;
          case PeakLabels.Amount:
            labelParts.Add($"{peak.Amount:0.0000}");
            break;
        }
        if (AppSettings.Instance.User.PeakLabelName && !string.IsNullOrWhiteSpace(peak.Name))
          labelParts.Add(peak.Name);
        // With no parts, the label text is empty.
        labelObj.Text = string.Join("  ", labelParts);
        GraphObjList.Add(labelObj);
      }
    }

    /// <summary>
    /// Estimates each label's size in data units and hides any label whose box meets one already
    /// kept. The per-character width is half the measured width of "69". The box width uses the
    /// text height and the box height uses width × length, which suits upright text. Pixels are
    /// converted through the scale-to-chart ratio and shrunk by 0.9. For example, 6 px per
    /// character × 5 characters = 30 px, and on a 300 px chart spanning 1000 units this gives 100 ×
    /// 0.9 = 90.
    /// </summary>
    public void HideOverlappingPeakLabels()
    {
      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return;

      // The cast requires every label-tagged object to be a TextObj.
      List<TextObj> textObjs = GraphObjList.ToList().Where(o => o.Tag is GraphObjectPeakTag tag && tag.PeakGraphObjectType == PeakGraphObjectType.Label).Cast<TextObj>().ToList();
      if (textObjs.Count < 1) return;

      TextObj textObj = textObjs.FirstOrDefault();
      if (textObj == null) return;
      SizeF sizeF;
      using (Graphics graphics = Plot.CreateGraphics())
      {
        Font scaledFont = textObj.FontSpec.GetFont(CalcScaleFactor());
        sizeF = graphics.MeasureString("69", scaledFont);
        sizeF.Width /= 2f;
      }
      DataRect scaleRect = GetScaleRect();
      foreach (TextObj labelObj in textObjs)
      {
        labelObj.Location.Width = sizeF.Height * scaleRect.Width / Chart.Rect.Width * 0.9;
        labelObj.Location.Height = sizeF.Width * labelObj.Text.Length * scaleRect.Height / Chart.Rect.Height * 0.9;
      }

      // Sorts by descending |Y| so labels higher on the curve are kept first and lower ones give
      // way.
      textObjs.Sort((l, r) => System.Math.Sign(Math.Abs(r.Location.Y) - Math.Abs(l.Location.Y)));
      List<RectangleF> rects = new List<RectangleF>();
      foreach (GraphObj o in textObjs)
      {
        Location loc = o.Location;
        var rect = loc.Rect;
        // Top-aligned labels have their box moved by its height before the overlap test.
        if (loc.AlignV == AlignV.Top)
          rect.Offset(0, -rect.Height);
        bool intersect = rects.Any(r => r.IntersectsWith(rect));
        o.IsVisible = !intersect;
        if (!intersect)
          rects.Add(rect);
      }
    }

    /// <summary>
    /// Objects are selected by tag: a GraphObjectPeakTag of one of the given types here, and a
    /// plain int tag in the overload below.
    /// </summary>
    public GraphObj[] GetGraphObjects(params PeakGraphObjectType[] types)
    {
      return GraphObjList.Where(o => o.Tag is GraphObjectPeakTag peak && types.Contains(peak.PeakGraphObjectType)).ToArray();
    }

    public GraphObj[] GetGraphObjects(params int[] indices)
    {
      return GraphObjList.Where(o => o.Tag is int index && indices.Contains(index)).ToArray();
    }

    public void RemoveGraphPointObjects()
    {
      // Tag 1 marks the spectrum tick lines added by AddSpectrumLines.
      GraphObj[] objs = GetGraphObjects(1);
      GraphObjList.RemoveAll(o => objs.Contains(o));
    }

    public void RemoveGraphObjects(params PeakGraphObjectType[] types)
    {
      GraphObj[] objs = GetGraphObjects(types);
      GraphObjList.RemoveAll(o => objs.Contains(o));
    }

    public void AddPeakFinderShape()
    {
      // Shapes and baselines are rebuilt from scratch. Deconvoluted peaks get a fill only, with a
      // visible border.
      RemoveGraphObjects(PeakGraphObjectType.Shape, PeakGraphObjectType.Baseline);

      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return;

      foreach (Peak peak in chromatogram.Peaks)
      {
        FillPeak(peak);
        if (!peak.Deconvoluted)
          DrawPeakBaseline(peak);
      }
    }

    /// <summary>
    /// The polygon is added at once without points and filled later by FillPeak2. Each call starts
    /// another Task.Run. Several workers may drain the same queue, and TryDequeue gives each entry
    /// to only one of them.
    /// </summary>
    private void FillPeak(Peak peak)
    {
      Color c = Color.FromArgb(40, peak.Color);
      PolyObj polyObj = new PolyObj
      {
        IsClosedFigure = true,
        Border = new Border { Width = 1, Color = Color.FromArgb(peak.Deconvoluted? 100 : 40, peak.Color), IsVisible = peak.Deconvoluted },
        Fill = new Fill(c),
        ZOrder = ZOrder.E_BehindCurves,
        Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Shape),
        IsClippedToChartRect = true
      };
      GraphObjList.Add(polyObj);
      _fillPeakQueue.Enqueue(new Tuple<Peak, PolyObj>(peak, polyObj));
      _fillPeakTask = Task.Run(FillPeak2);
    }

    private void FillPeak2()
    {
      while (_fillPeakQueue.Count > 0)
      {
        if (_fillPeakQueue.TryDequeue(out Tuple<Peak, PolyObj> shapeData))
        {
          Peak peak = shapeData.Item1;
          // Deleted peaks are skipped, and their polygons stay without points.
          if (peak.Deleted) continue;
          List<DataPoint> dataPts = peak.ChromatogramPoints?.DataPoints.ToList();
          if (dataPts != null)
            shapeData.Item2.Points = dataPts.Select(p => new PointD(Chromatogram.GetTicEquivalentFidRt(p.X),
              p.Y * (peak.Multiplier ?? 1))).ToArray();
        }
      }
      // The shapes are filled on a worker; the repaint is asked for on the control's thread.
      Plot.BeginInvoke(new Action(Plot.Invalidate));
    }

    /// <summary>
    /// Drains the queue without processing it. Polygons already in GraphObjList keep whatever
    /// points they have.
    /// </summary>
    private void ClearFillPeakQueue()
    {
      while (!_fillPeakQueue.IsEmpty) _fillPeakQueue.TryDequeue(out _);
    }

    private void DrawPeakBaseline(Peak peak)
    {
      // An open red path from the end top down to the end baseline, across to the start baseline,
      // then up to the start top, drawn in front of the curves.
      PolyObj polyObj = new PolyObj(new List<PointD>
      {
        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.EndX), peak.EndY),
        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.EndX), peak.EndBl),
        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.StartX), peak.StartBl),
        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.StartX), peak.StartY)
      }.ToArray(), Color.Red, Color.FromArgb(0, Color.White))
      {
        IsClosedFigure = false,
        IsClippedToChartRect = true,
        ZOrder = ZOrder.A_InFront,
        Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Baseline),
        Border = { Width = 1 }
      };
      GraphObjList.Add(polyObj);
    }

    public void HighlightPeak(Peak p)
    {
      if (p == null) return;

      // Each call adds another dotted vertical line. Earlier ones go away only through
      // RemoveGraphObjects with the Highlight type.
      LineObj selectedPeak = LinePeak(p, PeakGraphObjectType.Highlight);
      Color color = Color.FromArgb(200, Color.Black);

      selectedPeak.Line.Style = DashStyle.Dot;
      selectedPeak.Line.DashOn = 2;
      selectedPeak.Line.DashOff = 5;
      selectedPeak.Line.Width = 2;
      selectedPeak.Line.IsAntiAlias = true;
      selectedPeak.Line.Color = color;
      selectedPeak.ZOrder = ZOrder.E_BehindCurves;
    }

    private LineObj LinePeak(Peak peak, PeakGraphObjectType peakGraphObjectType)
    {
      if (peak == null) return null;
      Color color = Color.FromArgb(40, peak.Color);
      double rt = Chromatogram.GetTicEquivalentFidRt(peak.Rt);
      // X is in scale units and Y is a chart fraction from 0 to 1, so the line spans the full
      // chart height at the mapped Rt.
      LineObj peakLine = new LineObj(color, rt, 0, rt, 1)
      {
        Location = { CoordinateFrame = CoordType.XScaleYChartFraction },
        ZOrder = ZOrder.E_BehindCurves,
        Tag = new GraphObjectPeakTag(peak, peakGraphObjectType),
        IsClippedToChartRect = true
      };
      GraphObjList.Add(peakLine);
      return peakLine;
    }

    public void AxisChanged(Graphics graphics)
    {
      // Label boxes depend on the scale, so overlaps are rechecked after every axis change.
      AxisChange(graphics);
      HideOverlappingPeakLabels();
    }

    /// <summary>
    /// Only the axes named by axisSelection are changed; the other keeps its current range.
    /// </summary>
    public void SetScaleRect(DataRect dataRect, AxisSelection axisSelection)
    {
      if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
      {
        XAxis.Scale.Min = dataRect.Left;
        XAxis.Scale.Max = dataRect.Right;
      }
      if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
      {
        YAxis.Scale.Min = dataRect.Bottom;
        YAxis.Scale.Max = dataRect.Top;
      }
      DoAxisChange();
      Plot?.Invalidate(Rectangle.Round(Rect));
    }

    public DataRect GetScaleRect()
    {
      return new DataRect(XAxis.Scale.Min, YAxis.Scale.Min, XAxis.Scale.Max, YAxis.Scale.Max);
    }

    public DataRect GetDataMinMax(DataRange includeRange, DataRange excludeRange)
    {
      // The extremes start inverted so any matching point replaces them. With no matching point,
      // the result stays at these sentinel values.
      DataRect dataRect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
      CurveItem curve = CurveList.FirstOrDefault();
      if (curve == null) return dataRect;
      // Only the first curve counts, so the overlay and extracted-ion curves do not affect the
      // range.
      DataRect curveRect = GetDataMinMax(curve, includeRange, excludeRange);
      dataRect.X1 = Math.Min(curveRect.X1, dataRect.X1);
      dataRect.X2 = Math.Max(curveRect.X2, dataRect.X2);
      dataRect.Y1 = Math.Min(curveRect.Y1, dataRect.Y1);
      dataRect.Y2 = Math.Max(curveRect.Y2, dataRect.Y2);
      return dataRect;
    }

    public DataRect GetDataMinMax(CurveItem curve, DataRange includeRange, DataRange excludeRange)
    {
      DataRect result = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
      for (int index = 0; index < curve.Points.Count; ++index)
      {
        PointPair pointPair = curve.Points[index];
        // A point counts when includeRange contains its X and excludeRange does not.
        if (includeRange.Include(pointPair.X) && !excludeRange.Include(pointPair.X))
        {
          result.X1 = Math.Min(result.X1, pointPair.X);
          result.X2 = Math.Max(result.X2, pointPair.X);
          result.Y1 = Math.Min(result.Y1, pointPair.Y);
          result.Y2 = Math.Max(result.Y2, pointPair.Y);
        }
      }
      return result;
    }

    public RectangleF GetSectionRect(PlotSection section)
    {
      switch (section)
      {
        case PlotSection.Chart:
          return Chart.Rect;
        case PlotSection.Origin:
          return OriginRect();
        case PlotSection.XAxis:
          return XAxisRect();
        case PlotSection.YAxis:
          return YAxisRect();
        case PlotSection.Title:
          return TitleRect();
        default:
          return RectangleF.Empty;
      }
    }

    /// <summary>
    /// The band under the chart, 4 px short of the pane bottom, reaching from the chart's left
    /// edge.
    /// </summary>
    public RectangleF XAxisRect()
    {
      RectangleF rect = Chart.Rect;
      rect.Y = Chart.Rect.Y + Chart.Rect.Height;
      rect.Height = Rect.Bottom - Chart.Rect.Bottom;
      rect.Height -= 4f;
      rect.Width = Rect.Width - Chart.Rect.Left;
      return rect;
    }

    /// <summary>
    /// The band left of the chart, stretched 8 px above the chart top.
    /// </summary>
    public RectangleF YAxisRect()
    {
      RectangleF rect = Chart.Rect;
      rect.X = 0;
      rect.Width = Chart.Rect.Left;
      rect.Height += 8;
      rect.Y -= 8;
      return rect;
    }

    /// <summary>
    /// The bottom-left corner below the Y axis band and left of the X axis band.
    /// </summary>
    public RectangleF OriginRect()
    {
      RectangleF rect = Rect;
      rect.Width = Chart.Rect.Left;
      rect.Y = Chart.Rect.Y + Chart.Rect.Height;
      rect.Height = Rect.Bottom - Chart.Rect.Bottom;
      rect.Height -= 4f;
      return rect;
    }

    /// <summary>
    /// The strip between the pane top and the chart top, sized by the 22-unit top margin.
    /// </summary>
    public RectangleF TitleRect()
    {
      RectangleF rect = Rect;
      rect.Height = Chart.Rect.Top - Rect.Top;
      return rect;
    }

    /// <summary>
    /// The order decides overlaps. YAxisRect reaches 8 px into the title band, and testing it
    /// before TitleRect gives that strip to the Y axis.
    /// </summary>
    public PlotSection GetSection(Point pt)
    {
      if (Chart.Rect.Contains(pt))
        return PlotSection.Chart;
      if (OriginRect().Contains(pt))
        return PlotSection.Origin;
      if (XAxisRect().Contains(pt))
        return PlotSection.XAxis;
      if (YAxisRect().Contains(pt))
        return PlotSection.YAxis;
      return TitleRect().Contains(pt) ? PlotSection.Title : PlotSection.None;
    }

    public void ZoomOutY()
    {
      // A visible selection limits the Y fit to its X range; otherwise the current X scale is
      // used.
      if (SelectionTool.IsVisible)
      {
        ZoomOutY(SelectionTool.DataRect.XRange);
        return;
      }

      ZoomOutY(GetScaleRect().XRange);
    }

    public void ZoomOutY(DataRange xRange)
    {
      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return;
      double xMax = XAxis.Scale.Max;
      double xMin = XAxis.Scale.Min;
      // When the X scale is exactly 0 to 1.1, the upper bound is lifted to double.MaxValue so an
      // empty xRange covers all data.
      if (Math.Abs(xMin) < 1E-10 && Math.Abs(xMax - 1.1) < 1E-10)
        xMax = double.MaxValue;

      DataRange range = !xRange.IsEmpty ? xRange : new DataRange(xMin, xMax);

      BrilaTro.Data.ZoomRange zoomRange = AppSettings.Instance.Common.ZoomSettings.GetZoomRange(chromatogram.ChromatogramType);
      // A configured solvent window is left out of the fit; otherwise nothing is excluded.
      DataRange ignoreRange = zoomRange?.IgnoreSolvent == true
        ? new DataRange(zoomRange.SolventBegin, zoomRange.SolventEnd)
        : DataRange.ZeroAndEmpty;

      DataRect dataRect = GetDataMinMax(range, ignoreRange);

      // The bottom is pinned to 0 when a deconvoluted peak lies in the range.
      if (chromatogram.Peaks.Any(p => p.Deconvoluted && range.Include(p.Rt)))
      {
        dataRect.Y1 = 0;
      }

      if (double.IsInfinity(dataRect.Height))
        return;
      // Pads 5% of the height below and 20% above. For example, data from 0 to 1000 gives a scale
      // of −50 to 1200.
      YAxis.Scale.Min = dataRect.Bottom - dataRect.Height / 20.0;
      YAxis.Scale.Max = dataRect.Top + dataRect.Height / 5.0;
      DoAxisChange();
    }

    private void DoAxisChange()
    {
      try
      {
        // AxisChange failures are ignored so that label hiding still runs.
        AxisChange();
      }
      catch { }
      HideOverlappingPeakLabels();
    }

    internal void DrawTitle(Graphics graphics, int yOffset)
    {
      // The brush set in SetMainTitle is replaced on every draw: red for a reference sample, dim
      // gray otherwise.
      MainTitle.Brush = Chromatogram.Sample.IsReferenceSample ? Brushes.Red : Brushes.DimGray;
      MainTitle.Draw(graphics, yOffset);
      SubTitle.Draw(graphics, yOffset);
    }

    public void DrawSelectionRectangle(Graphics graphics)
    {
      // The frame is inset by 1 px and shortened by 2 px, and is drawn only when this pane's
      // sample is in the batch's selection.
      Rectangle rect = Rectangle.Round(Rect);
      rect.Inflate(-1, -1);
      rect.Height -= 2;
      if (_batch.SampleList.Selection.Contains(Chromatogram.Sample))
        graphics.DrawRectangle(_selectionPen, rect);
    }

    public void DrawFrozenSeparationLine(Graphics graphics)
    {
      Rectangle rect = Rectangle.Round(Rect);
      // A line along the pane's bottom pixel row.
      graphics.DrawLine(_frozenPen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
    }

    public DataRange SelectedRange()
    {
      Chromatogram chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
      if (chromatogram == null) return DataRange.ZeroAndEmpty;
      // Selection bounds pass through GetTicEquivalentFidRt. A hidden selection gives the full
      // range instead.
      double xmin = chromatogram.GetTicEquivalentFidRt(SelectionTool.DataRect.XRange.Min);
      double xmax = chromatogram.GetTicEquivalentFidRt(SelectionTool.DataRect.XRange.Max);
      DataRange range = new DataRange(xmin, xmax);
      return SelectionTool.IsVisible ? range : DataRange.Full;
    }

    public DataRange SpectrumSelectedRange()
    {
      // A hidden spectrum tool gives ZeroAndEmpty.
      return SpectrumTool.IsVisible ? SpectrumTool.DataRect.XRange : DataRange.ZeroAndEmpty;
    }

    public void DrawQuantNotFoundPeaks(Graphics g, int yOffset)
    {
      // Only spectrum-type chromatograms show quantitation peaks that were not found. Rows must be
      // valid and inside the visible X scale.
      if (Chromatogram?.ChromatogramType != ChromatogramType.Average_PDA_Spectra_Ordinate_Spectrum) return;
      Sample sample = Chromatogram?.Sample;
      if (sample == null) return;
      List<QuantitationDataSet.PeakRow> peaks = sample.GetQuantNotFoundPeaks()?.Where(p => p.IsValid()).Where(p => p.RetentionTime >= XAxis.Scale.Min && p.RetentionTime <= XAxis.Scale.Max).ToList();
      if (peaks == null) return;

      foreach (QuantitationDataSet.PeakRow peak in peaks)
      {
        // The anchor is the peak's retention time at the bottom of the Y scale, so names read
        // upward from the axis.
        PointF loc = Location.Transform(this, peak.RetentionTime, YAxis.Scale.Min, CoordType.AxisXYScale);
        StringFormat stringFormat = new StringFormat
        {
          Alignment = StringAlignment.Near,
          LineAlignment = StringAlignment.Center
        };

        Matrix transform = g.Transform;
        Matrix matrix = new Matrix();

        // The offset is added before rotating so the pivot matches the shifted text position. The
        // rotation matrix replaces the current transform, which is restored after each name.
        loc.Y += yOffset;
        matrix.RotateAt(-90.0f, loc);
        g.Transform = matrix;
        g.DrawString(peak.GetTargetCompoundRowParent().CompoundName, _quantNotFoundPeaksFont, _quantNotFoundPeaksBrush, loc, stringFormat);
        g.Transform = transform;
      }
    }

    public void AddSpectrumLines()
    {
      // Old tick lines are removed even when the chromatogram type does not match, so the lines
      // disappear for other types.
      RemoveGraphPointObjects();
      if (Chromatogram.ChromatogramType != ChromatogramType.Average_PDA_Spectra_Ordinate_Spectrum)
        return;
      foreach (double x in Chromatogram.ChromatogramPoints.Xs)
      {
        // One faint tick per stored X value, used without mapping. It spans chart fractions 0.95
        // to 1, the bottom 5% of the chart.
        LineObj lineObj = new LineObj(Color.FromArgb(50, Color.Black), x, 1, x, 0.95)
        {
          Location = { CoordinateFrame = CoordType.XScaleYChartFraction },
          ZOrder = ZOrder.E_BehindCurves,
          IsClippedToChartRect = true,
          Tag = 1
        };
        GraphObjList.Add(lineObj);
      }
    }
  }
}
