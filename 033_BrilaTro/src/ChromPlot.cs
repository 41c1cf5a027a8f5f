/*
 * Draws a stack of chromatogram panes on a ZedGraph control and turns raw mouse, wheel and key
 * input into axis panning and zooming, peak and sample selection, manual integration, spectrum
 * extraction and clipboard export. Mouse handlers record the latest move, press, release and
 * double-click as UserActionEvent snapshots, and most other methods read those snapshots instead
 * of the event arguments. X ranges are kept in step across all panes, while Y ranges stay per
 * pane. Panes shows one pane per chromatogram, DisplayedPanes filters that list by the user's
 * display settings, and ScrollToPane moves a scrolling window of them into MasterPane.PaneList for
 * drawing. After most edits, UpdateBatch pushes peak changes back into the batch.
 */
using Analyzer;
using DataTypes;
using QuantitationEngine.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrilaTro.ChromTools;
using BrilaTro.Logging;
using BrilaTro.Utils;
using Grid;
using MoreLinq;
using ZedGraph;

// ReSharper disable LocalizableElement

namespace BrilaTro {
    public class ChromPlot : ZedGraphControl {
        #region Properties              //*****************************************************

        private readonly float _fontSize;
        private VScrollBar _vScrollBar;
        /// <summary>
        /// Union of the laid-out chromatograms' point extents, set by CalculateDataMinMax; panning
        /// and ApplyScaleLimits keep the view inside it.
        /// </summary>
        public DataRect DataMinMax;
        /// <summary>
        /// Smallest width and height that ApplyScaleLimits lets a view shrink to; axis drag zooms
        /// pass it to DataRect.Multiply as well.
        /// </summary>
        public DataSize DataDisplayResolutionLimit;

        public EventHandler DoubleClickChromatogram;
        public EventHandler ActiveToolChanged;
        public EventHandler ShowSpectrumRequested;


        /// <summary>
        /// Latest move, press, release and double-click snapshots; they are compared by Time to
        /// tell whether a button is still held and whether the mouse has moved since the press.
        /// </summary>
        private UserActionEvent _mouseMoveUserEvent;
        private UserActionEvent _mouseDownUserEvent;
        private UserActionEvent _mouseUpUserEvent;
        private UserActionEvent _doubleClickUserEvent;

        /// <summary>
        /// Delays the right-click context menu until the double-click window has passed, so a right
        /// double-click can cancel it.
        /// </summary>
        private readonly System.Windows.Forms.Timer _doubleClickTimer;
        public ContextMenuStrip SelectionContextMenuStrip;

        /// <summary>
        /// Screen rectangle of the last highlighted axis section, kept so that only the old and new
        /// areas are repainted.
        /// </summary>
        private Rectangle _prevHighlightedRect;
        /// <summary>
        /// Restarted on every axis pan or zoom step; only when it fires is the new X range copied
        /// to every pane and the batch, so each drag step touches only the laid-out panes.
        /// </summary>
        private readonly System.Windows.Forms.Timer _setXScaleTimer;

        private Batch _batch;

        private IChromTool _zoomTool;
        private IChromTool _activeTool;

        private IContainer components;

        #endregion

        #region External clipboard access //*****************************************************

        /// <summary>
        /// Win32 entry points used by PutEnhMetafileOnClipboard to put an enhanced metafile handle
        /// on the clipboard directly.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc,
        StringBuilder hNULL);

        [DllImport("user32.dll")]
        static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        static extern IntPtr SetClipboardData(uint uFormat,
            IntPtr hMem);

        [DllImport("user32.dll")]
        static extern bool CloseClipboard();

        [DllImport("gdi32.dll")]
        static extern bool DeleteEnhMetaFile(IntPtr hemf);

        #endregion

        public ChromPlot(): this(10f) {}

        private int _visiblePaneCount = 1;

        /// <summary>
        /// _batch is still null at this point, so the one initial pane is made without a batch;
        /// SetChromatograms replaces the pane list later.
        /// </summary>
        public ChromPlot(float fontSize) {
            _fontSize = fontSize;
            Panes = [];

            MasterPane.PaneList.Clear();
            MasterPane.Add(new PlotPane(_batch, fontSize));
            MasterPane.Border.IsVisible = false;
            MasterPane.InnerPaneGap = 0f;


            // Minimum view of 0.1 in X and 10 in Y, in data units.
            DataDisplayResolutionLimit = new DataSize(0.1, 10);

            // ZedGraph's own pan, zoom, wheel and context menu handling is turned off because the
            // mouse overrides below do all of this themselves.
            IsShowContextMenu = false;
            IsEnableHPan = false;
            IsEnableVPan = false;
            IsEnableWheelZoom = false;
            IsEnableZoom = false;

            // Ten milliseconds longer than the system double-click time, so the timer fires only
            // once a second click can no longer arrive.
            _doubleClickTimer = new() {
                Interval = SystemInformation.DoubleClickTime + 10
            };
            _doubleClickTimer.Tick += DoubleClickTimerOnTick;

            _setXScaleTimer = new() {
                Interval = 1
            };
            _setXScaleTimer.Tick += SetXScaleTimerOnTick;


            TabStop = true;
        }

        /// <summary>
        /// Resets every pane to the full data range on both axes, then gives panes of the same
        /// chromatogram type a shared Y range. Only chromatograms with data count toward that
        /// range, and groups with none keep the full range. For example, two FID panes with Y spans
        /// 0..500 and -10..800 both end up showing -10..800.
        /// </summary>
        internal void ZoomOut() {
            Panes.ForEach(p => {
                p.SetScaleRect(DataMinMax, AxisSelection.Both);
            });

            var paneGroups = Panes.GroupBy(p => p.Chromatogram.ChromatogramType);
            foreach (var paneGroup in paneGroups) {
                var chromatograms = paneGroup.Select(p => p.Chromatogram).Where(c => c.HasData()).ToList();
                chromatograms.ForEach(c => c.ChromatogramPoints.UpdateMinMax());
                var minMaxes = chromatograms.Select(c => c.ChromatogramPoints.MinMax).ToArray();
                if (minMaxes.Length < 1) continue;
                var minY = minMaxes.Min(mm => mm.Y1);
                var maxY = minMaxes.Max(mm => mm.Y2);
                foreach (var pane in paneGroup) {
                    // With AxisSelection.Y only the Y bounds of this rectangle are used, so the
                    // zero X values have no effect.
                    pane.SetScaleRect(new DataRect(0, minY, 0, maxY), AxisSelection.Y);
                }
            }

            AxisChange();
            Invalidate();
        }


        /// <summary>
        /// While a button is held, the pane where it was pressed wins over the pane under the
        /// cursor.
        /// </summary>
        public PlotPane GetCurrentPane() {
            return _mouseDownUserEvent.Pane ?? _mouseMoveUserEvent.Pane;
        }

        /// <summary>
        /// Handles drags and double-clicks that start on an axis or the origin corner. It returns
        /// true when the event was used here, and the caller then stops its own chart handling.
        /// </summary>
        private bool ProcessAxisAction(UserAction userAction) {
            switch (userAction) {
                case UserAction.MouseUp:
                    // Drags that began inside the chart are left to the caller; a drag from an
                    // axis ends by copying the pressed pane's X range to every pane.
                    if (_mouseDownUserEvent.Section == PlotSection.Chart) return false;
                    if (_mouseDownUserEvent.Pane == null) return false;
                    Panes.ForEach(p => { p.SetScaleRect(_mouseDownUserEvent.Pane.GetScaleRect(), AxisSelection.X); });
                    return true;
                case UserAction.MouseMove:
                    HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                    if (_mouseDownUserEvent.Section == PlotSection.Chart) {
                        if (_mouseMoveUserEvent.MouseEventArgs.Button != 0) {
                            if (_mouseDownUserEvent.Section is PlotSection.XAxis or PlotSection.YAxis) return true;
                        }

                        return false;
                    }

                    // Pan or zoom runs only while the press is newer than the last release, which
                    // means the button is still held.
                    if (_mouseDownUserEvent.Time <= _mouseUpUserEvent.Time) return false;
                    switch (_mouseDownUserEvent.Section) {
                        case PlotSection.XAxis:
                            if (MouseButtons == MouseButtons.Left) {
                                AxisPanX();
                            }
                            else if (MouseButtons == MouseButtons.Right) {
                                AxisZoomX();
                            }

                            return true;
                        case PlotSection.YAxis:
                            if (MouseButtons == MouseButtons.Left) {
                                AxisPanY();
                            }
                            else if (MouseButtons == MouseButtons.Right) {
                                AxisZoomY();
                            }

                            return true;
                        default:
                            return false;
                    }
                // Pressing a button only updates the axis highlight; the action itself starts on
                // the next move.
                case UserAction.MouseDown:
                    HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                    return false;
                case UserAction.MouseDoubleClick:
                    switch (_doubleClickUserEvent.Section) {
                        case PlotSection.XAxis:
                            if (_doubleClickUserEvent.MouseEventArgs.Button is MouseButtons.Left or MouseButtons.Right) {
                                if (ModifierKeys == Keys.None) {
                                    ZoomOutX();
                                }
                            }

                            return true;
                        case PlotSection.YAxis:
                            if (_doubleClickUserEvent.MouseEventArgs.Button is MouseButtons.Left or MouseButtons.Right) {
                                if (ModifierKeys == Keys.None) {
                                    // The Y-axis zoom-out goes to the pane of the last release,
                                    // which lies under the cursor of the double-click.
                                    _mouseUpUserEvent.Pane.ZoomOutY();
                                }
                            }

                            return true;
                        // Double-clicking the corner where the axes meet resets both axes on every
                        // pane.
                        case PlotSection.Origin:
                            ZoomOut();
                            return true;
                        default:
                            HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Pans the X range by the drag distance, measured from the scale saved at the press and
        /// not from the previous step, so the shift does not add up over many moves.
        /// </summary>
        private void AxisPanX() {
            var pane = _mouseDownUserEvent.Pane;

            var mouseMove = new Point(_mouseDownUserEvent.MouseEventArgs.X - _mouseMoveUserEvent.MouseEventArgs.X,
                _mouseDownUserEvent.MouseEventArgs.Y - _mouseMoveUserEvent.MouseEventArgs.Y);
            var offset = new PointF(0, 0);
            // Pixels are turned into data units by the chart width: dragging 100 px left on a 500
            // px chart that shows 10 units gives an offset of +2, which moves the view to later X
            // values.
            offset.X = (float)((_mouseDownUserEvent.MouseEventArgs.Location.X - _mouseMoveUserEvent.MouseEventArgs.Location.X) / pane.Chart.Rect.Width * _mouseDownUserEvent.ScaleRect.Width);
            // Movements of one pixel or less are ignored, which damps jitter at the start of a
            // drag.
            if (Math.Abs(mouseMove.X) <= 1) return;
            var dataRect = _mouseDownUserEvent.ScaleRect;
            // The shift is cut so the left or right edge stops at the data bounds; the result is
            // then scaled by 1.5 so the view moves faster than the cursor.
            if (offset.X < 0 && dataRect.Left + offset.X < DataMinMax.Left) offset.X = (float)(DataMinMax.Left - dataRect.Left);
            if (offset.X > 0 && dataRect.Right + offset.X > DataMinMax.Right) offset.X = (float)(DataMinMax.Right - dataRect.Right);
            offset.X = offset.X * 1.5f;
            dataRect.Offset(offset.X, offset.Y);
            // Only laid-out panes are updated on each step; the timer below brings the rest into
            // line once it fires.
            Parallel.ForEach(VisiblePanes, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, p => p.SetScaleRect(dataRect, AxisSelection.X));
            Invalidate();
            _setXScaleTimer.Stop();
            _setXScaleTimer.Start();
        }

        /// <summary>
        /// Pans only the pressed pane's Y range, using the same pixel-to-data scaling as AxisPanX.
        /// </summary>
        private void AxisPanY() {
            var pane = _mouseDownUserEvent.Pane;

            var mouseMove = new Point(_mouseDownUserEvent.MouseEventArgs.X - _mouseMoveUserEvent.MouseEventArgs.X,
                _mouseDownUserEvent.MouseEventArgs.Y - _mouseMoveUserEvent.MouseEventArgs.Y);
            var offset = new PointF(0, 0);
            offset.Y = (float)((_mouseDownUserEvent.MouseEventArgs.Location.Y - _mouseMoveUserEvent.MouseEventArgs.Location.Y) / pane.Chart.Rect.Height * _mouseDownUserEvent.ScaleRect.Height);
            if (Math.Abs(mouseMove.Y) <= 1) return;
            var dataRect = _mouseDownUserEvent.ScaleRect;
            // Screen Y grows downward and data Y grows upward, so the offset is negated: dragging
            // up lowers the visible range.
            dataRect.Offset(offset.X, -offset.Y);
            pane.SetScaleRect(dataRect, AxisSelection.Y);
            Invalidate();
        }

        /// <summary>
        /// Zooms X about the X value under the press by a factor that depends on the horizontal
        /// drag across the X axis.
        /// </summary>
        private void AxisZoomX() {
            var pane = _mouseDownUserEvent.Pane;

            var resolution = new DataVector(1, 1);
            if (_mouseMoveUserEvent.MouseEventArgs.Location.X == _mouseDownUserEvent.MouseEventArgs.Location.X) return;
            // With a 400 px axis, a 100 px drag to the right gives 1 - 0.5 = 0.5 and a 100 px drag
            // to the left gives 1.5; a drag of 200 px or more to the right would give zero or less
            // and is clamped to 0.
            resolution.X = 1 - (_mouseMoveUserEvent.MouseEventArgs.Location.X - _mouseDownUserEvent.MouseEventArgs.Location.X) / (double)pane.GetSectionRect(PlotSection.XAxis).Width * 2;
            if (resolution.X < 0) resolution.X = 0;
            if (Math.Abs(resolution.X - 1) <= 0.000001) return;
            var dataRect = _mouseDownUserEvent.ScaleRect;
            // The zoom center is the data point under the press, with Y set to the axis minimum so
            // that the bottom of the view stays where it is.
            var center = _mouseDownUserEvent.DataPoint;
            center.Y = pane.YAxis.Scale.Min;
            dataRect.Multiply(center, resolution, DataDisplayResolutionLimit);
            Parallel.ForEach(VisiblePanes, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, p => p.SetScaleRect(dataRect, AxisSelection.X));
            Invalidate();
            _setXScaleTimer.Stop();
            _setXScaleTimer.Start();
        }

        /// <summary>
        /// Fires once after the last pan or zoom step and copies the pressed pane's X range to
        /// every pane, including those not laid out, and to the batch.
        /// </summary>
        private void SetXScaleTimerOnTick(object sender, EventArgs e) {
            _setXScaleTimer.Stop();
            Parallel.ForEach(Panes, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, p => p.SetScaleRect(_mouseDownUserEvent.Pane.GetScaleRect(), AxisSelection.X));
            _batch.SetZoomRect(_mouseDownUserEvent.Pane.GetScaleRect());
            Invalidate();
        }

        /// <summary>
        /// Zooms the pressed pane's Y range about its axis minimum, using the vertical drag across
        /// the Y axis.
        /// </summary>
        private void AxisZoomY() {
            var pane = _mouseDownUserEvent.Pane;

            var resolution = new DataVector(1, 1);
            if (_mouseMoveUserEvent.MouseEventArgs.Location.Y == _mouseDownUserEvent.MouseEventArgs.Location.Y) return;
            // Dragging up 50 px on a 200 px axis gives 1 - 0.25 = 0.75; dragging down gives a
            // factor above 1.
            resolution.Y = 1 - (_mouseDownUserEvent.MouseEventArgs.Location.Y - _mouseMoveUserEvent.MouseEventArgs.Location.Y) / (double)pane.GetSectionRect(PlotSection.YAxis).Height;
            if (Math.Abs(resolution.Y - 1) <= 0.000001) return;
            var dataRect = _mouseDownUserEvent.ScaleRect;
            var center = _mouseDownUserEvent.DataPoint;
            center.Y = pane.YAxis.Scale.Min;
            dataRect.Multiply(center, resolution, DataDisplayResolutionLimit);
            // Steps are dropped when the new Top lies beyond the data Top plus half the data
            // height, or the new Bottom lies beyond the data Bottom minus half the height; with
            // data from 0 to 1000 those limits are 1500 and -500.
            if (dataRect.Top > pane.Chromatogram.ChromatogramPoints.MinMax.Top + pane.Chromatogram.ChromatogramPoints.MinMax.Height / 2) return;
            if (dataRect.Bottom < pane.Chromatogram.ChromatogramPoints.MinMax.Bottom - pane.Chromatogram.ChromatogramPoints.MinMax.Height / 2) return;
            pane.SetScaleRect(dataRect, AxisSelection.Y);
            Invalidate();
        }

        /// <summary>
        /// Each wheel notch moves the first laid-out pane by one; upward turns have a positive
        /// Delta and move toward lower indices.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) {
            if (VScrollBar == null) return;
            // Clamped so the window stays full: with Maximum 9 and 4 visible panes the first index
            // can be at most 6, and Value 3 with an upward turn becomes 2.
            FirstVisiblePane = Math.Max(VScrollBar.Minimum, Math.Min(VScrollBar.Maximum - AppSettings.Instance.User.VisiblePaneCount + 1, VScrollBar.Value - Math.Sign(e.Delta)));
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Selects the peak under the press position in the pressed pane and makes its sample
        /// current. Ctrl toggles that peak in the existing selection, and with no modifiers it
        /// replaces the selection.
        /// </summary>
        private void SelectPeak() {
            var pane = _mouseDownUserEvent.Pane;
            if (pane?.Chromatogram == null) return;
            // The click X is mapped with GetFidEquivalentTicRt before peaks are tested. When
            // several peaks contain that point, the one whose Rt is closest wins, and when none
            // does, peak is null.
            var datX = pane.Chromatogram.GetFidEquivalentTicRt(_mouseDownUserEvent.DataPoint.X);
            var peak = pane.Chromatogram.Peaks.Where(p => p.Contains(datX)).OrderBy(p => Math.Abs(p.Rt - datX)).FirstOrDefault();

            _batch.SampleList.Current = pane.Chromatogram.Sample;
            _batch.PeakList.Current = peak;
            var peaks = _batch.PeakList.Selection.ToList();
            if (ModifierKeys.HasFlag(Keys.Control)) {
                if (peaks.Contains(peak)) {
                    peaks.Remove(peak);
                }
                else {
                    peaks.Add(peak);
                }
            }
            else {
                peaks.Clear();
                peaks.Add(peak);
            }

            _batch.PeakList.SetSelection(peaks);


            HighlightSelectedPeaks();
            Invalidate();

        }



        /// <summary>
        /// Repaints only the old and the new axis section, and does nothing while the cursor stays
        /// over the same section.
        /// </summary>
        private void HighlightActiveAxis(PlotPane pane, PlotSection section) {
            if (pane == null) return;
            var newRect = Rectangle.Round(pane.GetSectionRect(section));
            var prevRect = _prevHighlightedRect;
            if (newRect == _prevHighlightedRect) return;
            // The old rectangle is grown by a pixel so that rounding leaves no stripe of the
            // highlight on screen.
            prevRect.Inflate(1, 1);
            Invalidate(prevRect);
            Invalidate(newRect);
            _prevHighlightedRect = newRect;
        }

        /// <summary>
        /// Re-extracts spectra for selected peaks on the displayed TIC panes, using the range drawn
        /// with the peak or background spectrum tool. The best library hit of each is then
        /// accepted, and the batch is updated with all peaks that were analysed.
        /// </summary>
        private void ReplaceSpectrumCurrentPeak() {
            SpectrumSearch.ReloadLibrariesIfNeeded();
            if (_batch.PeakList.Selection.Count == 0) return;
            var selPeaks = _batch.PeakList.Selection;
            var curPeak = _batch.PeakList.Current;
            var analyzedPeaks = new List<Peak>();
            foreach (var pane in DisplayedPanes) {
                var chrom = pane.Chromatogram;
                if (chrom?.ChromatogramType != ChromatogramType.Tic) continue;
                // A pane takes part when its active tool is visible, or when that tool is the
                // background spectrum tool and the pane has a visible selection box.
                if (!pane.ActiveTool.IsVisible && !(pane.ActiveTool is BackgroundSpectrumObj && pane.SelectionTool.IsVisible)) continue;
                var dragStart = pane.ActiveTool.DataRect.X1;
                var peaks = chrom.Peaks.Intersect(selPeaks).ToArray();
                // The peak spectrum tool applies only to selected peaks that contain the tool's
                // start X; the background tool applies to all selected peaks of the pane.
                if (pane.ActiveTool is PeakSpectrumObj) {
                    peaks = peaks.Where(p => p.Contains(dragStart)).ToArray();
                }

                if (peaks.Length < 1) continue;
                analyzedPeaks.AddRange(peaks);
                foreach (var peak in peaks) {
                    var an = new Analyzer(chrom.Sample);
                    switch (pane.ActiveTool) {
                        case PeakSpectrumObj tool:
                            an.ExtractPeakSpectrum(peak, tool.DataRect.XRange);
                            break;
                        case BackgroundSpectrumObj tool:
                            an.ExtractBackgroundSpectrum(peak, tool.DataRect.XRange);
                            break;
                    }

                    Analyzer.FindHits(peak);
                    peak.AcceptHit(peak.FindBestHit(), true);
                }

                pane.UpdatePeakLabels();
            }

            // After all panes are done, the current peak is restored and the analysed peaks become
            // the selection.
            Analyzer.ReduceDuplicateLibEntries(_batch);
            _batch.PeakList.Current = curPeak;
            _batch.PeakList.SetCurrentChanged();
            _batch.PeakList.SetSelection(analyzedPeaks);
            UpdateBatch(analyzedPeaks);
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Folds changed peaks back into the batch: lineups flagged RequireLineup are rebuilt, the
        /// touched chromatograms and samples are recalculated, the batch totals are computed again,
        /// and the peak views are refreshed. An empty list does nothing.
        /// </summary>
        public void UpdateBatch(List<Peak> peaks) {
            if (peaks.Count == 0) return;
            _batch.LineupList.ForEach(l => l.CalculatePeakTotals());
            // Peaks from lineups that need lining up again are collected, with duplicates removed,
            // before those lineups are deleted, so that each such peak gets exactly one new
            // lineup.
            var wrongLineups = _batch.LineupList.Where(l => l.RequireLineup).SelectMany(l => l.Peaks).Distinct().ToArray();
            _batch.LineupList.RemoveAll(l => l.RequireLineup);
            wrongLineups.ForEach(p => {
                _batch.NewLineup(p);
            });
            var chromatograms = peaks.Select(p => p.Chromatogram).Distinct().ToList();

            // Neighbour links are set up again first; peak correlation per sample and the batch
            // calculation run after that.
            chromatograms.ForEach(c => c.RereferencePreviousAndNext());

            chromatograms.Select(c => c.Sample).Distinct().ToList().ForEach(s => s.CorrelatePeaks());
            _batch.Calculate();
            peaks.ForEach(p => p.SetRequireLineup());
            // The automatic lineup step runs after the peaks are flagged RequireLineup, so it sees
            // them.
            if (AppSettings.Instance.CurrentMethod.SpectrumExtraction.AutomaticLineup) {
                Liner.Execute(FindForm(), _batch);
            }
            _batch.RecalculateLineupColor();
            Panes.ForEach(p => { p.UpdatePeaks(); });
            _batch.PeakList.Current = peaks.FirstOrDefault();
            _batch.PeakList.SetSelection(peaks);
        }

        public void RemoveHighlightFromAllPeaks() {
            Panes.ForEach(p => p.RemoveGraphObjects(PeakGraphObjectType.Highlight));
        }

        /// <summary>
        /// Shows the selection menu only for a right click that did not drag, made over the chart
        /// area.
        /// </summary>
        private void ShowContextMenu() {
            if (IsMouseDownMoved()) return;
            if (_mouseMoveUserEvent.Section != PlotSection.Chart) return;
            var loc = PointToClient(MousePosition);
            SelectionContextMenuStrip?.Show(this, loc);
        }

        /// <summary>
        /// True once the cursor has moved further than the system double-click rectangle since the
        /// last press. It is false before any press, and when the last move is older than the
        /// press.
        /// </summary>
        private bool IsMouseDownMoved() {
            var down = _mouseDownUserEvent;
            var move = _mouseMoveUserEvent;
            if (down.MouseEventArgs == null) return false;
            if (move.Time < down.Time) return false;
            var dx = Math.Abs(down.MouseEventArgs.Location.X - move.MouseEventArgs.Location.X);
            var dy = Math.Abs(down.MouseEventArgs.Location.Y - move.MouseEventArgs.Location.Y);
            // With a 4 by 4 double-click size, a 5 px horizontal move counts as a drag and a 3 px
            // move does not.
            return dy > SystemInformation.DoubleClickSize.Height || dx > SystemInformation.DoubleClickSize.Width;
        }

        /// <summary>
        /// Clears the subtitle on every other pane, so at most one pane shows a subtitle; a null
        /// pane clears them all.
        /// </summary>
        private void SetSubTitle(PlotPane pane, string text, Color color) {
            Panes.Where(p => p != pane).ForEach(p => p.SetSubTitle(null, color));
            pane?.SetSubTitle(text, color);
        }

        /// <summary>
        /// Reaching this point means no double-click stopped the timer, so the pending right click
        /// is handled as a single click.
        /// </summary>
        private void DoubleClickTimerOnTick(object sender, EventArgs e) {
            _doubleClickTimer.Stop();
            ShowContextMenu();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            AxisChange();
        }


        /// <summary>
        /// Splits a peak at the start X of the manual integration tool on each displayed pane where
        /// that tool is visible. The new peaks then get noise, spectrum extraction and, if the
        /// method asks for it, a library search.
        /// </summary>
        private void SplitPeak() {
            using (new HourGlass()) {
                var peaks = new List<Peak>();
                foreach (var chromatogram in DisplayedPanes) {
                    if (!chromatogram.ManualIntegrationTool.IsVisible) continue;
                    var chrom = chromatogram.Chromatogram;
                    // The tool's X is mapped with GetFidEquivalentTicRt before the split; panes
                    // where SplitPeak returns null add nothing.
                    var datX = chrom.GetFidEquivalentTicRt(chromatogram.ManualIntegrationTool.DataRect.X1);
                    var result = chrom.SplitPeak(datX);
                    if (result != null) {
                        peaks.AddRange(result);
                    }
                }

                if (peaks.Count < 1) return;
                if (AppSettings.Instance.CurrentMethod.SignalNoise.PeakAutomation) {
                    peaks.ForEach(Analyzer.CalculateNoiseForPeak);
                }

                // The progress form's maximum is one more than the peak count and it starts at 1;
                // ShowDialog blocks until the background extraction closes it.
                var bw = new FormProgress {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = "Extracting spectra"
                };
                Analyzer.ExtractSpectraAsync(bw, peaks.ToArray());
                bw.ShowDialog(FindForm());
                if (AppSettings.Instance.CurrentMethod.SpectrumExtraction.AutomaticLibrarySearch) {
                    var bw2 = new FormProgress {
                        Maximum = peaks.Count + 1,
                        Value = 1,
                        Description = "Searching libraries"
                    };
                    // Hits already on the new peaks are deleted before the search, so the results
                    // show only the new search.
                    peaks.ForEach(p => p.Hits.ToList().ForEach(h => h.Delete()));
                    Analyzer.SearchPeaksAsync(bw2, peaks.ToArray());
                    bw2.ShowDialog(FindForm());
                }

                peaks.ForEach(p => p.SetRequireLineup());
                UpdateBatch(peaks);
                AxisChange();
                Invalidate();
            }
        }

        /// <summary>
        /// Panes of samples that are displayed or selected, filtered by the enabled chromatogram
        /// types and ordered by sample DisplayOrder.
        /// </summary>
        public PlotPane[] DisplayedPanes {
            get {
                List<ChromatogramType>
                    chromatogramTypes = [];
                // If both FID and TIC display are off, this getter switches both back on in the
                // user settings.
                if (!AppSettings.Instance.User.ChromatogramDisplayFid && !AppSettings.Instance.User.ChromatogramDisplayTic) {
                    AppSettings.Instance.User.ChromatogramDisplayFid = true;
                    AppSettings.Instance.User.ChromatogramDisplayTic = true;
                }

                if (AppSettings.Instance.User.ChromatogramDisplayFid) chromatogramTypes.Add(ChromatogramType.Fid);
                if (AppSettings.Instance.User.ChromatogramDisplayTic) chromatogramTypes.Add(ChromatogramType.Tic);
                var panes = Panes.Where(p => p.Chromatogram.Sample.Display || p.Chromatogram.Sample.IsSelected)
                    .Where(p => chromatogramTypes.Contains(p.Chromatogram.ChromatogramType)).OrderBy(p => p.Chromatogram.Sample.DisplayOrder).ToArray();
                // When the filter leaves nothing, it runs again with both types allowed, so a
                // sample that shows only one type still appears.
                if (panes.Length == 0) {
                    chromatogramTypes.Add(ChromatogramType.Fid);
                    chromatogramTypes.Add(ChromatogramType.Tic);
                    panes = Panes.Where(p => p.Chromatogram.Sample.Display || p.Chromatogram.Sample.IsSelected)
                        .Where(p => chromatogramTypes.Contains(p.Chromatogram.ChromatogramType))
                        .OrderBy(p => p.Chromatogram.Sample.DisplayOrder).ToArray();
                }

                return panes;
            }
        }

        /// <summary>
        /// Only the panes now laid out in MasterPane, not all of Panes.
        /// </summary>
        public PlotPane[] VisiblePanes => MasterPane.PaneList.Cast<PlotPane>().ToArray();


        /// <summary>
        /// Integrates the baseline drawn with the manual integration tool on each displayed pane
        /// where the tool is visible. A neighbouring peak that overlaps the new one only a little
        /// is cut back so it ends where the new peak begins.
        /// </summary>
        private void ManualIntegrate() {
            using (new HourGlass()) {
                var peaks = new List<Peak>();
                foreach (var pane in DisplayedPanes) {
                    if (!pane.ManualIntegrationTool.IsVisible) continue;
                    // NormalizedX makes sure X1 is the left end before the retention times are
                    // mapped.
                    var rect = pane.ManualIntegrationTool.BaseLineDataRect.NormalizedX();
                    var chrom = pane.Chromatogram;
                    var rt1 = chrom.GetFidEquivalentTicRt(rect.X1);
                    var rt2 = chrom.GetFidEquivalentTicRt(rect.X2);
                    var closedLeftPeak = chrom.Peaks.FirstOrDefault(p => !p.Deconvoluted && p.Contains(rt1));
                    var closedRightPeak = chrom.Peaks.FirstOrDefault(p => !p.Deconvoluted && p.Contains(rt2));
                    peaks.Add(chrom.ManualIntegrate(rt1, rect.Y1, rt2, rect.Y2));
                    // A left neighbour is cut back when less than 20% of its width lies right of
                    // rt1: for a peak from 10 to 12 and rt1 of 11.8, (12 - 11.8) / 2 = 0.1, so it
                    // is integrated again from 10 to 11.8 and its baseline ends at the new peak's
                    // start height.
                    if (closedLeftPeak != null && (closedLeftPeak.EndX - rt1) / closedLeftPeak.Width < 0.2) {
                        peaks.Add(chrom.ManualIntegrate(closedLeftPeak.StartX, closedLeftPeak.StartBl, rt1, rect.Y1));
                    }

                    // Same rule for the right neighbour, which then starts at rt2 with the new
                    // peak's end height.
                    if (closedRightPeak != null && (rt2 - closedRightPeak.StartX) / closedRightPeak.Width < 0.2) {
                        peaks.Add(chrom.ManualIntegrate(rt2, rect.Y2, closedRightPeak.EndX, closedRightPeak.EndBl));
                    }

                    pane.UpdatePeaks();
                }

                if (peaks.Count < 1) return;
                if (AppSettings.Instance.CurrentMethod.SignalNoise.PeakAutomation) {
                    peaks.ForEach(Analyzer.CalculateNoiseForPeak);
                }

                peaks.ForEach(p => p.SetRequireLineup());
                var extractSpectra = new FormProgress {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = "Extracting spectra"
                };
                Analyzer.ExtractSpectraAsync(extractSpectra, peaks.ToArray());
                extractSpectra.ShowDialog(FindForm());
                if (AppSettings.Instance.CurrentMethod.SpectrumExtraction.AutomaticLibrarySearch) {
                    var bw = new FormProgress {
                        Maximum = peaks.Count + 1,
                        Value = 1,
                        Description = "Searching libraries"
                    };
                    Analyzer.SearchPeaksAsync(bw, peaks.ToArray());
                    bw.ShowDialog(FindForm());
                }

                UpdateBatch(peaks);
                AxisChange();
                Invalidate();
            }
        }

        #region Properties              //*****************************************************

        public PlotPane FindPane(PointF pt) {
            return MasterPane.FindPane(pt) as PlotPane;
        }

        /// <summary>
        /// Every change raises ActiveToolChanged, even when the same tool is set again.
        /// </summary>
        public IChromTool ActiveTool { 
            get => _activeTool; 
            set {
                _activeTool = value;
                ActiveToolChanged?.Invoke(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Hides every pane's zoom box before showing the new one, so at most one rubber band is
        /// visible.
        /// </summary>
        public IChromTool ZoomTool {
            get => _zoomTool;
            set {
                Panes.ForEach(p => { p.ZoomTool.IsVisible = false; });
                _zoomTool = value;
                if (_zoomTool != null) {
                    _zoomTool.IsVisible = true;
                }

                Invalidate();
            }
        }

        public IChromTool SelectionTool { get; set; }
        public IChromTool SpectrumTool { get; set; }

        /// <summary>
        /// Shows the spectrum range tool only on the pane of the selection tool and only after a
        /// real drag; otherwise it hides that tool on every pane.
        /// </summary>
        public void ShowSpectrumSelection(bool selectOnAllPanes) {
            if (SpectrumTool == null || !IsMouseDownMoved()) {
                Panes.ForEach(p => { p.SpectrumTool.IsVisible = false; });
            }
            else {
                SpectrumTool.IsVisible = true;
                Panes.ForEach(p =>
                    p.SpectrumTool.IsVisible = p == SelectionTool.Pane);
                ShowSpectraInSelection();
            }
        }

        private void ShowSpectraInSelection() {
        }

        /// <summary>
        /// Shows the current selection box on its own pane or on all panes, copies its range to
        /// each pane, and then selects the peaks inside.
        /// </summary>
        public void ShowSelection(bool selectOnAllPanes) {
            // Without a drag the box is hidden, unless selectOnAllPanes asks for it to be shown on
            // every pane.
            if ((SelectionTool == null) || (!IsMouseDownMoved() && !(selectOnAllPanes))) {
                Panes.ForEach(p => { p.SelectionTool.IsVisible = false; });
            }
            else {
                SelectionTool.IsVisible = !SelectionTool.DataRect.XRange.IsEmpty;
                Panes.ForEach(p => {
                    // With Shift the box is bounded in data Y as well; without it the box covers
                    // the full chart height over its X range.
                    if (ModifierKeys.HasFlag(Keys.Shift)) {
                        p.SelectionTool.Location.CoordinateFrame = CoordType.AxisXYScale;
                    }
                    else {
                        p.SelectionTool.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                    }

                    p.SelectionTool.DataRect = SelectionTool.DataRect;
                    // An empty X range hides the box everywhere.
                    p.SelectionTool.IsVisible = !SelectionTool.DataRect.XRange.IsEmpty && (selectOnAllPanes || p == SelectionTool.Pane);
                });
                SelectPeaksInSelection();
            }
        }

        /// <summary>
        /// Collects peaks whose Rt lies in the X range of each visible selection box. With Ctrl
        /// they are added to the peak selection; otherwise they replace it.
        /// </summary>
        private void SelectPeaksInSelection() {
            var peaks = new List<Peak>();
            foreach (var pane in Panes) {
                if (pane.SelectionTool.IsVisible) {
                    peaks.AddRange(pane.Chromatogram.Peaks.Where(p => pane.SelectionTool.DataRect.XRange.Contains(p.Rt)));
                    var top = pane.SelectionTool.Location.Y;
                    var bottom = top - pane.SelectionTool.Location.Height;
                    if (pane.SelectionTool.Location.CoordinateFrame == CoordType.AxisXYScale) {
                        // In Y-bounded mode the XOR removes a peak when exactly one of its bounds
                        // crosses the box: its Top above the box top or its Bottom below the box
                        // bottom, but not both.
                        peaks.RemoveAll(p => p.ChromatogramPoints.MinMax.Top > top ^ p.ChromatogramPoints.MinMax.Bottom < bottom);
                    }
                }
            }

            if (ModifierKeys.HasFlag(Keys.Control)) {
                _batch.PeakList.AddToSelection(peaks);
            }
            else {
                _batch.PeakList.SetSelection(peaks);
            }

            HighlightSelectedPeaks();
            Invalidate();
        }

        #endregion

        /// <summary>
        /// While the spectrum tool is active, Left and Right step to the neighbouring spectrum, and
        /// returning true consumes the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (ActiveTool is SpectrumObj) {
                if (keyData == Keys.Left || keyData == Keys.Right) {
                    NavigateSpectrum(keyData);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs ZedGraph's axis recalculation and then lets each laid-out pane adapt to the new
        /// axes.
        /// </summary>
        public override void AxisChange() {
            // Does nothing until SetChromatograms has assigned a batch.
            if (_batch == null) return;
            if (MasterPane == null) return;
            base.AxisChange();
            using (var g = CreateGraphics()) {
                MasterPane.PaneList.Cast<PlotPane>().ForEach(p => { p.AxisChanged(g); });
            }

            // The batch zoom rectangle is updated only while the host form has focus, taken from
            // the first laid-out pane.
            if (FindForm()?.Focused == true) {
                var pane = (PlotPane)MasterPane.PaneList.FirstOrDefault();
                if (pane != null) {
                    _batch.SetZoomRect(pane.GetScaleRect());
                }
            }

            Invalidate(true);
        }

        private void VScrollBarOnScroll(object sender, ScrollEventArgs e) {
            ScrollToPane(e.NewValue);
        }

        #region PaneList code           //*****************************************************

        /// <summary>
        /// Sets how many panes are laid out at once and resizes the scroll bar to match; the first
        /// visible index is pulled back so the window does not run past the end.
        /// </summary>
        public int VisiblePaneCount {
            get => _visiblePaneCount;
            set {
                var firstPane = FirstVisiblePane;
                _visiblePaneCount = value;
                if (_vScrollBar == null) return;
                _vScrollBar.Maximum = 0;
                _vScrollBar.Maximum = Math.Max(0, Panes.Count - 1);
                _vScrollBar.LargeChange = Math.Min(AppSettings.Instance.User.VisiblePaneCount, Panes.Count);
                // Can go negative when there are fewer panes than the count, for example 5 - 8 =
                // -3, which FirstVisiblePane clamps to 0.
                FirstVisiblePane = Math.Min(firstPane, Panes.Count - _visiblePaneCount);
            }
        }

        /// <summary>
        /// The scroll bar value is the index of the first unfrozen pane shown; with no scroll bar
        /// it reads 0 and setting it does nothing.
        /// </summary>
        public int FirstVisiblePane {
            get => VScrollBar?.Value ?? 0;
            set {
                if (_vScrollBar == null) return;
                VScrollBar.Value = Math.Max(0, Math.Min(VScrollBar.Maximum, value));
                ScrollToPane(VScrollBar.Value);
            }
        }

        public List<PlotPane> Panes { get; }

        /// <summary>
        /// Attaching a scroll bar subscribes to its Scroll event so that user scrolling moves the
        /// window of panes.
        /// </summary>
        public VScrollBar VScrollBar {
            get => _vScrollBar;
            set {
                _vScrollBar = value;
                if (_vScrollBar == null) return;
                _vScrollBar.Scroll += VScrollBarOnScroll;
            }
        }

        /// <summary>
        /// Rebuilds MasterPane's pane list: frozen panes first, then unfrozen panes from start on,
        /// up to the visible count. The current X range is carried over to the new panes.
        /// </summary>
        public void ScrollToPane(int start) {
            var allPanes = UpdateVisiblePanes().ToArray();
            // The start is pulled back so the window is full; with fewer panes than the count it
            // goes negative, and Skip treats a negative count as zero.
            if (start + AppSettings.Instance.User.VisiblePaneCount > allPanes.Length) {
                start = allPanes.Length - AppSettings.Instance.User.VisiblePaneCount;
            }

            if (allPanes.Length < 1) {
                MasterPane.PaneList.Clear();
                Invalidate();
                return;
            }

            // With no laid-out pane the range reads 0 to 1.1, and that exact pair is taken as "no
            // range yet", so the union of the chromatograms' X extents is used.
            var minRt = MasterPane.PaneList.FirstOrDefault()?.XAxis.Scale.Min ?? 0.0;
            var maxRt = MasterPane.PaneList.FirstOrDefault()?.XAxis.Scale.Max ?? 1.1;

            if (minRt == 0.0 && maxRt == 1.1) {
                minRt = allPanes.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.Left);
                maxRt = allPanes.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.Right);
            }

            MasterPane.PaneList.Clear();
            var sortedPanes = allPanes.OrderBy(p => p.Chromatogram.Sample.DisplayOrder).ThenByDescending(p => p.Chromatogram.ChromatogramType).ToArray();
            var frozenPanes = sortedPanes.Where(p => p.Chromatogram.Sample.DisplayFrozen).ToArray();
            var unFrozenPanes = sortedPanes.Where(p => !p.Chromatogram.Sample.DisplayFrozen).ToArray();
            // Frozen panes always take slots first; with 4 slots, 1 frozen pane and start 2, the
            // frozen pane is followed by unfrozen panes 2, 3 and 4.
            frozenPanes.Take(_visiblePaneCount).ForEach(p => {
                MasterPane.Add(p);
                p.XAxis.Scale.Min = minRt;
                p.XAxis.Scale.Max = maxRt;
            });
            unFrozenPanes.Skip(start).Take(_visiblePaneCount - frozenPanes.Length).ForEach(p => {
                MasterPane.Add(p);
                p.XAxis.Scale.Min = minRt;
                p.XAxis.Scale.Max = maxRt;
            });

            using (var g = CreateGraphics()) {
                // One column, with as many rows as panes were added but no more than the visible
                // count.
                MasterPane.SetLayout(g, Math.Min(MasterPane.PaneList.Count, _visiblePaneCount), 1);
            }

            IsSynchronizeXAxes = true;
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Counts laid-out panes of displayed, frozen samples whose chromatogram type is enabled;
        /// it returns 1 whenever a laid-out pane has no chromatogram.
        /// </summary>
        public int GetFrozenPaneCount() {
            if (VisiblePanes.Any(p => p.Chromatogram == null)) return 1;
            var chrs = VisiblePanes.Where(p => p.Chromatogram.Sample.Display && p.Chromatogram.Sample.DisplayFrozen)
                .Select(p => p.Chromatogram);
            return chrs.Count(c => AppSettings.Instance.User.ChromatogramDisplayTic && c.ChromatogramType == ChromatogramType.Tic) +
                   chrs.Count(c => AppSettings.Instance.User.ChromatogramDisplayFid && c.ChromatogramType == ChromatogramType.Fid);
        }

        /// <summary>
        /// Resizes the scroll bar to the displayed panes and returns them; returns null when no
        /// scroll bar is attached.
        /// </summary>
        public List<PlotPane> UpdateVisiblePanes() {
            if (_vScrollBar == null) return null;
            _vScrollBar.Maximum = Math.Max(DisplayedPanes.Length - 1, 0);
            _vScrollBar.LargeChange = AppSettings.Instance.User.VisiblePaneCount;
            return DisplayedPanes.ToList();
        }

        #endregion

        /// <summary>
        /// Replaces all panes with one per chromatogram and the batch with the first chromatogram's
        /// batch. It tries to keep the scroll position and the X range from before.
        /// </summary>
        public void SetChromatograms(Chromatogram[] chromatograms) {
            _batch = chromatograms.FirstOrDefault()?.Batch;
            var scrollPosition = VScrollBar.Value;

            Panes.Clear();
            MasterPane.PaneList.Clear();
            Panes.AddRange(chromatograms.Select(c => new PlotPane(this, c, _fontSize)));


            CalculateDataMinMax();

            // The X range comes from the last mouse-move snapshot, falling back to the first
            // pane's scale or the data range; user ZoomXStart and ZoomXWidth override it when
            // positive.
            var prevScaleRect = _mouseMoveUserEvent.ScaleRect;
            if (prevScaleRect.IsZeroAndEmpty) {
                prevScaleRect = Panes.FirstOrDefault()?.GetScaleRect() ?? DataMinMax;
            }
            if (prevScaleRect.XRange.IsEmpty) {
                prevScaleRect = DataMinMax;
            }

            if (AppSettings.Instance.User.ZoomXStart > 0) {
                prevScaleRect.X1 = AppSettings.Instance.User.ZoomXStart;
            }

            if (AppSettings.Instance.User.ZoomXWidth > 0) {
                prevScaleRect.X2 = prevScaleRect.X1 + AppSettings.Instance.User.ZoomXWidth;
            }

            ScrollToPane(0);
            // Setting the value throws when the old position is outside the new scroll range; that
            // case is ignored and the position set by ScrollToPane(0) stays.
            try {
                VScrollBar.Value = scrollPosition;

            }
            catch  {
            }

            try {
                // X is set again after ZoomOutY, so each pane ends with prevScaleRect as its X
                // range whatever the Y zoom-out changed.
                Panes.ForEach(p => {
                    p.SetScaleRect(prevScaleRect, AxisSelection.X);
                });
                Panes.ForEach(p => p.ZoomOutY());
                Panes.ForEach(p => {
                    p.SetScaleRect(prevScaleRect, AxisSelection.X);
                });
            }
            catch  {
            }
        }

        /// <summary>
        /// Builds DataMinMax from the laid-out panes, or from all panes when none is laid out yet;
        /// chromatograms without data are left out, and when none has data the old value stays.
        /// </summary>
        private void CalculateDataMinMax() {
            if (Panes.Count == 0) return;
            var panes = VisiblePanes.Length < 1 ? Panes.ToList() : VisiblePanes.ToList();
            var chromatograms = panes.Where(p => p.Chromatogram.HasData()).ToArray();
            if (chromatograms.Length < 1) return;
            var minX = chromatograms.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.X1);
            var maxX = chromatograms.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.X2);

            var minY = chromatograms.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.Y1);
            var maxY = chromatograms.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.Y2);
            DataMinMax = new(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Recomputes the data range first, so newly shown or hidden samples change the full X
        /// view.
        /// </summary>
        public void ZoomOutX() {
            CalculateDataMinMax();
            
            Panes.ForEach(p => p.SetScaleRect(DataMinMax, AxisSelection.X));
            AxisChange();
            Invalidate();
        }

        public void ZoomOutY() {
            Panes.ForEach(p => p.ZoomOutY());
        }


        public void UpdatePeakLabels() {
            foreach (var pane in Panes) {
                pane.UpdatePeakLabels();
                pane.HideOverlappingPeakLabels();
            }

            Invalidate();
        }

        /// <summary>
        /// Shifts the X range by half its width per step of direction: a width of 4 and direction 1
        /// move it by 2. A direction of 0 only applies limits, the auto Y zoom and a redraw.
        /// </summary>
        public void ScrollPane(int direction) {
            var pane = Panes.FirstOrDefault();
            if (pane == null) return;
            var rect = pane.GetScaleRect();
            rect.Offset(direction * rect.Width / 2, 0);
            rect = ApplyScaleLimits(rect, AxisSelection.Both);
            foreach (var panei in Panes) {
                panei.SetScaleRect(rect, AxisSelection.X);
            }

            if (AppSettings.Instance.User.ChromatogramAutoYZoom) {
                ZoomOutY();
            }

            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Widens each side by width / factor: a width of 10 and factor 4 give 15. A negative
        /// factor narrows the view, for example -4 gives 5.
        /// </summary>
        public void ZoomStep(int factor) {
            var pane = Panes.FirstOrDefault();
            if (pane == null) return;
            var rect = pane.GetScaleRect();
            var width = rect.Width;
            rect.X1 -= width / factor;
            rect.X2 += width / factor;
            rect = ApplyScaleLimits(rect, AxisSelection.Both);
            foreach (var panei in Panes) {
                panei.SetScaleRect(rect, AxisSelection.X);
            }

            if (AppSettings.Instance.User.ChromatogramAutoYZoom) {
                ZoomOutY();
            }

            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Keeps a rectangle within DataMinMax and at least DataDisplayResolutionLimit in size. It
        /// grows a view that is too small about its center, shifts a view that sticks out back
        /// inside, and clips the low edge if the view is still wider than the data.
        /// </summary>
        public DataRect ApplyScaleLimits(DataRect dataRect, AxisSelection axisSelection) {
            var rect = dataRect;
            if (axisSelection is AxisSelection.X or AxisSelection.Both) {
                // A 0.05 wide range at 5 becomes 4.95..5.05, which is the 0.1 minimum.
                if (rect.Width < DataDisplayResolutionLimit.Width) {
                    var offset = DataDisplayResolutionLimit.Width - rect.Width;
                    rect.X1 -= offset / 2d;
                    rect.X2 += offset / 2d;
                }

                // With data from 0 to 20, the range -1..3 shifts to 0..4; a range of -5..30 shifts
                // to 0..35, then to -15..20, and is then clipped to 0..20 by the last check.
                if (rect.X1 < DataMinMax.X1) {
                    var offset = DataMinMax.X1 - rect.X1;
                    rect.X1 += offset;
                    rect.X2 += offset;
                }

                if (rect.X2 > DataMinMax.X2) {
                    var offset = rect.X2 - DataMinMax.X2;
                    rect.X1 -= offset;
                    rect.X2 -= offset;
                }

                if (rect.X1 < DataMinMax.X1) {
                    rect.X1 = DataMinMax.X1;
                }
            }


            // The Y axis follows the same steps with the height limit and the data Y range.
            if (axisSelection is AxisSelection.Y or AxisSelection.Both) {
                if (rect.Height < DataDisplayResolutionLimit.Height) {
                    var offset = DataDisplayResolutionLimit.Height - rect.Height;
                    rect.Y1 -= offset / 2d;
                    rect.Y2 += offset / 2d;
                }

                if (rect.Y1 < DataMinMax.Y1) {
                    var offset = DataMinMax.Y1 - rect.Y1;
                    rect.Y1 += offset;
                    rect.Y2 += offset;
                }

                if (rect.Y2 > DataMinMax.Y2) {
                    var offset = rect.Y2 - DataMinMax.Y2;
                    rect.Y1 -= offset;
                    rect.Y2 -= offset;
                }

                if (rect.Y1 < DataMinMax.Y1) {
                    rect.Y1 = DataMinMax.Y1;
                }
            }

            return rect;
        }

        #region OnPaint

        public bool InCopyToClipboard { get; set; }

        /// <summary>
        /// Titles and quant-not-found markers are drawn over ZedGraph's output; axis highlights and
        /// selection rectangles are left out while the plot is being copied to the clipboard.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            DrawTitle(e);
            DrawQuantNotFoundPeaks(e);
            if (InCopyToClipboard) return;
            DrawAxisHighlight(e);
            DrawActiveRectangle(e);
        }


        private void DrawQuantNotFoundPeaks(PaintEventArgs e) {
            if (!AppSettings.Instance.User.ChromatogramQuantNotFoundPeaks) return;
            foreach (var pane in MasterPane.PaneList.Cast<PlotPane>()) {
                if (pane.Chromatogram == null) return;
                pane.DrawQuantNotFoundPeaks(e.Graphics, 0);

            }

        }
        private void DrawTitle(PaintEventArgs e) {
            foreach (var pane in MasterPane.PaneList.Cast<PlotPane>()) {
                if (pane.Chromatogram == null) return;
                pane.DrawTitle(e.Graphics, 0);

            }

        }

        /// <summary>
        /// Draws each laid-out pane's selection rectangle and a dividing line under the last frozen
        /// pane, found where an unfrozen pane follows a frozen one.
        /// </summary>
        private void DrawActiveRectangle(PaintEventArgs e) {
            var panes = MasterPane.PaneList.Cast<PlotPane>().Where(p => p.Chromatogram != null).ToArray();
            PlotPane prevPane = null;
            foreach (var pane in panes) {
                pane.DrawSelectionRectangle(e.Graphics);
                if (pane.Chromatogram?.Sample.DisplayFrozen != true && prevPane?.Chromatogram?.Sample.DisplayFrozen == true) {
                    prevPane.DrawFrozenSeparationLine(e.Graphics);
                }

                prevPane = pane;
            }
        }

        /// <summary>
        /// Shades the axis section under the cursor, or the pressed section while a button is held.
        /// </summary>
        private void DrawAxisHighlight(PaintEventArgs e) {
            var pane = _mouseMoveUserEvent.Pane;
            if (pane == null) return;
            var section = _mouseMoveUserEvent.Section;
            // A press newer than the last release means a drag is going on, so the pressed section
            // stays shaded even when the cursor leaves it.
            if (_mouseDownUserEvent.Time > _mouseUpUserEvent.Time) {
                pane = _mouseDownUserEvent.Pane;
                section = _mouseDownUserEvent.Section;
            }
            else if (!Bounds.Contains(PointToClient(MousePosition))) {
                section = PlotSection.None;
            }

            var rect = RectangleF.Empty;
            switch (section) {
                case PlotSection.None:
                case PlotSection.Chart:
                    return;
                case PlotSection.XAxis:
                    rect = pane.XAxisRect();
                    break;
                case PlotSection.YAxis:
                    rect = pane.YAxisRect();
                    break;
                case PlotSection.Origin:
                    rect = pane.OriginRect();
                    break;
                case PlotSection.Title:
                    break;
            }

            // Light blue at alpha 100 lets the axis labels show through; the Title section leaves
            // the rectangle empty.
            using var fill = new SolidBrush(Color.FromArgb(100, Color.LightBlue));
            e.Graphics.FillRectangle(fill, rect);
        }

        #endregion

        /// <summary>
        /// Fits the Y axis to a window of PeakWindow width centered on the peak: a window of 1 at
        /// Rt 5 covers 4.5..5.5.
        /// </summary>
        public void ZoomOutPeakY(Peak p) {
            var pane = Panes.FirstOrDefault(pn => pn.Chromatogram == p.Chromatogram);
            if (pane == null) return;
            var range = new DataRange(-AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2, AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2);
            range.Offset(p.Rt);
            ZoomOutZRangeY(pane, range, p.Deconvoluted);
        }

        /// <summary>
        /// Sets the pane's Y axis from the data in the peak range, with a margin below of a
        /// twentieth of that height and above of a fifth.
        /// </summary>
        public void ZoomOutZRangeY(PlotPane pane, DataRange range, bool hasDeconvoluted) {
            var zr = DataRange.ZeroAndEmpty;
            var peakDataMinMax = pane.GetDataMinMax(range, zr);
            var chromatogramDataMinMax = pane.GetDataMinMax(new((double)pane.XAxis.Scale.Min, pane.XAxis.Scale.Max), zr);
            if (hasDeconvoluted) chromatogramDataMinMax.Y2 = 0;
            var rect = peakDataMinMax;
            chromatogramDataMinMax.Y2 = chromatogramDataMinMax.Bottom;
            if (double.IsInfinity(rect.Height)) return;
            // For peak data from 0 to 1000 with a chromatogram bottom of 0, this gives a Y axis
            // from -50 to 1200.
            pane.YAxis.Scale.Min = chromatogramDataMinMax.Bottom - rect.Height / 20d;
            pane.YAxis.Scale.Max = rect.Top + rect.Height / 5d;
        }

        /// <summary>
        /// Clears every highlight, then redraws noise rectangles and highlights the selected peaks
        /// on each pane that holds them.
        /// </summary>
        public void HighlightSelectedPeaks() {
            RemoveHighlightFromAllPeaks();
            foreach (var pane in Panes) {
                if (pane.Chromatogram == null) continue;
                pane.UpdateNoiseRects();
                _batch.PeakList.Selection.Where(p => p?.Chromatogram == pane.Chromatogram).ForEach(p => { pane.HighlightPeak(p); });
            }
        }

        public void UpdatePeaks() {
            foreach (var pane in Panes) {
                if (pane.Chromatogram != null) pane.UpdatePeaks();
            }
        }

        /// <summary>
        /// Moves the X range so that rt lies in its center: with X1 2, width 4 and rt 10 the offset
        /// is 6, giving 8..12, which ApplyScaleLimits may still shift.
        /// </summary>
        public void ScrollRtInCenter(double rt) {
            var pane = Panes.FirstOrDefault();
            if (pane == null) return;
            var rect = pane.GetScaleRect();
            rect.Offset(rt - rect.X1 - rect.Width / 2, 0);
            rect = ApplyScaleLimits(rect, AxisSelection.Both);
            foreach (var panei in Panes) {
                panei.SetScaleRect(rect, AxisSelection.X);
            }

            if (AppSettings.Instance.User.ChromatogramAutoYZoom) {
                ZoomOutY();
            }

            AxisChange();
            Invalidate();
        }

        public void UpdatePeakColors() {
            UpdatePeakLabelColors();
        }

        /// <summary>
        /// Label backgrounds are translucent white, or the peak's batch match color when the batch
        /// uses those colors.
        /// </summary>
        public void UpdatePeakLabelColors() {
            Panes.SelectMany(p => p.GetGraphObjects(PeakGraphObjectType.Label)).Cast<PeakLabelObj>().ForEach(o => {
                var peak = ((GraphObjectPeakTag)o.Tag).Peak;
                var color = Color.FromArgb(100, Color.White);
                if (_batch.UseBatchMatchColor) {
                    color = Color.FromArgb(100, Peak.GetBatchMatchColor(peak.BatchMatch));
                }

                o.FontSpec.Fill.Color = color;
            });
            Invalidate();
        }

        /// <summary>
        /// Peak shape fills use the peak's own color at alpha 100.
        /// </summary>
        public void UpdatePeakShapeColors() {
            Panes
                .SelectMany(p => p.GetGraphObjects(PeakGraphObjectType.Shape)).Cast<PolyObj>().ForEach(o => {
                    var peak = ((GraphObjectPeakTag)o.Tag).Peak;
                    o.Fill.Color = Color.FromArgb(100, peak.Color);
                });
            Invalidate();
        }

        #region Mouse Up/ Down etc      //*****************************************************

        /// <summary>
        /// Updates the sample selection from the pressed pane and the modifier keys, then, for a
        /// left press with no active tool, starts a selection box or selects the peak under the
        /// cursor.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            // The pane is taken from the last move snapshot, because that hit test ran with no
            // button held.
            _mouseDownUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            if (_mouseDownUserEvent.Pane?.Chromatogram?.Sample == null) return;
            // A right press on a sample that is already selected keeps the selection, so its
            // context menu works on all selected samples.
            if (_mouseDownUserEvent.MouseEventArgs.Button == MouseButtons.Right) {
                if (_batch.SampleList.Selection.Contains(_mouseDownUserEvent.Pane?.Chromatogram?.Sample)) return;
            }

            // Ctrl, or having no current sample yet, toggles the pressed sample in the selection.
            if (ModifierKeys.HasFlag(Keys.Control) || _batch.SampleList.Current == null) {
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
                if (_batch.SampleList.Selection.Contains(_batch.SampleList.Current)) {
                    _batch.SampleList.RemoveFromSelection(_batch.SampleList.Current);
                }
                else {
                    _batch.SampleList.AddToSelection(_batch.SampleList.Current);
                }
            }
            else if (ModifierKeys == Keys.None) {
                // A plain click selects only the pressed sample.
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
                _batch.SampleList.SetSelection(_batch.SampleList.Current);
            }
            else if (ModifierKeys.HasFlag(Keys.Shift)) {
                var first = Math.Min(_batch.SampleList.Current.DisplayOrder, _mouseDownUserEvent.Pane.Chromatogram.Sample.DisplayOrder);
                var last = Math.Max(_batch.SampleList.Current.DisplayOrder, _mouseDownUserEvent.Pane.Chromatogram.Sample.DisplayOrder);
                _batch.SampleList.AddToSelection(DisplayedPanes.Select(p => p.Chromatogram.Sample).Distinct().Where(s => s.DisplayOrder >= first && s.DisplayOrder <= last).ToArray());
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
            }

            switch (e.Button) {
                case MouseButtons.Left:
                    if (ActiveTool == null) {
                        // Pressing inside a visible box hides it on that pane and selects again,
                        // except when the press lands on the X axis.
                        if (IsInSelection(_mouseDownUserEvent)) {
                            if (_mouseDownUserEvent.Section != PlotSection.XAxis) {
                                _mouseDownUserEvent.Pane.SelectionTool.IsVisible = false;
                                SelectPeaksInSelection();
                            }

                            Invalidate();
                            return;
                        }

                        // A new press starts an empty box on the pressed pane; mouse moves grow it
                        // later.
                        SelectionTool = _mouseDownUserEvent.Pane.SelectionTool;
                        SelectionTool.DataRect = DataRect.Empty;
                        ShowSelection(AppSettings.Instance.User.ChromatogramSelectionBoxForAll);
                        if (!IsMouseDownMoved() && !ModifierKeys.HasFlag(Keys.ControlKey)) {
                            SelectPeak();
                        }

                        Invalidate();
                    }

                    break;
                case MouseButtons.None:
                case MouseButtons.Right:
                case MouseButtons.Middle:
                case MouseButtons.XButton1:
                case MouseButtons.XButton2:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// True when the pane's selection box is visible and its X range holds the event's data X;
        /// the Y position is not checked.
        /// </summary>
        public bool IsInSelection(UserActionEvent userAction) {
            if (userAction.Pane?.SelectionTool != null && userAction.Pane.SelectionTool.IsVisible) {
                return userAction.Pane.SelectionTool.DataRect.XRange.Contains(userAction.DataPoint.X);
            }

            return false;
        }

        /// <summary>
        /// Ends an axis action, a right-drag rubber band zoom, or the left-button action of the
        /// active tool.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            _mouseUpUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            if (ProcessAxisAction(UserAction.MouseUp)) return;

            // The rubber band ends at the cursor, and its rectangle is normalized so the corner
            // order does not matter.
            if (e.Button == MouseButtons.Right && ZoomTool != null) {
                ZoomTool.DataRect = new DataRect(ZoomTool.DataRect.DataPoint1, _mouseMoveUserEvent.DataPoint);
                var pane = ZoomTool.Pane;
                var scaleRect = ZoomTool.DataRect.Normalized();
                // Boxes 0.01 or less wide, or 5 or less high, in data units are taken as clicks
                // and do not zoom; otherwise the old view is pushed on the zoom stack first.
                if (scaleRect.Width > 0.01 && scaleRect.Height > 5) {
                    pane.ZoomStack.Push(pane, ZoomState.StateType.Zoom);
                    pane.SetScaleRect(scaleRect, AxisSelection.Both);
                    Panes.ForEach(p => {
                        p.SetScaleRect(scaleRect, AxisSelection.X);
                    });
                }

                // The batch zoom rectangle is set and the rubber band dropped whether or not a
                // zoom took place.
                _batch.SetZoomRect(pane.GetScaleRect());
                ZoomTool = null;
                Invalidate();
            }

            else if (e.Button == MouseButtons.Left) {
                switch (ActiveTool) {
                    case ManualIntegrationObj manualIntegrationObj:
                        // A tool with an empty X range means a click without drag, which splits
                        // the peak; a drawn range is integrated.
                        if (manualIntegrationObj.DataRect.XRange.IsEmpty) {
                            SplitPeak();
                        }
                        else {
                            ManualIntegrate();

                        }

                        break;
                    case SpectrumObj:
                        ShowSpectrumRequested?.Invoke(this, EventArgs.Empty);
                        SetCurrentXRange();
                        break;
                    case PeakSpectrumObj:
                        ReplaceSpectrumCurrentPeak();
                        break;
                    case BackgroundSpectrumObj:
                        ReplaceSpectrumCurrentPeak();
                        break;
                    // Releasing with no tool only tells the batch that the selection changed; the
                    // selection itself was set during the press and moves.
                    case null:
                        _batch.PeakList.SetSelectionChanged();
                        break;
                }
            }
        }

        /// <summary>
        /// Snaps the spectrum tool's range on a TIC pane outward to the spectra before and after
        /// it, and passes that range to the batch.
        /// </summary>
        private void SetCurrentXRange() {
            var pane = GetCurrentPane();
            if (pane == null) return;
            if (pane.Chromatogram.ChromatogramType != ChromatogramType.Tic) return;
            var dataRange = pane.ActiveTool.DataRect.XRange;
            var dataAccess = new Analyzer(pane.Chromatogram.Sample).GetDataAccess();
            // The first item of each returned tuple is used as the X bound of the snapped range.
            var (dragStart, _) = dataAccess.GetPreviousSpectrumIndex(dataRange.Min);
            var (dragEnd, _) = dataAccess.GetNextSpectrumIndex(dataRange.Max);

            var dataRect = new DataRect(dragStart, 0, dragEnd, 0);
            pane.SpectrumSelectedTool.DataRect = dataRect;
            _batch.SetCurrentXRange(dataRect.XRange);
        }

        /// <summary>
        /// Moves the selected single spectrum on a TIC pane one spectrum left or right, then
        /// updates the marker, the tool and the batch range.
        /// </summary>
        private void NavigateSpectrum(Keys keyCode) {
            var pane = GetCurrentPane();
            if (pane == null) return;
            if (pane.Chromatogram.ChromatogramType != ChromatogramType.Tic) return;
            var dataAccess = new Analyzer(pane.Chromatogram.Sample).GetDataAccess();
            var dragStart = pane.SpectrumSelectedTool.DataRect.XRange.Center;
            if (keyCode is not (Keys.Left or Keys.Right)) return;
            // Stepping 0.0001 past the current center makes the search return the neighbour and
            // not the current spectrum again.
            var rt = keyCode switch {
                Keys.Left => dataAccess.GetPreviousSpectrumIndex(dragStart - 0.0001).Item1,
                _ => dataAccess.GetNextSpectrumIndex(dragStart + 0.0001).Item1
            };

            var dataRect = new DataRect(rt, 0, rt, 0);
            pane.SpectrumSelectedTool.DataRect = dataRect;
            pane.SpectrumTool.SetDataPoints(new(rt, 0), new(rt, 0));
            // The batch gets a range 0.00002 wide around the chosen spectrum, so that it holds
            // that spectrum only.
            _batch.SetCurrentXRange(new(rt - 0.00001, rt + 0.00001));
            Invalidate();
        }

        /// <summary>
        /// Stopping the timer at the end cancels the context menu armed by the first right click.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            _doubleClickUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            if (ProcessAxisAction(UserAction.MouseDoubleClick)) return;

            switch (e.Button) {
                case MouseButtons.Left:
                    DoubleClickChromatogram?.Invoke(this, EventArgs.Empty);
                    break;
                // A right double-click undoes the last rubber band zoom on the pressed pane and
                // copies its X range to every pane.
                case MouseButtons.Right:
                    var zoomPane = _mouseDownUserEvent.Pane;
                    if (zoomPane.IsZoomed) {
                        zoomPane.ZoomStack.Pop(zoomPane);
                        foreach (var pane in Panes) {
                            pane.XAxis.Scale.Min = zoomPane.XAxis.Scale.Min;
                            pane.XAxis.Scale.Max = zoomPane.XAxis.Scale.Max;
                        }
                    }

                    AxisChange();
                    Invalidate();
                    break;
            }

            _doubleClickTimer.Stop();
        }

        /// <summary>
        /// A right click without drag arms the context menu timer; inside a visible selection box
        /// the interval is 10 ms, so the menu appears almost at once.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e) {
            _doubleClickTimer.Interval = SystemInformation.DoubleClickTime + 10;
            if (e.Button == MouseButtons.Right) {
                if (IsMouseDownMoved()) return;
                if (_mouseMoveUserEvent.Pane.SelectionTool.IsVisible && IsMouseInSelection()) {
                    _doubleClickTimer.Interval = 10;
                }

                _doubleClickTimer.Start();
            }
        }

        /// <summary>
        /// Updates the move snapshot, then sends the movement to axis actions, the rubber band
        /// zoom, the active tool, or the spectrum and selection boxes, in that order.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            // The control takes focus on the active form when the cursor moves over it, so arrow
            // keys reach ProcessCmdKey; errors from setting it are ignored.
            if (Form.ActiveForm != null && Visible && Enabled) {
                try {
                    Form.ActiveForm.ActiveControl = this;
                }
                catch {
                    // ignored
                }
            }

            // With no button held, the pane under the cursor is found by hit test; during a drag
            // the pressed pane is kept, so the drag stays on that pane when the cursor leaves it.
            _mouseMoveUserEvent = new UserActionEvent(e.Button == MouseButtons.None ? FindPane(e.Location) : _mouseDownUserEvent.Pane, e, null);
            if (_mouseMoveUserEvent.Pane == null) return;
            // While a rubber band is showing, axis handling is skipped so the zoom drag is not
            // taken over.
            if (!(ZoomTool?.IsVisible ?? false)) {
                if (ProcessAxisAction(UserAction.MouseMove)) return;
            }

            if (e.Button == MouseButtons.Right && _mouseDownUserEvent.Section == PlotSection.Chart) {
                ZoomTool = _mouseDownUserEvent.Pane.ZoomTool;
                ZoomTool.SetDataPoints(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                Invalidate();
                return;
            }

            if (ActiveTool != null) {
                if (e.Button == MouseButtons.None) {
                    // Hovering with a tool active makes the hovered pane's tool current; tools
                    // show only on panes with a selection or selected peaks while the cursor is
                    // inside the selection.
                    ActiveTool = _mouseMoveUserEvent.Pane.ActiveTool;
                    var isInSelection = IsInSelection(_mouseMoveUserEvent) || (ActiveTool is BackgroundSpectrumObj && SelectionTool?.IsVisible == true);
                    // A background spectrum tool also stays visible while any selection box is
                    // visible, even when the cursor is outside it.
                    Panes.Where(p => p.ActiveTool != null).ForEach(p => { p.ActiveTool.IsVisible = p.HasSelectionOrSelectedPeaks && isInSelection; });
                    ActiveTool?.SetDataPoints(_mouseMoveUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                    Panes.Where(p => p.ActiveTool != null).Where(p => p.ActiveTool.IsVisible).ForEach(p => { p.ActiveTool.DataRect = ActiveTool.DataRect; });
                    Invalidate();
                }
                else if (e.Button == MouseButtons.Left) {
                    // A left drag moves the second point of every visible pane tool, so one
                    // gesture draws the same range on all of them.
                    Panes.Where(p => p.ActiveTool != null).Where(p => p.ActiveTool?.IsVisible ?? false).ForEach(p => { p.ActiveTool.SetDataPoint2(_mouseMoveUserEvent.DataPoint); });
                    Invalidate();
                }
                else {
                    ActiveTool = null;
                }
            }
            else {
                // The spectrum box and selection box follow a left drag once it has moved past the
                // double-click size.
                if (SpectrumTool != null && e.Button == MouseButtons.Left && IsMouseDownMoved()) {
                    SpectrumTool = _mouseDownUserEvent.Pane.SpectrumTool;
                    SpectrumTool.SetDataPoints(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                    ShowSpectrumSelection(false);
                }

                if (SelectionTool != null && e.Button == MouseButtons.Left && IsMouseDownMoved()) {
                    SelectionTool = _mouseDownUserEvent.Pane.SelectionTool;
                    SelectionTool.SetDataPoints(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                    ShowSelection(AppSettings.Instance.User.ChromatogramSelectionBoxForAll);
                }
            }
        }

        /// <summary>
        /// Hides the selected samples and clears the sample selection; ScrollPane(0) then redraws
        /// with the range checked again.
        /// </summary>
        public void HideSelectedSamples() {
            _batch.SampleList.Selection.ForEach(s => {
                s.Display = false;
            });
            _batch.SampleList.Selection.Clear();
            ScrollPane(0);
        }

        public void HideNoneSelectedSamples() {
            _batch.SampleList.Except(_batch.SampleList.Selection).ForEach(s => {
                s.Display = false;
            });
            ScrollPane(0);
        }


        public void ShowAllSamples() {
            _batch.SampleList.ForEach(s => {
                s.Display = true;
            });
            ScrollPane(0);
        }

        public bool IsMouseInSelection() {
            return IsInSelection(_mouseMoveUserEvent);
        }

        /// <summary>
        /// Rectangle from the press point to the cursor; with no button held it collapses to the
        /// cursor point.
        /// </summary>
        public DataRect GetDragRectangle() {
            var rt = new DataRect(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
            if (_mouseMoveUserEvent.MouseEventArgs?.Button == MouseButtons.None) {
                rt.DataPoint1 = _mouseMoveUserEvent.DataPoint;
            }

            return rt;
        }

        #endregion

        #region Clipboard functions     //*****************************************************

        /// <summary>
        /// The flag keeps overlays out of any paint during the copy and is reset even when the copy
        /// throws.
        /// </summary>
        public void CopyToClipboard() {
            InCopyToClipboard = true;
            try {
                ClipboardCopyEmf(true);

            }
            finally {
                InCopyToClipboard = false;
            }
        }

        /// <summary>
        /// Copies the plot and, when isShowMessage is set, confirms it with a message box; nothing
        /// happens without a graph pane.
        /// </summary>
        private void ClipboardCopyEmf(bool isShowMessage) {

            if (GraphPane == null) return;

            
            ClipboardCopyEmf();

            if (!isShowMessage) return;
            MessageBoxEx.Show(this, "Copied to Clipboard", ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Renders each laid-out pane at 1000 by 300 into one metafile, stacked at 300 units per
        /// pane. It puts that on the clipboard as an image and as an enhanced metafile, then tries
        /// to save the panes combined to a chromatogram.emf file in an exports folder under the
        /// batch path.
        /// </summary>
        private void ClipboardCopyEmf() {

            var metafiles = new List<Metafile>();
            using Bitmap bm = new Bitmap(1, 1);
            using Graphics g = Graphics.FromImage(bm);

            // A 1 by 1 bitmap only supplies the reference device context the metafile needs.
            var ic = g.GetHdc();
            using var mf = new Metafile(ic, EmfType.EmfPlusDual);
            g.ReleaseHdc(ic);
            using (var mfg = Graphics.FromImage(mf)) {



                for (var index = 0; index <  MasterPane.PaneList.Count; index++)
                {
                    // Tools and highlights are hidden before rendering so they do not show in the
                    // copy; the pane rect and the removed highlights are put back after.
                    if (MasterPane.PaneList[index] is not PlotPane pane) continue;
                    var rect = pane.Rect;
                    pane.Rect = new RectangleF(0, 0, 1000, 300);
                    pane.SelectionTool.IsVisible = false;
                    pane.SpectrumSelectedTool.IsVisible = false;
                    pane.ManualIntegrationTool.IsVisible = false;
                    pane.PeakSpectrumTool.IsVisible = false;
                    pane.BackgroundSpectrumTool.IsVisible = false;
                    pane.ActiveTool = null;
                    var objs = pane.GetGraphObjects(PeakGraphObjectType.Highlight);
                    pane.RemoveGraphObjects(PeakGraphObjectType.Highlight);
                    var metafile = pane.GetMetafile(1000, 300);                   
                    metafiles.Add(metafile);
                    // Pane index 2 is drawn at Y 600; the title and quant markers are drawn at the
                    // same offset after the pane has been resized to that slot.
                    mfg.DrawImage(metafile, 0, index * 300);
                    var rectf = new RectangleF(0, index * 300, 1000, 300);
                    pane.ReSize(mfg, rectf);

                    pane.DrawTitle(mfg, index * 300);
                    if (AppSettings.Instance.User.ChromatogramQuantNotFoundPeaks) {
                        pane.DrawQuantNotFoundPeaks(mfg, index * 300);
                    }

                    pane.Rect = rect;
                    pane.GraphObjList.AddRange(objs);
                }                

                
            }
            // Both clipboard calls use the same metafile; the enhanced-metafile copy is made last
            // because PutEnhMetafileOnClipboard takes its handle.
            Clipboard.SetImage(mf);
            PutEnhMetafileOnClipboard(Handle, mf);

            // File errors are logged and do not stop the clipboard copy; an existing file is
            // deleted before writing.
            try {
                var dir = Path.Combine(_batch.BatchPath, @"BrilaTro Exports");
                Directory.CreateDirectory(dir);
                var finalFilePath = Path.Combine(dir, "chromatogram.emf");
                if (File.Exists(finalFilePath)) {
                    File.Delete(finalFilePath);
                }

                CombineMetafiles(finalFilePath, metafiles, this);

            }
            catch (Exception ex) {
                Logging.Logging.Exception(ex, nameof(ClipboardCopyEmf));
            }

        }

        /// <summary>
        /// Stacks the metafiles vertically into one metafile recorded to outputFilePath, scaled by
        /// the GraphicsScaleFactor percentage. The frame is sized from the unscaled total height
        /// and widest width, and the file is written when the metafile is disposed.
        /// </summary>
        public static void CombineMetafiles(string outputFilePath, List<Metafile> metafiles, ChromPlot plot) {
            if (metafiles == null || metafiles.Count == 0) return;

            // Calculate total width and height for the combined image
            int totalHeight = 0;
            int maxWidth = 0;

            foreach (var emf in metafiles) {
                totalHeight += emf.Height;
                maxWidth = Math.Max(maxWidth, emf.Width);
            }

            using Bitmap bm = new Bitmap(1, 1);
            using Graphics g = Graphics.FromImage(bm);

            var ic = g.GetHdc();

            using (var combinedMetafile = new Metafile(outputFilePath, ic,
                       new Rectangle(0, 0, maxWidth, totalHeight), MetafileFrameUnit.Pixel)) {
                g.ReleaseHdc(ic);

                using (var combinedGraphics = Graphics.FromImage(combinedMetafile)) {
                    // A setting of 150 gives 1.5, so three panes 300 high are drawn at Y 0, 450
                    // and 900.
                    var scaleFactor = AppSettings.Instance.Common.ComputingSettings.GraphicsScaleFactor / 100d;
                    var yOffset = 0;
                    foreach (var metafile in metafiles) {
                        combinedGraphics.DrawImage(metafile, new Rectangle(0, yOffset, (int)(metafile.Width * scaleFactor), (int)(metafile.Height * scaleFactor)));
                        yOffset += (int)(metafile.Height * scaleFactor);
                    }
                }

                // The combined image is written to the file when the metafile is disposed.
            }
        }

        /// <summary>
        /// Puts a copy of the metafile's GDI handle on the clipboard and returns whether the
        /// clipboard accepted it; once GetHenhmetafile is called the Metafile object cannot be
        /// drawn any more.
        /// </summary>
        private static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf) {
            var bResult = false;
            var hEMF = mf.GetHenhmetafile();
            if (hEMF.Equals(new IntPtr(0))) return bResult;
            // A copy is handed over because the clipboard owns the data after SetClipboardData;
            // the handle taken from the Metafile is deleted at the end.
            var hEMFClipboard = CopyEnhMetaFile(hEMF, null);
            if (!hEMFClipboard.Equals(new IntPtr(0))) {

                if (OpenClipboard(hWnd)) {
                    if (EmptyClipboard()) {
                        // The call counts as a success only when it returns the handle that was
                        // passed in; format 14 is the one used for this handle.
                        var hRes = SetClipboardData(14, hEMFClipboard);
                        bResult = hRes.Equals(hEMFClipboard);
                        CloseClipboard();
                    }
                }
            }

            DeleteEnhMetaFile(hEMF);

            return bResult;
        }


        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            // 
            // ChromPlot
            // 

            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "ChromPlot";
            Size = new Size(512, 365);
            ResumeLayout(false);

        }

        #endregion
    }
}
