/*
 * A ZedGraph chart control for one or more stacked panes that replaces the library's own zoom and
 * pan with custom mouse handling. OnMouseDown records the press event, the pane and a snapshot of
 * its scale. OnMouseMove then draws a zoom or selection box inside the chart, or hands axis-strip
 * drags to ProcessZoomAndPan, which rescales or pans that axis from the snapshot. OnMouseUp
 * applies a zoom box, or, for a still right click, arms a timer that later opens the selection
 * context menu. X ranges are kept in step across panes, axis pans and X changes made through
 * SetScaleRect are clamped to the per-pane ScaleLimits, and double-clicks undo zooms or refit
 * axes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using ZedGraph;

namespace BrilaTro
{
    public class Plot : ZedGraphControl
    {
        /// <summary>
        /// Uses a font size of 10 for the pane's axis labels and info text when no size is given.
        /// </summary>
        public Plot() : this(10)
        {
        }

        /// <summary>
        /// Point size for axis scales, axis titles and the info text objects; read again whenever
        /// CreateInfoObject runs.
        /// </summary>
        public float FontSize;
        /// <summary>
        /// Shown on a right press inside a visible box, or by the double-click timer after a still
        /// right click; null disables both.
        /// </summary>
        public ContextMenuStrip SelectionContextMenuStrip;
        /// <summary>
        /// Per-pane bounds for panning, for the X range shared by SetScaleRect(rect, ...), for
        /// ApplyLimits and for full zoom-out. InitPaneObjects resets every entry, so limits must be
        /// set again after panes are added.
        /// </summary>
        public Dictionary<GraphPane, DataRect> ScaleLimits = new Dictionary<GraphPane, DataRect>();

        /// <summary>
        /// True while the hit point lies in the X-axis strip below the chart; drives the highlight,
        /// the tooltip and the axis drag mode.
        /// </summary>
        public bool MouseInX;
        public bool MouseInY;
        /// <summary>
        /// The press that started the current gesture; it is cleared whenever a move arrives with
        /// no button held, and a null value means no drag is in progress.
        /// </summary>
        public MouseEventArgs DownEvent;
        /// <summary>
        /// Last mouse event seen; OnKeyDown and OnKeyUp replay it, and the double-click timer
        /// compares its location with ClickEvent.
        /// </summary>
        public MouseEventArgs MoveEvent;
        public MouseEventArgs ClickEvent;
        public KeyEventArgs KeyEvent;
        /// <summary>
        /// Scale of the pressed pane captured at mouse-down; axis zoom and pan are always computed
        /// from this snapshot, so each move sets the absolute result for the whole drag rather than
        /// adding to the previous step.
        /// </summary>
        public DataRect MouseDownScaleRect;
        private readonly ToolTip _toolTip;
        /// <summary>
        /// One hidden overlay of each kind per pane, created once by InitPaneObjects and found
        /// again through the pane as key.
        /// </summary>
        public Dictionary<GraphPane, LineObj> LineObjs = new Dictionary<GraphPane, LineObj>();
        public Dictionary<GraphPane, BoxObj> BoxObjs = new Dictionary<GraphPane, BoxObj>();
        public Dictionary<GraphPane, TextObj> InfoObjs = new Dictionary<GraphPane, TextObj>();
        /// <summary>
        /// Pane under the cursor on the previous ProcessZoomAndPan call, kept so its area can be
        /// repainted once the cursor moves to another pane.
        /// </summary>
        public GraphPane PrevPaneAtMousePosition;
        /// <summary>
        /// True only when the press landed inside a pane's chart rect; chart drags make boxes,
        /// while presses on axis strips (false) pan or scale the axis.
        /// </summary>
        public bool DownInChart;
        /// <summary>
        /// Pane where the last move without an action happened; a move over any other pane forces
        /// ActionType to None, so a drag that crosses panes draws nothing.
        /// </summary>
        public GraphPane ActivePane;
        public GraphPane MouseDownPane;
        public GraphPane MouseMovePane;
        /// <summary>
        /// When true, Y zoom-to-box and Y refit by double-click both force the Y minimum to 0.
        /// </summary>
        public bool FixYMinAtZero = false;
        private System.Windows.Forms.Timer _doubleClickTimeout;

        public ActionType ActionType;

        /// <summary>
        /// Time of the last zoom in or zoom-stack pop; the context-menu timer stays silent for 1000
        /// ms after it.
        /// </summary>
        public DateTime LastZoomAction;
        /// <summary>
        /// Smallest width and height ApplyLimits lets a pane's scale reach; it is also passed to
        /// DataRect.Multiply during axis zoom.
        /// </summary>
        public DataSize MinDataSize = new DataSize(10, 10);

        /// <summary>
        /// Raised during a left drag in the chart with the box's X span in data units, whenever
        /// that span exceeds 0.001.
        /// </summary>
        public event XRangeEventHandler XRangeSelectionChange;

        /// <summary>
        /// Divisor used twice on a label's measured width to get the height used for overlap tests;
        /// the value 2 gives a height of a quarter of the width.
        /// </summary>
        public double OverLapFactor = 2;

        public Plot(float fontSize)
        {
            FontSize = fontSize;
            InitializeComponent();

            MasterPane.Title.IsVisible = false;
            MasterPane.Border.IsVisible = false;

            // The built-in context menu, pan, wheel zoom and box zoom are all switched off,
            // because the overrides below handle every gesture; the button assignments have no
            // effect while those flags are false.
            IsShowContextMenu = false;
            ZoomButtons = MouseButtons.Right;
            PanButtons = MouseButtons.Left;

            IsEnableHPan = false;
            IsEnableVPan = false;
            IsEnableWheelZoom = false;
            IsEnableZoom = false;

            // Tooltip text is set from OnPaint while the cursor is over an axis strip;
            // ProcessZoomAndPan turns the tooltip off while a button is held.
            _toolTip = new ToolTip()
            {
                InitialDelay = 2000,
                ReshowDelay = 2000,
                UseAnimation = true,
                UseFading = true
            };

            // Only the control's default pane is styled here; panes added later through AddPane
            // are added as they are passed in.
            InitPane(GraphPane, fontSize);
            SetupDoubleClickTimeoutTimer();
        }

        private void SetupDoubleClickTimeoutTimer()
        {
            _doubleClickTimeout = new System.Windows.Forms.Timer();
            // The extra 10 ms makes the timer fire only after the system's double-click window has
            // closed, so OnDoubleClick can stop it before a pending context menu appears.
            _doubleClickTimeout.Interval = SystemInformation.DoubleClickTime + 10;
            _doubleClickTimeout.Tick += DoubleClickTimeoutOnTick;
        }

        /// <summary>
        /// Adding a pane also calls InitPaneObjects, which clears every ScaleLimits entry,
        /// including those of panes that were already present.
        /// </summary>
        public void AddPane(GraphPane pane)
        {
            MasterPane.Add(pane);
            InitPaneObjects();
        }

        /// <summary>
        /// ScaleLimits is rebuilt for every pane, while the line, box and info objects are created
        /// only for panes that lack them, so each pane's GraphObjList gets exactly one of each no
        /// matter how often this runs.
        /// </summary>
        public void InitPaneObjects()
        {
            ScaleLimits.Clear();
            MasterPane.PaneList.ForEach(p =>
            {
                ScaleLimits[p] = new DataRect();
                if (!LineObjs.ContainsKey(p))
                {
                    LineObjs[p] = CreateLineObject(p);
                }

                if (!BoxObjs.ContainsKey(p))
                {
                    BoxObjs[p] = CreateBoxObject(p);
                }

                if (!InfoObjs.ContainsKey(p))
                {
                    InfoObjs[p] = CreateInfoObject(p);
                }
            });
        }

        public LineObj CreateLineObject(GraphPane pane)
        {
            // Starts hidden and is placed in axis scale coordinates, so any position later given
            // to it is in data units and moves with zoom and pan.
            var lineObj = new LineObj(Color.Red, 10.0, 10.0, 10.0, 10.0)
            {
                IsClippedToChartRect = true,
                IsVisible = false,
                ZOrder = ZOrder.B_BehindLegend,
                Location =
                {
                    CoordinateFrame = CoordType.AxisXYScale
                }
            };

            pane.GraphObjList.Add(lineObj);
            return lineObj;
        }

        public BoxObj CreateBoxObject(GraphPane pane)
        {
            // The semi-transparent rectangle used for zoom and selection boxes; DrawBox sets its
            // colours again for each drag, and AxisChange keeps it spanning the full Y scale while
            // it is visible.
            var box = new BoxObj(10, 10, 10, 10, Color.FromArgb(50, Color.DodgerBlue), Color.FromArgb(50, Color.LightSkyBlue))
            {
                IsClippedToChartRect = true,
                IsVisible = false,
                ZOrder = ZOrder.B_BehindLegend,
                Location =
                {
                    CoordinateFrame = CoordType.AxisXYScale
                }
            };

            pane.GraphObjList.Add(box);
            return box;
        }

        public TextObj CreateInfoObject(GraphPane pane)
        {
            // Placed in chart-fraction coordinates at the top-left corner, so it stays in place on
            // screen no matter what the scales show.
            TextObj infoText = new TextObj("Info", 0, 0, CoordType.ChartFraction)
            {
                Location = {AlignH = AlignH.Left, AlignV = AlignV.Top},
                IsClippedToChartRect = true,
                IsVisible = false,
                ZOrder = ZOrder.A_InFront
            };
            infoText.FontSpec.Border.Color = Color.LightGray;
            infoText.FontSpec.Border.IsVisible = false;
            infoText.FontSpec.Size = FontSize;

            pane.GraphObjList.Add(infoText);
            return infoText;
        }

        public void InitPane(GraphPane pane, float fontSize)
        {
            pane.Border.IsVisible = false;

            pane.Margin.All = 0;
            pane.Margin.Top = 0;
            pane.Title.IsVisible = false;

            pane.X2Axis.IsVisible = false;
            pane.Y2Axis.IsVisible = false;
            pane.XAxis.IsVisible = true;
            pane.YAxis.IsVisible = true;

            pane.Border.IsVisible = false;
            pane.YAxis.Scale.FontSpec.Size = fontSize;
            pane.XAxis.Scale.FontSpec.Size = fontSize;
            pane.Chart.Border.IsVisible = false;
            pane.Title.IsVisible = false;

            // Near-zero grace values make autoscaling fit the axis to the data range with almost
            // no padding.
            foreach (var axis in new Axis[] {pane.XAxis, pane.X2Axis, pane.YAxis, pane.Y2Axis})
            {
                axis.Scale.FontSpec.Size = fontSize;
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
                axis.Scale.MaxGrace = 0.0000000001;
                axis.Scale.MinGrace = 0.0000000001;
                axis.MajorGrid.DashOff = 0;
                axis.MajorGrid.DashOn = 10;
            }

            // Axis titles are enabled for X, Y and Y2, though the Y2 axis itself stays hidden from
            // the loop above.
            foreach (var axis in new Axis[] {pane.XAxis, pane.YAxis, pane.Y2Axis})
            {
                axis.MinSpace = 20;
                axis.Title.IsVisible = true;
                axis.Title.FontSpec.IsBold = false;
                axis.Title.FontSpec.FontColor = Color.DimGray;
                axis.Title.FontSpec.Size = fontSize;
            }

            MasterPane.InnerPaneGap = 1;

            // With font scaling off, text keeps the set point size instead of growing or shrinking
            // with the pane.
            pane.IsFontsScaled = false;

            // Recomputes the scales so the new styling and grace values take effect at once.
            pane.AxisChange();
        }

        /// <summary>
        /// Union of every pane's full data extent. It starts from DataRect.Empty and merges each
        /// pane through Left, Right, Bottom and Top, so the result depends on how DataRect.Empty
        /// compares with real data.
        /// </summary>
        public DataRect GetDataMinMax()
        {
            DataRect dataMinMax = DataRect.Empty;

            if (MasterPane == null)
            {
                return dataMinMax;
            }

            foreach (GraphPane pane in MasterPane?.PaneList)
            {
                DataRect rect = GetDataMinMax(pane, DataRange.Full, DataRange.ZeroAndEmpty);
                dataMinMax.X1 = Math.Min(rect.Left, dataMinMax.Left);
                dataMinMax.X2 = Math.Max(rect.Right, dataMinMax.Right);
                dataMinMax.Y1 = Math.Min(rect.Bottom, dataMinMax.Bottom);
                dataMinMax.Y2 = Math.Max(rect.Top, dataMinMax.Top);
            }

            return dataMinMax;
        }

        /// <summary>
        /// Merges the curve extents of one pane. Minima start at double.MaxValue and maxima at
        /// double.MinValue, so a pane with no curves, or with no points passing the ranges, returns
        /// that inverted rectangle unchanged.
        /// </summary>
        public DataRect GetDataMinMax(GraphPane pane, DataRange includeRange, DataRange excludeRange)
        {
            if (pane == null)
            {
                return DataRect.Empty;
            }

            var minMax = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);

            foreach (CurveItem curve in pane.CurveList)
            {
                var curveDataMinMax = GetDataMinMax(curve, includeRange, excludeRange);
                minMax.X1 = Math.Min(curveDataMinMax.X1, minMax.X1);
                minMax.X2 = Math.Max(curveDataMinMax.X2, minMax.X2);
                minMax.Y1 = Math.Min(curveDataMinMax.Y1, minMax.Y1);
                minMax.Y2 = Math.Max(curveDataMinMax.Y2, minMax.Y2);
            }

            return minMax;
        }

        /// <summary>
        /// A point counts only if its X lies in includeRange and not in excludeRange; only X is
        /// filtered, so Y extremes come from points whose X qualifies. Example: points (1,5),
        /// (2,9), (3,2) with includeRange covering 1..2 give X 1..2 and Y 5..9.
        /// </summary>
        public DataRect GetDataMinMax(CurveItem curve, DataRange includeRange, DataRange excludeRange)
        {
            var rect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            for (var i = 0; i < curve.Points.Count; i++)
            {
                PointPair point = curve.Points[i];
                if (includeRange.Include(point.X) && !excludeRange.Include(point.X))
                {
                    rect.X1 = Math.Min(rect.X1, point.X);
                    rect.X2 = Math.Max(rect.X2, point.X);
                    rect.Y1 = Math.Min(rect.Y1, point.Y);
                    rect.Y2 = Math.Max(rect.Y2, point.Y);
                }
            }

            return rect;
        }

        /// <summary>
        /// Union of all panes' ScaleLimits; every pane needs an entry, which InitPaneObjects
        /// guarantees.
        /// </summary>
        public DataRect GetScaleMinMax()
        {
            var minMax = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);

            foreach (GraphPane pane in MasterPane.PaneList)
            {
                DataRect start = ScaleLimits[pane];
                minMax.X1 = Math.Min(start.X1, minMax.X1);
                minMax.X2 = Math.Max(start.X2, minMax.X2);
                minMax.Y1 = Math.Min(start.Y1, minMax.Y1);
                minMax.Y2 = Math.Max(start.Y2, minMax.Y2);
            }

            return minMax;
        }

        public void SetScaleLimits(GraphPane pane, DataRect scaleLimits)
        {
            ScaleLimits[pane] = scaleLimits;
        }

        /// <summary>
        /// Applies one rectangle to every pane. Because rect is narrowed in place by each pane's
        /// limits in turn, later panes receive the intersection with all earlier panes' limits as
        /// well. Example: rect X 0..100 with limits 10..90 on the first pane and 20..80 on the
        /// second gives 10..90, then 20..80.
        /// </summary>
        public void SetScaleRect(DataRect rect, AxisSelection axisSelection)
        {
            MasterPane?.PaneList.ForEach(p =>
            {
                if (ScaleLimits.TryGetValue(p, out DataRect scaleRect))
                {
                    rect.Y1 = Math.Max(rect.Y1, scaleRect.Y1);
                    rect.X1 = Math.Max(rect.X1, scaleRect.X1);
                    rect.Y2 = Math.Min(rect.Y2, scaleRect.Y2);
                    rect.X2 = Math.Min(rect.X2, scaleRect.X2);
                }

                SetScaleRect(p, rect, axisSelection);

                // AxisChange and Invalidate run once per pane inside the loop, not just once at
                // the end.
                AxisChange();
                Invalidate();
            });
        }

        /// <summary>
        /// Only the chosen axes are written; AxisSelection.No changes nothing. No limits are
        /// applied at this level.
        /// </summary>
        public void SetScaleRect(GraphPane pane, DataRect dataRect, AxisSelection axisSelection)
        {
            if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
            {
                pane.XAxis.Scale.Min = dataRect.Left;
                pane.XAxis.Scale.Max = dataRect.Right;
            }

            if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
            {
                pane.YAxis.Scale.Min = dataRect.Bottom;
                pane.YAxis.Scale.Max = dataRect.Top;
            }
        }

        public DataRect GetScaleRect(GraphPane pane)
        {
            return new DataRect(pane.XAxis.Scale.Min, pane.YAxis.Scale.Min, pane.XAxis.Scale.Max, pane.YAxis.Scale.Max);
        }

        /// <summary>
        /// The hovered pane is cleared so OnPaint stops drawing axis highlights; the axis flags are
        /// kept while a button is held, so a drag that leaves the control keeps its mode.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            MouseMovePane = null;
            base.OnMouseLeave(e);
            if (MouseButtons == MouseButtons.None)
            {
                MouseInX = false;
                MouseInY = false;
                Invalidate();
            }

            LineObjs.Values.ForEach(o => { o.IsVisible = false; });
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Kept for DoubleClickTimeoutOnTick, which shows the context menu only if the cursor
            // is still at this location.
            ClickEvent = e;

            MouseMovePane = GetPaneAtMousePosition();

            if (MouseMovePane == null)
            {
                return;
            }

            // A left click with less than 2 pixels of horizontal travel since the press clears any
            // selection box and hides visible lines tagged None.
            if (e.Button == MouseButtons.Left && (Math.Abs(DownEvent.X - e.X) < 2))
            {
                LineObjs.Values.ForEach(o =>
                {
                    if (!o.IsVisible)
                    {
                        return;
                    }

                    if (o.Tag is ActionType type)
                    {
                        if (type == ActionType.None)
                        {
                            o.IsVisible = false;
                        }
                    }
                });

                BoxObjs.Values.ForEach(b => { b.IsVisible = false; });

                Invalidate();
            }

            base.OnMouseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // Stopping the timer here keeps the pending single-click context menu from opening
            // after a double-click.
            _doubleClickTimeout.Stop();

            GraphPane pane = MouseDownPane;

            if (pane == null)
            {
                return;
            }

            // The gesture is judged from the press of the second click, not from the double-click
            // event, which carries no button.
            ActionType = GetActionType(DownEvent.Button);


            // Only right double-clicks do anything here. Inside the chart they undo one zoom or
            // reset to limits, on the X strip they show the full X limits, and on the Y strip they
            // refit Y to the visible data.
            if (DownEvent.Button == MouseButtons.Right)
            {
                if (DownInChart && ActionType == ActionType.Zoom)
                {
                    // Popping restores this pane's previous scale, and its X range is then copied
                    // to every pane to keep X in step; with an empty zoom stack, all panes jump to
                    // their own ScaleLimits instead.
                    if (pane.IsZoomed)
                    {
                        pane.ZoomStack.Pop(pane);
                        LastZoomAction = DateTime.Now;

                        foreach (GraphPane p in MasterPane.PaneList)
                        {
                            p.XAxis.Scale.Min = pane.XAxis.Scale.Min;
                            p.XAxis.Scale.Max = pane.XAxis.Scale.Max;
                        }
                    }
                    else
                    {
                        MasterPane.PaneList.ForEach(p => { SetScaleRect(p, ScaleLimits[p], AxisSelection.Both); });
                    }

                    AxisChange();
                    Invalidate();

                    return;
                }

                if (MouseInX)
                {
                    // Uses the union of all panes' limits, so panes with narrower limits can be
                    // shown wider than their own limits.
                    DataRect dataMinMax = GetScaleMinMax();
                    foreach (GraphPane p in MasterPane.PaneList)
                    {
                        p.XAxis.Scale.Min = dataMinMax.Left;
                        p.XAxis.Scale.Max = dataMinMax.Right;
                    }

                    AxisChange();
                    Invalidate();
                    return;
                }

                if (MouseInY)
                {
                    // Only points inside the current X view count. When none qualify the result
                    // keeps its seeded extremes, and the infinity check on its height skips the
                    // refit in that case.
                    DataRect inView = GetDataMinMax(pane, new DataRange(pane.XAxis.Scale.Min, pane.XAxis.Scale.Max),
                        DataRange.ZeroAndEmpty);

                    if (!double.IsInfinity(inView.Height))
                    {
                        // Adds 5% of the data height below and 20% above. Example: Bottom 100, Top
                        // 200, Height 100 give a Y scale of 95 to 220.
                        pane.YAxis.Scale.Min = inView.Bottom - inView.Height / 20;
                        pane.YAxis.Scale.Max = inView.Top + inView.Height / 5;

                        if (FixYMinAtZero)
                        {
                            pane.YAxis.Scale.Min = 0;
                        }

                        AxisChange();
                        Invalidate();
                        return;
                    }
                }
            }

            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Per pane and axis: first widen to the minimum size, then shift the range back inside the
        /// limits, then clamp the minimum if the range is wider than the limits. X widening is
        /// symmetric; Y widening only raises the maximum.
        /// </summary>
        public void ApplyLimits(AxisSelection axisSelection)
        {
            foreach (GraphPane pane in MasterPane.PaneList)
            {
                if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
                {
                    if ((pane.XAxis.Scale.Max - pane.XAxis.Scale.Min) < MinDataSize.Width)
                    {
                        var extra = MinDataSize.Width - (pane.XAxis.Scale.Max - pane.XAxis.Scale.Min);
                        pane.XAxis.Scale.Max += extra / 2;
                        pane.XAxis.Scale.Min -= extra / 2;
                    }

                    // Example with limits 0..100 and scale -10..120: shifting right gives 0..130,
                    // shifting left gives -30..100, and the final clamp gives 0..100.
                    if (pane.XAxis.Scale.Min < ScaleLimits[pane].Left)
                    {
                        double shift = ScaleLimits[pane].Left - pane.XAxis.Scale.Min;
                        pane.XAxis.Scale.Min += shift;
                        pane.XAxis.Scale.Max += shift;
                    }

                    if (pane.XAxis.Scale.Max > ScaleLimits[pane].Right)
                    {
                        double shift = pane.XAxis.Scale.Max - ScaleLimits[pane].Right;
                        pane.XAxis.Scale.Max -= shift;
                        pane.XAxis.Scale.Min -= shift;
                    }

                    if (pane.XAxis.Scale.Min < ScaleLimits[pane].Left)
                    {
                        pane.XAxis.Scale.Min = ScaleLimits[pane].Left;
                    }
                }

                if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
                {
                    if ((pane.YAxis.Scale.Max - pane.YAxis.Scale.Min) < MinDataSize.Height)
                    {
                        pane.YAxis.Scale.Max = pane.YAxis.Scale.Min + MinDataSize.Height;
                    }

                    if (pane.YAxis.Scale.Min < ScaleLimits[pane].Bottom)
                    {
                        double shift = ScaleLimits[pane].Bottom - pane.YAxis.Scale.Min;
                        pane.YAxis.Scale.Min += shift;
                        pane.YAxis.Scale.Max += shift;
                    }

                    if (pane.YAxis.Scale.Max > ScaleLimits[pane].Top)
                    {
                        double shift = pane.YAxis.Scale.Max - ScaleLimits[pane].Top;
                        pane.YAxis.Scale.Max -= shift;
                        pane.YAxis.Scale.Min -= shift;
                    }

                    if (pane.YAxis.Scale.Min < ScaleLimits[pane].Bottom)
                    {
                        pane.YAxis.Scale.Min = ScaleLimits[pane].Bottom;
                    }
                }
            }
        }

        /// <summary>
        /// Before the base recalculation, every visible box is stretched to the full current Y
        /// scale. Its top is set to the Y maximum and its height to min minus max, so a box keeps
        /// covering the chart vertically after any zoom or pan.
        /// </summary>
        public override void AxisChange()
        {
            foreach (GraphPane pane in MasterPane.PaneList)
            {
                BoxObj box = BoxObjs[pane];
                if (box.IsVisible)
                {
                    box.Location.Y = pane.YAxis.Scale.Max;
                    box.Location.Height = pane.YAxis.Scale.Min - pane.YAxis.Scale.Max;
                }
            }

            base.AxisChange();
        }

        /// <summary>
        /// Strip from the bottom of the chart rect to the bottom of the pane, the full pane width;
        /// this is where X-axis labels are drawn and where X drags are detected.
        /// </summary>
        public RectangleF XAxisRect(GraphPane pane)
        {
            RectangleF rect = pane.Rect;
            rect.Height = (pane.Rect.Top + pane.Rect.Height) - pane.Chart.Rect.Bottom;
            rect.Y = pane.Chart.Rect.Bottom;

            return rect;
        }

        /// <summary>
        /// Strip from the control's left edge to the chart's left edge, the full pane height; used
        /// for Y-axis highlighting and Y drags.
        /// </summary>
        public RectangleF YAxisRect(GraphPane pane)
        {
            RectangleF rect = pane.Rect;
            rect.Width = pane.Chart.Rect.Left;
            rect.X = 0;

            return rect;
        }

        /// <summary>
        /// After the chart is drawn, highlights the hovered axis strip and sets the tooltip text;
        /// nothing is drawn until both a hovered pane and a move event exist.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            GraphPane pane = MouseMovePane;
            if (pane == null)
            {
                return;
            }

            if (MoveEvent == null)
            {
                return;
            }

            if (MouseInX)
            {
                using (var brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
                {
                    e.Graphics.FillRectangle(brush, XAxisRect(pane));
                }
            }

            if (MouseInY)
            {
                using (var brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
                {
                    e.Graphics.FillRectangle(brush, YAxisRect(pane));
                }
            }

            if (MouseInX || MouseInY)
            {
                Point point = PointToClient(Cursor.Position);
                point.Offset(10, 10);
                string toolTip = "Double click: Zoom out.";
                // The pan and zoom hint appears only when exactly one strip is hit; where the two
                // strips overlap at the lower-left corner only the zoom-out hint is shown.
                if (MouseInY ^ MouseInX)
                {
                    toolTip += " Left drag: Pan. Right drag: Zoom.";
                }

                _toolTip.SetToolTip(this, toolTip);
            }
            else
            {
                _toolTip.RemoveAll();
            }
        }

        /// <summary>
        /// Handles hover detection and axis-strip drags. It updates MouseInX and MouseInY, then,
        /// for a drag that began on an axis, rescales (right button) or pans (left button) that
        /// axis from MouseDownScaleRect. X changes go to all panes through SetScaleRect(rect, ...),
        /// which clamps them to ScaleLimits; Y changes affect only the hovered pane.
        /// </summary>
        private void ProcessZoomAndPan(MouseEventArgs e)
        {
            GraphPane pane = MouseMovePane;

            if (PrevPaneAtMousePosition != pane && PrevPaneAtMousePosition != null)
            {
                Invalidate(Rectangle.Round(PrevPaneAtMousePosition.Rect));
            }

            PrevPaneAtMousePosition = MouseMovePane;

            if (pane == null)
            {
                return;
            }

            // OnMouseMove and OnMouseDown store e in MoveEvent before calling here, so this
            // usually compares the event with itself and only returns when ActionType differs from
            // what GetActionType now gives, or when e is not the stored event, as on mouse-up.
            if (IsMouseReallyMoved(e))
            {
                return;
            }

            _toolTip.Active = e.Button == MouseButtons.None;

            bool mouseInX;
            bool mouseInY;

            var location = e.Location;
            location.Offset(10, -10);
            // While a button is held, the hit test uses the press location, so a drag that began
            // on an axis keeps acting on that axis even after the cursor leaves the strip.
            Point point = DownEvent?.Location ?? location;
            point.Offset(10, -10);

            mouseInX = XAxisRect(pane).Contains(DownEvent == null ? location : point);
            // Only the strip whose state changed is repainted, which keeps hover redraws small.
            if (mouseInX != MouseInX)
            {
                MouseInX = mouseInX;
                Invalidate(Rectangle.Round(XAxisRect(pane)));
            }

            mouseInY = YAxisRect(pane).Contains(DownEvent == null ? location : point);
            if (mouseInY != MouseInY)
            {
                MouseInY = mouseInY;
                Invalidate(Rectangle.Round(YAxisRect(pane)));
            }

            MoveEvent = e;

            // MouseButtons is the live button state, so a release that was never seen here still
            // ends the drag.
            if (MouseButtons == MouseButtons.None)
            {
                DownEvent = null;
            }

            if (DownEvent == null)
            {
                return;
            }

            var axisSelection = mouseInX ? AxisSelection.X :
                mouseInY ? AxisSelection.Y : AxisSelection.No;

            if (axisSelection == AxisSelection.No)
            {
                return;
            }

            if (DownEvent.Button == MouseButtons.Right)
            {
                var scale = new DataVector(1, 1);
                if (axisSelection == AxisSelection.X)
                {
                    if (MoveEvent.Location.X == DownEvent.Location.X)
                    {
                        return;
                    }

                    double num = 1;
                    double den = MoveEvent.Location.X - DownEvent.Location.X;
                    // Dragging right narrows the X range and dragging left widens it. Example: a
                    // 500-pixel strip and a 100-pixel drag to the right give scale 0.8, while 100
                    // pixels to the left give 1.2.
                    scale.X = num - den / XAxisRect(pane).Width;
                }

                if (axisSelection == AxisSelection.Y)
                {
                    if (MoveEvent.Location.Y == DownEvent.Location.Y)
                    {
                        return;
                    }

                    // The vertical travel is divided by the press's Y pixel position. Example: a
                    // press at y 200 dragged 50 pixels down gives 1.25.
                    scale.Y = 1 + (MoveEvent.Location.Y - DownEvent.Location.Y) / (double)DownEvent.Location.Y;
                }

                if (Math.Abs(scale.X - 1) > 0.000001 || (Math.Abs(scale.Y - 1) > 0.000001))
                {
                    DataRect dataRect = MouseDownScaleRect;
                    var point1 = new DataPoint(0, 0);
                    // The press position in data units anchors the scaling, with its Y replaced by
                    // the Y scale minimum.
                    pane.ReverseTransform(DownEvent.Location, out point1.X, out point1.Y);
                    point1.Y = pane.YAxis.Scale.Min;
                    dataRect.Multiply(point1, scale, MinDataSize);
                    if (axisSelection == AxisSelection.X)
                    {
                        SetScaleRect(dataRect, axisSelection);
                    }

                    if (axisSelection == AxisSelection.Y)
                    {
                        SetScaleRect(pane, dataRect, axisSelection);
                    }

                    AxisChange();
                    Invalidate();
                }
            }

            if (DownEvent.Button == MouseButtons.Left)
            {
                var offset = new Point(DownEvent.X - MoveEvent.X, DownEvent.Y - MoveEvent.Y);
                PointF offsetVal = new PointF(0, 0);
                if (axisSelection == AxisSelection.X)
                {
                    // The pixel travel is converted to data units through the snapshot width over
                    // the chart width. Example: a 400-pixel chart showing 200 units, dragged 100
                    // pixels left, moves the view 50 units up.
                    float dastance = DownEvent.Location.X - MoveEvent.Location.X;
                    offsetVal.X = (float)(dastance / pane.Chart.Rect.Width * MouseDownScaleRect.Width);
                }

                if (axisSelection == AxisSelection.Y)
                {
                    // Screen Y grows downward, so the sign is reversed from the X case; dragging
                    // down raises the Y values shown.
                    float dastance = MoveEvent.Location.Y - DownEvent.Location.Y;
                    offsetVal.Y = (float)(dastance / pane.Chart.Rect.Height * MouseDownScaleRect.Height);
                }

                if (ScaleLimits.ContainsKey(pane))
                {
                    // Movements of one pixel or less in both directions are ignored.
                    if (Math.Abs(offset.X) > 1 || Math.Abs(offset.Y) > 1)
                    {
                        DataRect newScaleRect = MouseDownScaleRect;

                        if (axisSelection == AxisSelection.X)
                        {
                            // The offset is cut so the moved range stops exactly at the limit.
                            // Example: Left 10, limit 0, offset -25 becomes -10.
                            if (offsetVal.X < 0)
                            {
                                if (newScaleRect.Left + offsetVal.X < ScaleLimits[pane].Left)
                                {
                                    offsetVal.X = (float)(ScaleLimits[pane].Left - newScaleRect.Left);
                                }
                            }

                            if (offsetVal.X > 0)
                            {
                                if (newScaleRect.Right + offsetVal.X > ScaleLimits[pane].Right)
                                {
                                    offsetVal.X = (float)(ScaleLimits[pane].Right - newScaleRect.Right);
                                }
                            }
                        }

                        if (axisSelection == AxisSelection.Y)
                        {
                            if (offsetVal.Y < 0)
                            {
                                if (newScaleRect.Bottom + offsetVal.Y < ScaleLimits[pane].Bottom)
                                {
                                    offsetVal.Y = (float)(ScaleLimits[pane].Bottom - newScaleRect.Bottom);
                                }
                            }

                            if (offsetVal.Y > 0)
                            {
                                if (newScaleRect.Top + offsetVal.Y > ScaleLimits[pane].Top)
                                {
                                    offsetVal.Y = (float)(ScaleLimits[pane].Top - newScaleRect.Top);
                                }
                            }
                        }

                        newScaleRect.Offset(offsetVal.X, offsetVal.Y);

                        if (axisSelection == AxisSelection.X)
                        {
                            SetScaleRect(newScaleRect, axisSelection);
                        }

                        if (axisSelection == AxisSelection.Y)
                        {
                            SetScaleRect(pane, newScaleRect, axisSelection);
                        }

                        AxisChange();
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no move was stored yet, or when the action, location, button, wheel
        /// delta or click count differs from the stored move.
        /// </summary>
        private bool IsMouseReallyMoved(MouseEventArgs e)
        {
            if (MoveEvent == null)
            {
                return true;
            }

            return e != null && (ActionType != GetActionType(e.Button) || e.Location != MoveEvent.Location ||
                                 e.Button != MoveEvent.Button ||
                                 e.Delta != MoveEvent.Delta || e.Clicks != MoveEvent.Clicks);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Auto-repeat sends the same KeyData again and again; only the first one is processed,
            // until OnKeyUp clears KeyEvent.
            if (KeyEvent?.KeyData == e.KeyData)
            {
                return;
            }

            KeyEvent = e;

            if (MoveEvent == null)
            {
                return;
            }

            ActionType = ActionType.None;

            // Replays the last move so overlays and axis highlights are recomputed without the
            // mouse moving.
            OnMouseMove(MoveEvent);
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            KeyEvent = null;

            if (MoveEvent == null)
            {
                return;
            }

            ActionType = ActionType.None;

            OnMouseMove(MoveEvent);
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Runs every move. It works out the action from the button and pane, converts the press
        /// and cursor positions to data units, and draws a zoom or selection box for chart drags.
        /// It then passes non-chart moves to ProcessZoomAndPan.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ActionType = GetActionType(e.Button);
            MoveEvent = e;
            MouseMovePane = GetPaneAtMousePosition();

            if (ActivePane != MouseMovePane)
            {
                ActionType = ActionType.None;
            }

            if (MouseMovePane == null)
            {
                return;
            }

            // With no button held, a zoom box left over from a rejected small zoom is hidden,
            // while a selection box stays visible after release.
            if (e.Button == MouseButtons.None)
            {
                BoxObj box = BoxObjs[MouseMovePane];
                if (box.IsVisible)
                {
                    if (box.Tag is ActionType actionType)
                    {
                        if (actionType != ActionType.Selection)
                        {
                            box.IsVisible = false;
                        }
                    }
                }
            }

            MouseMovePane.ReverseTransform(e.Location, out double xPosition, out double yPosition);

            double x1 = 0, y1 = 0;
            if (DownEvent != null)
            {
                // The press location is converted through the pressed pane; if that differs from
                // the hovered pane, GetActionType has already returned None, so this rectangle is
                // not drawn.
                MouseDownPane?.ReverseTransform(DownEvent.Location, out x1, out y1);
            }
            else
            {
                x1 = xPosition;
                y1 = yPosition;
            }

            var dataRect = new DataRect(x1, y1, xPosition, yPosition);

            if (e.Button == MouseButtons.None)
            {
                DownInChart = false;
                DownEvent = null;
            }

            BoxObj box2 = BoxObjs[MouseMovePane];

            switch (ActionType)
            {
                case ActionType.None:
                    ActivePane = MouseMovePane;
                    LineObjs.Values.ForEach(o => { o.IsVisible = false; });
                    break;

                case ActionType.Zoom:
                    LineObjs.Values.ForEach(o => { o.IsVisible = false; });
                    DrawBox(Color.LightSkyBlue, false);
                    break;

                case ActionType.Selection:
                    LineObjs.Values.ForEach(o => { o.IsVisible = false; });
                    DrawBox(Color.Silver, true);

                    // Reads the box after DrawBox has updated it, so a drag to the left still
                    // gives a minimum-to-maximum range.
                    double position1 = Math.Min(box2.Location.X1, box2.Location.X2);
                    double position2 = Math.Max(box2.Location.X1, box2.Location.X2);

                    if (Math.Abs(position1 - position2) > 0.001)
                    {
                        XRangeSelectionChange?.Invoke(this, new XRangeEventArgs(new DataRange(position1, position2)));
                    }

                    break;
            }

            // Shows only the hovered pane's box and tags it with the current action, which
            // OnMouseMove and OnMouseUp read back. Without a press, every box is hidden instead.
            void DrawBox(Color color, bool xRangeOnly)
            {
                box2.Tag = ActionType;
                if (DownEvent == null)
                {
                    BoxObjs.Values.ForEach(b => { b.IsVisible = false; });
                    return;
                }

                BoxObjs.Values.ForEach(b => { b.IsVisible = b == box2; });

                DataRect r = dataRect;


                box2.Border.Color = Color.FromArgb(150, color);
                box2.Fill.Color = Color.FromArgb(25, color);

                // Selection boxes always span the full Y scale, so only the X range counts; zoom
                // boxes follow both press and cursor.
                if (xRangeOnly)
                {
                    box2.Location.Y = MouseMovePane.YAxis.Scale.Max;
                    box2.Location.Height = MouseMovePane.YAxis.Scale.Min - MouseMovePane.YAxis.Scale.Max;
                }
                else
                {
                    box2.Location.Y = r.Top;
                    box2.Location.Height = r.Height;
                }

                box2.Location.X = r.Left;
                box2.Location.Width = r.Width;
            }

            Invalidate();

            base.OnMouseMove(e);
            // Chart-rect drags end here; only hover and axis-strip drags reach ProcessZoomAndPan.
            if (DownInChart)
            {
                return;
            }

            ProcessZoomAndPan(e);
        }

        /// <summary>
        /// Hit-tests the cursor against the hovered pane's box using screen geometry. It expects
        /// MouseMovePane and MoveEvent to be set, as OnMouseDown makes sure before calling it.
        /// </summary>
        public bool IsMouseInBox()
        {
            BoxObj box = BoxObjs[MouseMovePane];
            if (box.IsVisible)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    return box.PointInBox(MoveEvent.Location, MouseMovePane, graphics,
                        MouseMovePane.CalcScaleFactor());
                }
            }

            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press becomes both DownEvent and MoveEvent, so ProcessZoomAndPan sees a press
            // and a move at the same point.
            MoveEvent = DownEvent = e;

            MouseMovePane = MouseDownPane = GetPaneAtMousePosition();
            if (MouseDownPane == null)
            {
                return;
            }

            // Snapshot that later axis drags scale or shift, instead of working from a scale that
            // is already changing.
            MouseDownScaleRect = GetScaleRect(MouseDownPane);

            DownInChart = false;
            if (MouseDownPane.Chart.Rect.Contains(e.Location))
            {
                DownInChart = true;
                // The base handler is called only for presses inside the chart, so presses on axis
                // strips are handled only by this class.
                base.OnMouseDown(e);
            }

            // A right press inside a visible box opens the menu at once and starts no zoom.
            if (e.Button == MouseButtons.Right && IsMouseInBox())
            {
                SelectionContextMenuStrip?.Show(this, e.Location);
                return;
            }

            ProcessZoomAndPan(e);
        }

        /// <summary>
        /// Fires once after a still right click: the menu opens only if the cursor has not moved
        /// from the click point and no zoom happened in the last second. A null ClickEvent makes
        /// the location comparison unequal, so nothing is shown.
        /// </summary>
        private void DoubleClickTimeoutOnTick(object sender, EventArgs e)
        {
            _doubleClickTimeout.Stop();

            if (MoveEvent.Location != ClickEvent?.Location)
            {
                return;
            }

            if (ClickEvent.Button != MouseButtons.Right)
            {
                return;
            }

            if ((DateTime.Now - LastZoomAction).TotalMilliseconds < 1000)
            {
                return;
            }

            SelectionContextMenuStrip?.Show(this, ClickEvent.Location);
        }

        /// <summary>
        /// Gives None when the cursor has left the pressed pane, or when a button is held for a
        /// press outside the chart rect. Otherwise the left button means Selection and the right
        /// button means Zoom.
        /// </summary>
        public ActionType GetActionType(MouseButtons button)
        {
            if (MouseDownPane != null && MouseDownPane != MouseMovePane)
            {
                return ActionType.None;
            }

            if (button != MouseButtons.None && DownInChart == false)
            {
                return ActionType.None;
            }

            switch (button)
            {
                case MouseButtons.Left:
                    return ActionType.Selection;
                case MouseButtons.Right:
                    return ActionType.Zoom;
                default:
                    return ActionType.None;
            }
        }

        /// <summary>
        /// The box's Tag, not the button released, decides what happens. A zoom box becomes the new
        /// scale, a selection box is stretched to full height, and a near-still release with no box
        /// starts the double-click timer.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            MouseMovePane = GetPaneAtMousePosition();
            if (MouseMovePane == null)
            {
                return;
            }

            if (MouseDownPane == null)
            {
                return;
            }

            BoxObj box = BoxObjs[MouseDownPane];
            LineObj line = LineObjs[MouseDownPane];

            ActionType actionType = ActionType.None;

            if (line.IsVisible)
            {
                if (box.Tag is ActionType type1)
                {
                    actionType = type1;
                }
            }

            if (box.IsVisible)
            {
                if (box.Tag is ActionType type2)
                {
                    actionType = type2;
                }
            }

            switch (actionType)
            {
                case ActionType.None:
                    // A release within 3 pixels of the press on both axes counts as a click;
                    // returning skips the cleanup below.
                    if (Math.Abs(DownEvent.Location.X - e.X) < 3 && Math.Abs(DownEvent.Location.Y - e.Y) < 3)
                    {
                        _doubleClickTimeout.Stop();
                        _doubleClickTimeout.Start();
                        return;
                    }

                    break;
                case ActionType.Zoom:
                {
                    Location location = box.Location;

                    // The box's top is Location.Y and Height is added downward, so Y minus Height
                    // is the bottom edge in data units.
                    var zoomRect = new DataRect(location.X, location.Y, location.X + location.Width,
                        location.Y - location.Height);

                    // Boxes narrower than 0.01 X units or shorter than 5 Y units are ignored and
                    // stay visible until the next move with no button hides them.
                    if (zoomRect.Width < 0.01 || zoomRect.Height < 5)
                    {
                        return;
                    }

                    // The zoom stack is pushed before the scale changes, so a right double-click
                    // in the chart can pop back to this view.
                    MouseDownPane.ZoomStack.Push(MouseDownPane, ZoomState.StateType.Zoom);
                    LastZoomAction = DateTime.Now;

                    // The pressed pane gets the full box, then the X range is applied to every
                    // pane and clamped to their limits.
                    SetScaleRect(MouseDownPane, zoomRect, AxisSelection.Both);
                    SetScaleRect(zoomRect, AxisSelection.X);
                    if (FixYMinAtZero)
                    {
                        MouseDownPane.YAxis.Scale.Min = 0;
                    }

                    box.IsVisible = false;

                    AxisChange();
                    Invalidate();
                    break;
                }

                case ActionType.Selection:
                    Location location2 = box.Location;
                    // Changes the box's own Location so the selection keeps covering the full
                    // current Y scale.
                    location2.Y = MouseDownPane.YAxis.Scale.Max;
                    location2.Height = MouseDownPane.YAxis.Scale.Min - MouseDownPane.YAxis.Scale.Max;

                    break;
            }

            // Evaluates as (pane changed) or (press outside chart): all overlays are cleared and
            // the gesture ends.
            if (MouseDownPane != null && MouseDownPane != MouseMovePane || DownInChart == false)
            {
                LineObjs.Values.ForEach(o => { o.IsVisible = false; });
                BoxObjs.Values.ForEach(o => { o.IsVisible = false; });
                ActionType = ActionType.None;
                DownEvent = null;

                return;
            }

            if (MouseDownPane == null)
            {
                return;
            }

            ProcessZoomAndPan(e);
            ActionType = GetActionType(e.Button);
        }

        /// <summary>
        /// Uses the current cursor position, not an event's location; FindPane returns null outside
        /// every pane, which callers treat as nothing to do.
        /// </summary>
        public GraphPane GetPaneAtMousePosition()
        {
            using (CreateGraphics())
            {
                return MasterPane.FindPane(PointToClient(MousePosition));
            }
        }

        /// <summary>
        /// Sets each label's box size from its measured text, then keeps labels greedily. Labels
        /// are ordered by absolute Y, largest first, and a label is shown only if its box does not
        /// overlap one already kept. Labels are found by a GraphObjectMassLabelTag tag and must be
        /// TextObj instances, or the cast fails.
        /// </summary>
        public void HideOverlappingMassLabels(GraphPane pane)
        {
            CurveItem curve = pane.CurveList.FirstOrDefault();
            if (curve == null)
            {
                return;
            }

            List<TextObj> objs = pane.GraphObjList.ToList()
                .Where(o => o.Tag is GraphObjectMassLabelTag)
                .Cast<TextObj>()
                .ToList();
            if (objs.Count < 1)
            {
                return;
            }

            TextObj firstLabel = objs.FirstOrDefault();
            if (firstLabel == null)
            {
                return;
            }

            using (Graphics g = CreateGraphics())
            {
                // Every label is measured with the first label's font, scaled by the control's
                // main pane, not by the pane passed in.
                Font font = firstLabel.FontSpec.GetFont(GraphPane.CalcScaleFactor());

                DataRect scaleRect = GetScaleRect(pane);

                foreach (TextObj textObj in objs)
                {
                    SizeF textSize = g.MeasureString(textObj.Text, font);

                    // The measured height is replaced by the width divided twice by OverLapFactor.
                    // Example: width 60 with the default factor 2 gives 30 and then 15.
                    textSize.Height = (int) (textSize.Width / OverLapFactor + 0.5);
                    textSize.Height = (int) (textSize.Height / OverLapFactor + 0.5);
                    // Pixel sizes become data units through the scale span over the chart size.
                    // Example: a chart 600 pixels wide showing 300 units turns a 60-pixel width
                    // into 60 × 0.5 × 0.9 = 27 units.
                    textObj.Location.Width = textSize.Width * scaleRect.Width / pane.Chart.Rect.Width * 0.9;
                    textObj.Location.Height = textSize.Height * scaleRect.Height / pane.Chart.Rect.Height * 1.5;
                }
            }

            objs.Sort((l, r) => Math.Sign(Math.Abs(r.Location.Y) - Math.Abs(l.Location.Y)));
            var regions = new List<RectangleF>();
            foreach (TextObj label in objs)
            {
                {
                    Location location = label.Location;
                    RectangleF rect = location.Rect;
                    // For top-aligned labels the rectangle is moved by its own height in the
                    // negative Y direction before the overlap test.
                    if (location.AlignV == AlignV.Top)
                    {
                        rect.Offset(0, -rect.Height);
                    }

                    bool isIntersected = regions.Any(r => r.IntersectsWith(rect));
                    label.IsVisible = !isIntersected;
                    if (!isIntersected)
                    {
                        regions.Add(rect);
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            Size = new Size(1315, 484);
            ResumeLayout(false);
        }
    }
}
