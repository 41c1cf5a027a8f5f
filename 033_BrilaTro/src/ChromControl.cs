/*
 * Hosts the chromatogram plot for a batch and turns batch list events and context-menu commands
 * into plot updates and peak edits. Init must run before anything else: it stores the batch,
 * subscribes to sample and peak list events, and loads every chromatogram into the plot.
 * OnHandleDestroyed removes those subscriptions again. Most peak-editing commands follow the same
 * order: mark the affected peaks with SetRequireLineup, remove or change them, re-correlate the
 * touched samples, run Liner, recolour the lineups, and refresh the panes. Long operations run an
 * async Analyzer call and then show a FormProgress dialog modally until it finishes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using Analyzer;
using BatchData;
using DataObjects;
using DataTypes;
using DataTypes.Library;
using Grid;
using BrilaTro.Data;
using BrilaTro.Logging;
using BrilaTro.Properties;
using FormProgress = BrilaTro.FormProgress;

namespace BrilaTro {
	public class ChromControl : UserControl {
		/// <summary>
		/// Public delegate fields rather than events, so any holder can also assign or invoke them;
		/// ReviewHit is raised by the "Review hit" menu item.
		/// </summary>
		public EventHandler ReviewHit;
		/// <summary>
		/// Raised with the plot's own event args whenever the plot asks for a spectrum.
		/// </summary>
		public EventHandler ShowSpectrumRequested;

		/// <summary>
		/// Set only by Init; almost every handler dereferences it, so none of them may run before
		/// Init.
		/// </summary>
		private Batch _batch;

		public ChromControl() {
			InitializeComponent();

			// The peak context menu opens from the plot's selection, and the plot drives the side
			// scroll bar directly.
			plot.SelectionContextMenuStrip = contextMenuPeaks;
			plot.VScrollBar = PanesScrollBar;

			// Runs after InitializeComponent, so this overrides the designer's VisiblePaneCount of
			// 1.
			plot.VisiblePaneCount = 10;
		}

		/// <summary>
		/// Screen coordinates, taken from Cursor.Position each time the peak context menu opens.
		/// </summary>
		public Point MouseAtContextMenuOpening { get; private set; }

		private void DoubleClickChromatogram( object sender, EventArgs e ) {
			// Double-clicking a chromatogram behaves exactly like the Match menu item.
			BatchMatch();
		}

		private void OnPlotShowSpectrumRequested( object sender, EventArgs e ) {
			ShowSpectrumRequested?.Invoke( this, e );
		}

		/// <summary>
		/// Subscribes to eight batch list events plus two plot events; OnHandleDestroyed removes
		/// exactly the same set.
		/// </summary>
		public void Init( Batch batch ) {
			_batch = batch;

			_batch.SampleList.OnListModified += SampleListChanged;
			_batch.SampleList.OnItemModified += SampleItemModified;
			_batch.SampleList.OnSelectionChanged += SampleSelectionChanged;
			_batch.SampleList.OnCurrentChanged += SampleCurrentChanged;

			_batch.PeakList.OnCurrentChanged += PeakCurrentChanged;
			_batch.PeakList.OnSelectionChanged += PeakSelectionChanged;
			_batch.PeakList.OnListModified += PeakListChanged;
			_batch.PeakList.OnItemModified += PeakItemModified;

			// Snapshot of the chromatogram list; SampleListChanged reloads it when samples change.
			plot.SetChromatograms( _batch.ChromatogramList.ToArray() );
			plot.DoubleClickChromatogram += DoubleClickChromatogram;
			plot.ShowSpectrumRequested += OnPlotShowSpectrumRequested;
		}

		protected override void OnHandleDestroyed( EventArgs e ) {
			// Guarded because the handle can be destroyed on a control that never received Init.
			if ( _batch != null ) {
				_batch.SampleList.OnListModified -= SampleListChanged;
				_batch.SampleList.OnItemModified -= SampleItemModified;
				_batch.SampleList.OnSelectionChanged -= SampleSelectionChanged;
				_batch.SampleList.OnCurrentChanged -= SampleCurrentChanged;

				_batch.PeakList.OnCurrentChanged -= PeakCurrentChanged;
				_batch.PeakList.OnSelectionChanged -= PeakSelectionChanged;
				_batch.PeakList.OnListModified -= PeakListChanged;
				_batch.PeakList.OnItemModified -= PeakItemModified;

				plot.DoubleClickChromatogram -= DoubleClickChromatogram;
				plot.ShowSpectrumRequested -= OnPlotShowSpectrumRequested;
			}

			base.OnHandleDestroyed( e );
		}

		private void PeakItemModified() {
			plot.Invalidate();

			// While the hosting form has focus, only a repaint happens; the peak rebuild runs only
			// when the change arrives while focus is elsewhere.
			if ( this.FindForm().ContainsFocus ) return;

			plot.UpdatePeaks();
		}

		private void PeakListChanged() {
			plot.Invalidate();

			// UpdatePlotPeaks forces a rebuild even while the form is focused; the flag is cleared
			// so that it applies to one list change only.
			if ( this.FindForm().ContainsFocus && ! _batch.UpdatePlotPeaks ) return;
			_batch.UpdatePlotPeaks = false;

			plot.UpdatePeaks();
		}

		/// <summary>
		/// Responds to selection changes only while the form is unfocused: it scrolls to the
		/// selected samples, highlights the selected peaks and centres them.
		/// </summary>
		public void PeakSelectionChanged() {
			plot.Invalidate();

			if ( this.FindForm().ContainsFocus ) return;

			SampleSelectionChanged();

			plot.HighlightSelectedPeaks();

			ScrollToPeaks( _batch.PeakList.Selection.ToArray() );
		}

		/// <summary>
		/// Centres the time axis on the mean AvgRt of the peaks and optionally fits the Y ranges.
		/// An empty array also returns early, because All is true for an empty sequence.
		/// </summary>
		public void ScrollToPeaks( Peak[] peaks ) {
			if ( peaks.All( p => p == null ) ) return;

			plot.ScrollRtInCenter( peaks.Average( p => p.Correlate.AvgRt ) );

			var panes = plot.Panes.ToList();
			// This groups the whole current selection, not the peaks argument. For each
			// chromatogram, the tallest selected peak sets the Y zoom and its pane is removed from
			// the list, so the type-range zoom below only touches the remaining panes.
			_batch.PeakList.Selection.GroupBy( p => p.Chromatogram ).ForEach( g => {
				var h = g.OrderByDescending( p => p.Height ).ToArray();

				if ( AppSettings.Instance.User.ChromatogramAutoYZoom ) {
					plot.ZoomOutPeakY( h.First() );
				}

				var r = plot.Panes.FirstOrDefault( pn => pn.Chromatogram == h.First().Chromatogram );
				panes.Remove( r );
			} );

			foreach ( var chromatogramType in Chromatogram.ChromatogramTypes ) {
				var pks = peaks.Where( p => p.ChromatogramType == chromatogramType ).ToList();
				if ( pks.Count < 1 ) continue;

				DataRange r;
				// Each chromatogram type gets one time window, from half a PeakWindow before its
				// first peak to half after its last. For example, with PeakWindow 0.4 and peaks at
				// 5.0 and 6.0, the range is 4.8 to 6.2.
				r.Min = pks.Min( p => p.Rt - AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2 );
				r.Max = pks.Max( p => p.Rt + AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2 );

				var ps = panes.Where( p => p.Chromatogram.ChromatogramType == chromatogramType );
				foreach ( var pane in ps ) {
					// Panes whose chromatogram holds any deconvoluted peak are told so, since
					// ZoomOutZRangeY takes that flag.
					var hasDeconv = pane.Chromatogram.Peaks.Any( p => p.Deconvoluted );

					if ( AppSettings.Instance.User.ChromatogramAutoYZoom ) {
						plot.ZoomOutZRangeY( pane, r, hasDeconv );
					}
				}
			}

			plot.AxisChange();
		}

		/// <summary>
		/// Keyboard or plot-driven current-peak changes happen with focus inside the form and are
		/// skipped; changes made elsewhere scroll the plot.
		/// </summary>
		public void PeakCurrentChanged() {
			if ( this.FindForm().ContainsFocus ) return;

			ScrollToPeaks( new[] { _batch.PeakList.Current } );
		}

		public void SampleCurrentChanged() {
		}

		private void SampleSelectionChanged() {
			if ( this.FindForm().ContainsFocus ) return;

			var visiblePlots = plot.DisplayedPanes;
			// Only panes currently displayed are considered; selected samples that are scrolled
			// out of view are ignored.
			var selectedPlots = visiblePlots
				.Where( p => _batch.SampleList.Selection.Contains( p.Chromatogram.Sample ) )
				.ToArray();

			if ( selectedPlots.Length == 0 ) return;

			var lastPane = selectedPlots[ selectedPlots.Length - 1 ];
			var firstPane = selectedPlots[ 0 ];
			// The last pane comes first so that the final scroll lands on the first selected pane;
			// Distinct collapses the pair when only one pane is selected.
			var edgePanes =
				new[] {
					lastPane,
					firstPane
				}
				.Distinct()
				.Where( p => p != null )
				.ToArray();

			if ( !edgePanes.Any() ) return;

			foreach ( var pane in edgePanes ) {
				// Frozen panes that stay in view are subtracted from the target position. For
				// example, a pane at index 7 with 2 frozen visible panes scrolls to 5. The result
				// is clamped to 0 and to the scroll bar Maximum.
				var offset = plot.VisiblePanes.Count( p => p.Chromatogram?.Sample.DisplayFrozen == true );
				var o = Math.Min( Math.Max( Math.Max( Array.IndexOf( visiblePlots, pane ), 0 ) - offset, 0 ), plot.VScrollBar.Maximum );
				plot.VScrollBar.Value = o;
				plot.ScrollToPane( o );
			}

			plot.Invalidate();
		}

		private void SampleItemModified() {
			// Re-scrolling to the current position refreshes the visible panes, and every pane
			// then redraws its reference-sample overlay.
			plot.ScrollToPane( PanesScrollBar.Value );
			plot.Panes.ForEach( p => p.OverlayReferenceSampleSignal() );
		}

		private void SampleListChanged() {
			// The scroll position is saved before the chromatograms are reloaded and restored
			// afterwards. Any exception from restoring, for example after the list shrank, is
			// swallowed.
			var paneOffset = PanesScrollBar.Value;
			plot.SetChromatograms( _batch.ChromatogramList.ToArray() );
			try {
				Plot.ScrollToPane( PanesScrollBar.Value = paneOffset );
			} catch {
			}
		}

		/// <summary>
		/// Hidden from the designer property grid; it simply forwards to the plot.
		/// </summary>
		[Browsable( false )]
		public int VisiblePaneCount {
			get { return plot.VisiblePaneCount; }
			set {
				plot.VisiblePaneCount = value;
			}
		}

		/// <summary>
		/// Exposes the inner plot so callers can reach plot features that have no wrapper here.
		/// </summary>
		public ChromPlot Plot {
			get { return plot; }
		}

		private void PanesScrollBar_Scroll( object sender, ScrollEventArgs e ) {
			plot.ScrollToPane( e.NewValue );
		}

		public void ZoomOutY() {
			plot.ZoomOutY();
			plot.AxisChange();

			plot.Invalidate();
		}

		public void ZoomOutAll() {
			plot.ZoomOut();
			plot.AxisChange();

			plot.Invalidate();
		}

		public void UpdatePeakLabels() {
			plot.UpdatePeakLabels();
		}

		/// <summary>
		/// Direction is passed straight to the plot's horizontal pane scroll.
		/// </summary>
		public void ScrollX( int direction ) {
			plot.ScrollPane( direction );
		}

		public void ZoomStep( int factor ) {
			plot.ZoomStep( factor );
		}

		#region menu panes

		private void tsmiSearchSpectra_Click( object sender, EventArgs e ) {
			SearchSpectra();
		}

		/// <summary>
		/// Searches libraries for the non-null selected peaks. Afterwards it marks them for lineup,
		/// refreshes them in the plot, makes the first one current, and reselects exactly that
		/// list.
		/// </summary>
		public void SearchSpectra() {
			if ( _batch.PeakList.Selection == null ) return;

			var sel = _batch.PeakList.Selection.Where( i => i != null ).ToList();
			var progress = new FormProgress();
			if ( sel.Count < 1 ) return;

			// The progress range is count + 1 and starts at 1, so the bar is never empty at start.
			progress.Maximum = sel.Count + 1;
			progress.Value = 1;
			progress.Description = "Searching libraries";
			Analyzer.SearchPeaksAsync( progress, sel.ToArray() );
			// The async search may already have disposed the dialog by the time the call returns;
			// ShowDialog on a disposed form would throw.
			if ( !progress.IsDisposed )
				progress.ShowDialog( this );

			sel.ForEach( p => p.SetRequireLineup() );
			plot.UpdateBatch( sel );
			_batch.PeakList.Current = sel.FirstOrDefault();
			_batch.PeakList.SetSelection( sel );
		}

		private void tsmiMergePeaks_Click( object sender, EventArgs e ) {
			MergeSelectedPeaks();
		}

		public void MergeSelectedPeaks() {
			// The merge service receives the owning form, presumably for dialogs, together with
			// the current selection. All panes are then rebuilt, because merged peaks may sit in
			// any of them.
			PeakMergeService.MergeSelectedPeaks( this.FindForm(), _batch.PeakList.Selection );

			plot.Panes.ForEach( p => p.UpdatePeaks() );
			// Axis exceptions after a merge are swallowed, so the highlight step still runs.
			try {
				plot.AxisChange();
			} catch {
			}

			plot.HighlightSelectedPeaks();
		}

		private void tsmiDeleteSelectedPeaks_Click( object sender, EventArgs e ) {
			DeleteSelectedPeaks();
		}

		/// <summary>
		/// Deletes only selected peaks that belong to displayed panes; selected peaks in
		/// scrolled-out panes survive.
		/// </summary>
		public void DeleteSelectedPeaks() {
			if ( _batch.PeakList.Selection == null ) return;

			var cs = plot.DisplayedPanes.Select( p => p.Chromatogram ).ToList();
			var ps = cs.SelectMany( c => c.Peaks );
			var peaks = _batch.PeakList.Selection.Intersect( ps ).ToArray();
			// Peaks are flagged before removal, so that Liner.Execute below re-lines the batch
			// around them.
			peaks.ForEach( p => p.SetRequireLineup() );

			_batch.PeakList.RemovePeaks( peaks );

			plot.RemoveHighlightFromAllPeaks();
			// Every sample owning a displayed pane is re-correlated, not only those that lost
			// peaks.
			cs.Select( c => c.Sample ).Distinct().ForEach( s => s.CorrelatePeaks() );

			Liner.Execute( this.FindForm(), _batch );
			_batch.RecalculateLineupColor();
			plot.Panes.ForEach( p => p.UpdatePeaks() );
			plot.AxisChange();
		}

		private void tsmiDeleteSmallerThanSelected_Click( object sender, EventArgs e ) {
			using ( new Utils.HourGlass() ) {
				DeleteSmallerThanSelected( 1.0 );
			}
		}

		/// <summary>
		/// Within the chosen chromatograms, and per chromatogram type, this removes every peak
		/// whose MultipliedArea is below fraction times the smallest selected area of that type.
		/// For example, a smallest selected area of 500 with fraction 0.2 removes everything under
		/// 100. The comparison is strict, so with fraction 1.0 the selected peaks themselves stay.
		/// </summary>
		private void DeleteSmallerThanSelected( double fraction ) {
			if ( _batch.PeakList.Selection == null ) return;

			var cs = plot.DisplayedPanes
				.Where( p => p.HasSelection )
				.Select( p => p.Chromatogram )
				.ToList();

			// With no selection box in any pane, the scope falls back to all displayed panes or to
			// the current pane only, depending on the ChromatogramSelectionBoxForAll user setting.
			if ( !cs.Any() ) {
				if ( AppSettings.Instance.User.ChromatogramSelectionBoxForAll )
					cs.AddRange( plot.DisplayedPanes.Select( p => p.Chromatogram ) );
				else
					cs.Add( plot.GetCurrentPane().Chromatogram );
			}

			var ps = new List<Peak>();
			foreach ( var chromatogramType in cs.Select( c => c.ChromatogramType ).Distinct() ) {
				var chr = cs.Where( c => c.ChromatogramType == chromatogramType ).ToList().ToList();
				var chroPeaks = chr.SelectMany( c => c.Peaks ).ToList();
				var ch = _batch.PeakList.Selection.Intersect( chroPeaks ).ToList();

				var limit = ch.OrderBy( p => p.MultipliedArea ).FirstOrDefault();
				// A type with no selected peak among its chromatograms sets no limit and loses
				// nothing.
				if ( limit == null ) continue;

				ps.AddRange( chroPeaks.Where( p => p.MultipliedArea < limit.MultipliedArea * fraction ) );
			}

			ps.ForEach( p => p.SetRequireLineup() );

			_batch.PeakList.RemovePeaks( ps.ToArray() );
			cs.Select( c => c.Sample ).Distinct().ForEach( s => s.CorrelatePeaks() );

			Liner.Execute( this.FindForm(), _batch );
			_batch.RecalculateLineupColor();
			plot.Panes.ForEach( p => p.UpdatePeaks() );

			plot.Invalidate();
		}

		/// <summary>
		/// Same command with fraction 0.2, matching the "20% of selected" menu text.
		/// </summary>
		private void tsmiDeleteAllSmallerThan20PctOfSelected_Click( object sender, EventArgs e ) {
			using ( new Utils.HourGlass() ) {
				DeleteSmallerThanSelected( 0.2 );
			}
		}

		/// <summary>
		/// Finds the latest retention time among selected peaks in the scoped chromatograms and
		/// removes every peak after it in all of those chromatograms, across chromatogram types.
		/// </summary>
		private void tsmiDeleteAllAfterSelected_Click( object sender, EventArgs e ) {
			using ( new Utils.HourGlass() ) {
				var cs = plot.DisplayedPanes
					.Where( p => p.HasSelectionOrSelectedPeaks )
					.Select( p => p.Chromatogram )
					.ToList();

				if ( !cs.Any() ) {
					if ( AppSettings.Instance.User.ChromatogramSelectionBoxForAll )
						cs.AddRange( plot.DisplayedPanes.Select( p => p.Chromatogram ) );
					else
						cs.Add( plot.GetCurrentPane().Chromatogram );
				}

				var peaksToBeRemoved = new List<Peak>();
					var ch = cs.SelectMany( c => c.Peaks ).ToList();
					var chroPeaks = ch.ToList();
					var pk = _batch.PeakList.Selection.Intersect( chroPeaks ).ToList();

					var limit = pk.OrderByDescending( p => p.Rt ).FirstOrDefault();
					// With no selected peak in scope, the handler leaves before anything is
					// removed or re-lined.
					if ( limit == null ) return;

					peaksToBeRemoved.AddRange( ch.Where( p => p.Rt > limit.Rt ) );

				peaksToBeRemoved.ForEach( p => p.SetRequireLineup() );

				_batch.PeakList.RemovePeaks( peaksToBeRemoved.ToArray() );
				cs.Select( c => c.Sample ).Distinct().ForEach( s => s.CorrelatePeaks() );

				Liner.Execute( this.FindForm(), _batch );
				_batch.RecalculateLineupColor();
				plot.Panes.ForEach( p => p.UpdatePeaks() );

				plot.Invalidate();
			}
		}

		private void tsmiIntegratePlot_Click( object sender, EventArgs e ) {
			Integrate();
		}

		/// <summary>
		/// When the current pane has a selection box, every pane with a selection is integrated;
		/// otherwise only the current pane is. In both cases the time range is the current pane's
		/// selection, or the full range when it is empty.
		/// </summary>
		public void Integrate() {
			var displayedPanes = plot.DisplayedPanes;
			var currentPane = plot.GetCurrentPane();

			if ( currentPane.HasSelection ) {
				displayedPanes = displayedPanes
					.Where( p => p.HasSelection )
					.ToArray();
			} else {
				displayedPanes = new[] { currentPane };
			}

			var dataRange = currentPane.SelectedRange();
			if ( dataRange.IsEmpty ) dataRange = DataRange.Full;

			using ( new Utils.HourGlass() ) {
				var integratedPeaks = new List<Peak>();
				foreach ( var pane in displayedPanes ) {
					var chromatogram = pane.Chromatogram;
					if ( chromatogram == null ) return;

					// Integration takes its settings from the chromatogram's sample through a new
					// Analyzer, and re-correlation of that sample follows immediately.
					var peaks = new Analyzer( chromatogram.Sample ).Integrate( chromatogram, dataRange.Min, dataRange.Max, true );
					integratedPeaks.AddRange( peaks );

					chromatogram.Sample.CorrelatePeaks();
				}

				var progress = new FormProgress {
					Maximum = integratedPeaks.Count + 1,
					Value = 1,
					Description = "Extracting spectra"
				};
				// Spectra are extracted for all new peaks before any library search, since the
				// search works on those spectra.
				Analyzer.ExtractSpectraAsync( progress, integratedPeaks.ToArray() );
				progress.ShowDialog( this.FindForm() );

				// The library search after integration runs only when the current method enables
				// AutomaticLibrarySearch.
				if ( AppSettings.Instance.CurrentMethod.SpectrumExtraction.AutomaticLibrarySearch ) {
					var progress2 = new FormProgress {
						Maximum = integratedPeaks.Count + 1,
						Value = 1,
						Description = "Searching libraries"
					};
					Analyzer.SearchPeaksAsync( progress2, integratedPeaks.ToArray() );
					progress2.ShowDialog( this.FindForm() );
				}

				plot.UpdateBatch( integratedPeaks.ToList() );
				displayedPanes.ForEach( p => p.UpdatePeaks() );
				plot.AxisChange();
				// The newly integrated peaks become the selection, so the following highlight
				// marks exactly them.
				_batch.PeakList.SetSelection( integratedPeaks );
				plot.HighlightSelectedPeaks();
			}
		}

		private void tsmiDeconvolutePlot_Click( object sender, EventArgs e ) {
			Deconvolute();
		}

		/// <summary>
		/// Uses the same pane and range choice as Integrate, but deconvolutes per distinct sample
		/// and always runs a library search afterwards.
		/// </summary>
		public void Deconvolute() {
			var displayedPanes = plot.DisplayedPanes;
			var currentPane = plot.GetCurrentPane();

			if ( currentPane.HasSelection ) {
				displayedPanes = displayedPanes
					.Where( p => p.HasSelection )
					.ToArray();
			} else {
				displayedPanes = new[] { currentPane };
			}

			using ( new Utils.HourGlass() ) {
				// A ConcurrentBag is used because the async deconvolution may add peaks from
				// several workers at once.
				var peakResults = new ConcurrentBag<Peak>();
				var samples = displayedPanes.Select( p => p.Chromatogram?.Sample ).Where( s => s != null ).Distinct().ToArray();

				var dataRange = currentPane.SelectedRange();
				if ( dataRange.IsEmpty ) dataRange = DataRange.Full;

				var progressDialog = new FormProgress {
					Maximum = samples.Length + 1,
					Value = 1,
					Description = "Deconvolution"
				};

				// Progress counts samples, not panes, because several panes can share one sample.
				Analyzer.DeconvoluteSamplesAsync( progressDialog, samples, dataRange, peakResults );
				progressDialog.ShowDialog( this.FindForm() );

				foreach ( var pane in displayedPanes ) {
					var chromatogram = pane.Chromatogram;
					if ( chromatogram == null ) return;

					chromatogram.Sample.CorrelatePeaks();
				}

				var progress = new FormProgress {
					Maximum = peakResults.Count + 1,
					Value = 1,
					Description = "Searching libraries"
				};
				Analyzer.SearchPeaksAsync( progress, peakResults.ToArray() );
				progress.ShowDialog( this.FindForm() );

				plot.UpdateBatch( peakResults.ToList() );
				displayedPanes.ForEach( p => p.UpdatePeaks() );
				plot.AxisChange();
				_batch.PeakList.SetSelection( peakResults );
				plot.HighlightSelectedPeaks();
			}
		}

		/// <summary>
		/// The three library submenus are cleared and rebuilt on every opening, so they follow the
		/// cached library list and never accumulate duplicates.
		/// </summary>
		private void contextMenuPeaks_Opening( object sender, CancelEventArgs e ) {
			var menu = sender as ContextMenuStrip;
			if ( menu == null ) return;

			MouseAtContextMenuOpening = Cursor.Position;

			tsmiAddApprovedToLibrary.DropDownItems.Clear();
			tsmiAddTentativeToLibrary.DropDownItems.Clear();
			tsmiAddUnknownToLibrary.DropDownItems.Clear();
			foreach ( var libraryDefinition in LibraryDefinitionList.FromCache()
				.Where( ld => ld.AllowEdit ).OrderBy( ld => ld.Priority ).ToList() ) {
				// The extension is stripped twice, so "main.lib.db" is shown as "main". The
				// LibraryDefinition in Tag is what the click handlers read back.
				var approvedItem = new ToolStripMenuItem( Path.GetFileNameWithoutExtension( Path.GetFileNameWithoutExtension( libraryDefinition.FileName ) ) ) { Tag = libraryDefinition };
				tsmiAddApprovedToLibrary.DropDownItems.Add( approvedItem );
				approvedItem.Click += tsmiAppendApprovedToSelectedLibrary_Click;

				var tentativeItem = new ToolStripMenuItem( Path.GetFileNameWithoutExtension( Path.GetFileNameWithoutExtension( libraryDefinition.FileName ) ) ) { Tag = libraryDefinition };
				tsmiAddTentativeToLibrary.DropDownItems.Add( tentativeItem );
				tentativeItem.Click += tsmiAppendTentativeToSelectedLibrary_Click;

				var unknownItem = new ToolStripMenuItem( Path.GetFileNameWithoutExtension( Path.GetFileNameWithoutExtension( libraryDefinition.FileName ) ) ) { Tag = libraryDefinition };
				tsmiAddUnknownToLibrary.DropDownItems.Add( unknownItem );
				unknownItem.Click += tsmiAppendUnknownToSelectedLibrary_Click;
			}
		}

		private void tsmiYScaleForAll_Click( object sender, EventArgs e ) {
			YScaleForAll();
		}

		/// <summary>
		/// Every pane of the current sample copies its scale rectangle to all panes of the same
		/// chromatogram type. If the sample has two panes of one type, the later copy wins.
		/// </summary>
		public void YScaleForAll() {
			var currentRect = plot.GetCurrentPane().GetScaleRect();
			var sample = _batch.SampleList.Current;
			plot.Panes.Where( p => p.Chromatogram.Sample == sample )
				.ToArray()
				.ForEach( pane => plot.Panes.Where( p => p.Chromatogram.ChromatogramType == pane.Chromatogram.ChromatogramType )
					.ForEach( p => p.SetScaleRect( pane.GetScaleRect(), AxisSelection.Both ) ) );
			plot.Invalidate();
		}

		private void tsmiSelectionForAll_Click( object sender, EventArgs e ) {
			plot.ShowSelection( true );
		}

		/// <summary>
		/// After each lineup or correlation service call, the peaks are rebuilt and the plot
		/// repainted, since grouping and colours may have changed.
		/// </summary>
		private void tsmiManualLineup_Click( object sender, EventArgs e ) {
			LineupService.ManualLineup( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		private void tsmiBreakLineup_Click( object sender, EventArgs e ) {
			LineupService.BreakLineup( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		private void tsmiResetManualLineup_Click( object sender, EventArgs e ) {
			LineupService.ResetManualLineup( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		private void tsmiMatch_Click( object sender, EventArgs e ) {
			BatchMatch();
		}

		/// <summary>
		/// With a current peak whose correlate has a main MS peak, that peak is matched against the
		/// batch. Otherwise every BatchMatch is reset to 0, which also happens when no peak is
		/// current. Colours are redrawn in both cases.
		/// </summary>
		private void BatchMatch() {
			_batch.UseBatchMatchColor = _batch.PeakList.Current != null;

			using ( new Utils.HourGlass() ) {
				if ( _batch.UseBatchMatchColor ) {
					var mp = _batch.PeakList.Current?.Correlate.MainMsPeak;
					if ( mp == null ) {
						_batch.PeakList.ForEach( p => p.BatchMatch = 0 );
					} else
						mp.MatchWithBatch();
				} else {
					_batch.UseBatchMatchColor = false;
					_batch.PeakList.ForEach( p => p.BatchMatch = 0 );
				}

				plot.UpdatePeakColors();
			}
		}

		private void tsmiReviewHit_Click( object sender, EventArgs e ) {
			ReviewHit?.Invoke( this, EventArgs.Empty );
		}

		public void SelectionForAllPanes() {
			// Shows or hides the selection box on all panes according to the user setting.
			plot.ShowSelection( AppSettings.Instance.User.ChromatogramSelectionBoxForAll );
		}

		private void tsmiYZoom_Click( object sender, EventArgs e ) {
			plot.ZoomOutY();
			plot.AxisChange();
			plot.Invalidate();
		}

		/// <summary>
		/// Scrolling to pane 0 recomputes which panes are visible.
		/// </summary>
		public void UpdateVisiblePanes() {
			plot.ScrollToPane( 0 );
		}

		public void ScrollToPane( int value ) {
			plot.ScrollToPane( value );
		}

		private void tsmiStatusExclude_Click( object sender, EventArgs e ) {
			StatusExclude();
		}

		private void tsmiStatusReport_Click( object sender, EventArgs e ) {
			StatusReport();
		}

		private void tsmiStatusHighlight_Click( object sender, EventArgs e ) {
			StatusHighlight();
		}

		private void tsmiStatusUnknown_Click( object sender, EventArgs e ) {
			StatusUnknown();
		}

		private void tsmiStatusTentative_Click( object sender, EventArgs e ) {
			StatusTentative();
		}

		private void tsmiStatusApproved_Click( object sender, EventArgs e ) {
			StatusApproved();
		}

		private void tsmiStatusFullyApproved_Click( object sender, EventArgs e ) {
			StatusFullyApproved();
		}

		private void tsmiStatusNone_Click( object sender, EventArgs e ) {
			StatusNone();
		}

		/// <summary>
		/// Each status command sets one ReviewStatus or ReportCalculation value on every selected
		/// peak and only repaints; it raises no list change itself.
		/// </summary>
		public void StatusApproved() {
			_batch.PeakList.Selection.ForEach( p => p.ReviewStatus = ReviewStatus.Approved );
			plot.Invalidate();
		}

		public void StatusFullyApproved() {
			_batch.PeakList.Selection.ForEach( p => p.ReviewStatus = ReviewStatus.FullyApproved );
			plot.Invalidate();
		}

		public void StatusNone() {
			_batch.PeakList.Selection.ForEach( p => p.ReviewStatus = ReviewStatus.None );
			plot.Invalidate();
		}

		public void StatusExclude() {
			_batch.PeakList.Selection.ForEach( p => p.ReportCalculation = ReportCalculation.Exclude );
			plot.Invalidate();
		}

		public void StatusReport() {
			_batch.PeakList.Selection.ForEach( p => p.ReportCalculation = ReportCalculation.Report );
			plot.Invalidate();
		}

		public void StatusHighlight() {
			_batch.PeakList.Selection.ForEach( p => p.ReportCalculation = ReportCalculation.Highlight );
			plot.Invalidate();
		}

		public void StatusUnknown() {
			_batch.PeakList.Selection.ForEach( p => p.ReviewStatus = ReviewStatus.Unknown );
			plot.Invalidate();
		}

		public void StatusTentative() {
			_batch.PeakList.Selection.ForEach( p => p.ReviewStatus = ReviewStatus.Tentative );
			plot.Invalidate();
		}

		private void tsmiBreakCorrelate_Click( object sender, EventArgs e ) {
			CorrelateService.BreakCorrelation( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		private void tsmiManualCorrelate_Click( object sender, EventArgs e ) {
			CorrelateService.ManualCorrelate( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		private void tsmiResetCorrelate_Click( object sender, EventArgs e ) {
			CorrelateService.ResetManualCorrelation( this.FindForm(), _batch );
			plot.UpdatePeaks();
			plot.Invalidate();
		}

		public bool IsMouseInSelection() {
			return Plot.IsMouseInSelection();
		}

		public DataRect GetDragRectangle() {
			return plot.GetDragRectangle();
		}

		private void tsmiAcceptHitInfoForInAllInLine_Click( object sender, EventArgs e ) {
			AcceptHitInfoForAllInLine();
		}

		/// <summary>
		/// Ordering by height before DistinctBy keeps the tallest selected peak of each lineup. Its
		/// hit information is then copied to every peak in that lineup.
		/// </summary>
		public void AcceptHitInfoForAllInLine() {
			if ( _batch.PeakList.Selection == null ) return;

			var peaks =
				_batch.PeakList.Selection
					.OrderByDescending( p => p.Height )
					.DistinctBy( p => p.Lineup );

			peaks.ForEach( m => m.Lineup.Peaks.ForEach( p => p.CopyHitInfoFrom( m ) ) );
			plot.UpdatePeakLabels();
		}

		private void tsmiHideSelectedSamples_Click( object sender, EventArgs e ) {
			plot.HideSelectedSamples();
		}

		private void tsmiHideNonSelectedSamples_Click( object sender, EventArgs e ) {
			plot.HideNoneSelectedSamples();
		}

		private void tsmiChromatogramAll_Click( object sender, EventArgs e ) {
			plot.ShowAllSamples();
		}

		/// <summary>
		/// Applies four filters in turn and logs the first one that leaves nothing: any selection,
		/// review status at least Approved, a non-blank name, and a spectrum. The "&gt;=" check
		/// relies on the enum order placing FullyApproved at or above Approved.
		/// </summary>
		private void tsmiAppendApprovedToSelectedLibrary_Click( object sender, EventArgs e ) {
			var peaks = _batch.PeakList.Selection.ToList();
			if ( peaks.Count == 0 ) {
				Logging.Logging.Error( "Nothing selected" );
				return;
			}

			peaks = peaks.Where( p => p.ReviewStatus >= ReviewStatus.Approved ).ToList();
			if ( peaks.Count == 0 ) {
				Logging.Logging.Error( "Nothing approved" );
				return;
			}

			peaks = peaks.Where( p => !string.IsNullOrWhiteSpace( p.Name ) ).ToList();
			if ( peaks.Count == 0 ) {
				Logging.Logging.Error( "Missing compound name" );
				return;
			}

			peaks = peaks.Where( p => p.HasSpectrum ).ToList();
			if ( peaks.Count == 0 ) {
				Logging.Logging.Error( "Peak has no spectrum" );
				return;
			}

			var mi = sender as ToolStripMenuItem;
			if ( mi == null ) return;

			var libDef = mi.Tag as LibraryDefinition;
			if ( libDef == null ) return;

			// The peaks are appended to the file of the library picked in the submenu.
			AppendLibrary.Append( libDef.FileName, peaks );
		}

		private void tsmiAppendTentativeToSelectedLibrary_Click( object sender, EventArgs e ) {
			// Tentative accepts any status at or above Tentative and requires no compound name.
			var peaks = _batch.PeakList.Selection.Where( p => p.HasSpectrum && p.ReviewStatus >= ReviewStatus.Tentative ).ToArray();
			var mi = sender as ToolStripMenuItem;
			if ( mi == null ) return;

			var libDef = mi.Tag as LibraryDefinition;
			if ( libDef == null ) return;

			if ( peaks.Length == 0 ) {
				Logging.Logging.Error( "No valid spectra found in the selected peaks" );
				return;
			}

			AppendLibrary.Append( libDef.FileName, peaks );
		}

		private void tsmiAppendUnknownToSelectedLibrary_Click( object sender, EventArgs e ) {
			// Only peaks whose status is exactly Unknown and that carry a spectrum qualify.
			var peaks = _batch.PeakList.Selection.Where( p => p.HasSpectrum && p.ReviewStatus == ReviewStatus.Unknown ).ToArray();
			var mi = sender as ToolStripMenuItem;
			if ( mi == null ) return;

			var libDef = mi.Tag as LibraryDefinition;
			if ( libDef == null ) return;

			if ( peaks.Length == 0 ) {
				Logging.Logging.Error( "No valid spectra found in the selected peaks" );
				return;
			}

			AppendLibrary.Append( libDef.FileName, peaks );
		}

		private void tsmiSetKnownCompound_Click( object sender, EventArgs e ) {
		}

		#endregion

		/// <summary>
		/// In chromatograms whose panes show a selection box or selected peaks, this removes every
		/// peak that is not selected. With no such pane, nothing is removed, but re-lining and the
		/// refresh still run.
		/// </summary>
		private void tsmiDeleteAllNonSelected_Click( object sender, EventArgs e ) {
			using ( new Utils.HourGlass() ) {
				var cs = plot.DisplayedPanes
					.Where( p => p.HasSelectionOrSelectedPeaks )
					.Select( p => p.Chromatogram )
					.ToList();

				var peaksToRemove = new List<Peak>();
					var chr = cs.ToList();
					var ch = chr.SelectMany( c => c.Peaks ).ToList();
					var chroPeaks = ch.ToList();
					var pk = _batch.PeakList.Selection.Intersect( chroPeaks ).ToList();

					peaksToRemove.AddRange( ch.Except( pk ) );
				peaksToRemove.ForEach( p => p.SetRequireLineup() );

				_batch.PeakList.RemovePeaks( peaksToRemove.ToArray() );
				cs.Select( c => c.Sample ).Distinct().ForEach( s => s.CorrelatePeaks() );

				Liner.Execute( this.FindForm(), _batch );
				_batch.RecalculateLineupColor();
				plot.Panes.ForEach( p => p.UpdatePeaks() );

				plot.Invalidate();
			}
		}

		/// <summary>
		/// For each chromatogram type, once, the selection box's time span is stored as the solvent
		/// range of that type's zoom settings. Values are rounded to 2 decimals and clamped at 0,
		/// so -0.123 becomes 0 and 3.456 becomes 3.46.
		/// </summary>
		private void tsmiIgnoreZoomTimeRange_Click( object sender, EventArgs e ) {
			var cs = plot.DisplayedPanes
				.Where( p => p.HasSelectionOrSelectedPeaks )
				.DistinctBy( p => p.Chromatogram.ChromatogramType )
				.ToList();

			cs.ForEach( p => {
				var zoom = AppSettings.Instance.Common.ZoomSettings.GetZoomRange( p.Chromatogram.ChromatogramType );
				zoom.SolventBegin = Math.Max( Math.Round( p.SelectionTool.DataRect.Left, 2 ), 0 );
				zoom.SolventEnd = Math.Max( Math.Round( p.SelectionTool.DataRect.Right, 2 ), 0 );
			} );
		}

		#region Dispose

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.PanesScrollBar = new System.Windows.Forms.VScrollBar();
			this.contextMenuPeaks = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiIntegratePlot = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeconvolutePlot = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSearchSpectra = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMatch = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReviewHit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMergePeaks = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPeakNext = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPeakPrevious = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDeleteSelectedPeaks = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteAllNonSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteSmallerThanSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteAllSmallerThan20PctOfSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteAllAfterSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDeleteExcludedPeaks = new System.Windows.Forms.ToolStripMenuItem();
			this.correlationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiManualCorrelate = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiBreakCorrelate = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResetCorrelate = new System.Windows.Forms.ToolStripMenuItem();
			this.lineupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiManualLineup = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiBreakLineup = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResetManualLineup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCalculateMultiplier = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResetMultiplier = new System.Windows.Forms.ToolStripMenuItem();
			this.sampleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSetAsReferenceSample = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHideNonSelectedSamples = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHideSelectedSamples = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiShowAllSamples = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiReportStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExcludeSmallerThanSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusExclude = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusReport = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusHighlight = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReviewStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusNone = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusTentative = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusApproved = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusFullyApproved = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAcceptHitInfoForAllInLine = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSep6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiAddApprovedToLibrary = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddTentativeToLibrary = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAddUnknownToLibrary = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSep8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSetWellKnownCompound = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSep9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSameYScaleForAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSelectionForAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiYZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiUseSelectedRange = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiIgnoreZoomTimeRange = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiStatusUnknown = new System.Windows.Forms.ToolStripMenuItem();
			this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.plot = new BrilaTro.ChromPlot();
			this.tsmiCalculateSignalToNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSignalToNoiseFindChromatogramNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSignalToNoiseFindPeakNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSignalToNoiseFindDeconvolutedPeakNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSignalToNoiseFindAllNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuPeaks.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanesScrollBar
			// 
			this.PanesScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.PanesScrollBar.Location = new System.Drawing.Point(805, 0);
			this.PanesScrollBar.Name = "PanesScrollBar";
			this.PanesScrollBar.Size = new System.Drawing.Size(17, 455);
			this.PanesScrollBar.TabIndex = 0;
			this.PanesScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PanesScrollBar_Scroll);
			// 
			// contextMenuPeaks
			// 
			this.contextMenuPeaks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIntegratePlot,
            this.tsmiDeconvolutePlot,
            this.tsmiSearchSpectra,
            this.tsmiCalculateSignalToNoise,
            this.tsmiMatch,
            this.tsmiReviewHit,
            this.tsmiMergePeaks,
            this.tsmiSep1,
            this.tsmiDelete,
            this.correlationToolStripMenuItem,
            this.lineupToolStripMenuItem,
            this.sampleToolStripMenuItem,
            this.tsmiSep2,
            this.tsmiReportStatus,
            this.tsmiReviewStatus,
            this.tsmiAcceptHitInfoForAllInLine,
            this.tsmiSep6,
            this.tsmiAddApprovedToLibrary,
            this.tsmiAddTentativeToLibrary,
            this.tsmiAddUnknownToLibrary,
            this.tsmiSep8,
            this.tsmiSetWellKnownCompound,
            this.tsmiSep9,
            this.tsmiSameYScaleForAll,
            this.tsmiSelectionForAll,
            this.tsmiYZoom,
            this.tsmiUseSelectedRange});
			this.contextMenuPeaks.Name = "contextMenu";
			this.contextMenuPeaks.Size = new System.Drawing.Size(300, 540);
			this.contextMenuPeaks.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPeaks_Opening);
			// 
			// tsmiIntegratePlot
			// 
			this.tsmiIntegratePlot.Name = "tsmiIntegratePlot";
			this.tsmiIntegratePlot.ShortcutKeyDisplayString = "I";
			this.tsmiIntegratePlot.Size = new System.Drawing.Size(299, 22);
			this.tsmiIntegratePlot.Text = "Integrate";
			this.tsmiIntegratePlot.Click += new System.EventHandler(this.tsmiIntegratePlot_Click);
			// 
			// tsmiDeconvolutePlot
			// 
			this.tsmiDeconvolutePlot.Name = "tsmiDeconvolutePlot";
			this.tsmiDeconvolutePlot.ShortcutKeyDisplayString = "D";
			this.tsmiDeconvolutePlot.Size = new System.Drawing.Size(299, 22);
			this.tsmiDeconvolutePlot.Text = "Deconvolute";
			this.tsmiDeconvolutePlot.Click += new System.EventHandler(this.tsmiDeconvolutePlot_Click);
			// 
			// tsmiSearchSpectra
			// 
			this.tsmiSearchSpectra.Name = "tsmiSearchSpectra";
			this.tsmiSearchSpectra.ShortcutKeyDisplayString = "Shift+S";
			this.tsmiSearchSpectra.Size = new System.Drawing.Size(299, 22);
			this.tsmiSearchSpectra.Text = "Search spectra";
			this.tsmiSearchSpectra.Click += new System.EventHandler(this.tsmiSearchSpectra_Click);
			// 
			// tsmiMatch
			// 
			this.tsmiMatch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tsmiMatch.Name = "tsmiMatch";
			this.tsmiMatch.Size = new System.Drawing.Size(299, 22);
			this.tsmiMatch.Text = "Match";
			this.tsmiMatch.Click += new System.EventHandler(this.tsmiMatch_Click);
			// 
			// tsmiReviewHit
			// 
			this.tsmiReviewHit.Name = "tsmiReviewHit";
			this.tsmiReviewHit.Size = new System.Drawing.Size(299, 22);
			this.tsmiReviewHit.Text = "Review hit";
			this.tsmiReviewHit.Click += new System.EventHandler(this.tsmiReviewHit_Click);
			// 
			// tsmiMergePeaks
			// 
			this.tsmiMergePeaks.Name = "tsmiMergePeaks";
			this.tsmiMergePeaks.ShortcutKeyDisplayString = "Ctrl+M";
			this.tsmiMergePeaks.Size = new System.Drawing.Size(299, 22);
			this.tsmiMergePeaks.Text = "Merge peaks";
			this.tsmiMergePeaks.Click += new System.EventHandler(this.tsmiMergePeaks_Click);
			// 
			// tsmiSep1
			// 
			this.tsmiSep1.Name = "tsmiSep1";
			this.tsmiSep1.Size = new System.Drawing.Size(296, 6);
			// 
			// tsmiDelete
			// 
			this.tsmiDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPeakNext,
            this.tsmiPeakPrevious,
            this.toolStripMenuItem2,
            this.tsmiDeleteSelectedPeaks,
            this.tsmiDeleteAllNonSelected,
            this.tsmiDeleteSmallerThanSelected,
            this.tsmiDeleteAllSmallerThan20PctOfSelected,
            this.tsmiDeleteAllAfterSelected,
            this.tsmiDeleteExcludedPeaks});
			this.tsmiDelete.Name = "tsmiDelete";
			this.tsmiDelete.Size = new System.Drawing.Size(299, 22);
			this.tsmiDelete.Text = "Peak";
			// 
			// tsmiPeakNext
			// 
			this.tsmiPeakNext.Name = "tsmiPeakNext";
			this.tsmiPeakNext.ShortcutKeyDisplayString = "";
			this.tsmiPeakNext.ShortcutKeys = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt;
			this.tsmiPeakNext.Size = new System.Drawing.Size(275, 22);
			this.tsmiPeakNext.Text = "Next";
			this.tsmiPeakNext.Click += new System.EventHandler(this.tsmiPeakNext_Click);
			// 
			// tsmiPeakPrevious
			// 
			this.tsmiPeakPrevious.Name = "tsmiPeakPrevious";
			this.tsmiPeakPrevious.ShortcutKeyDisplayString = "";
			this.tsmiPeakPrevious.ShortcutKeys = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt;
			this.tsmiPeakPrevious.Size = new System.Drawing.Size(275, 22);
			this.tsmiPeakPrevious.Text = "Previous";
			this.tsmiPeakPrevious.Click += new System.EventHandler(this.tsmiPeakPrevious_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(272, 6);
			// 
			// tsmiDeleteSelectedPeaks
			// 
			this.tsmiDeleteSelectedPeaks.Name = "tsmiDeleteSelectedPeaks";
			this.tsmiDeleteSelectedPeaks.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
			this.tsmiDeleteSelectedPeaks.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteSelectedPeaks.Text = "Delete all selected";
			this.tsmiDeleteSelectedPeaks.Click += new System.EventHandler(this.tsmiDeleteSelectedPeaks_Click);
			// 
			// tsmiDeleteAllNonSelected
			// 
			this.tsmiDeleteAllNonSelected.Name = "tsmiDeleteAllNonSelected";
			this.tsmiDeleteAllNonSelected.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteAllNonSelected.Text = "Delete all non-selected";
			this.tsmiDeleteAllNonSelected.Click += new System.EventHandler(this.tsmiDeleteAllNonSelected_Click);
			// 
			// tsmiDeleteSmallerThanSelected
			// 
			this.tsmiDeleteSmallerThanSelected.Name = "tsmiDeleteSmallerThanSelected";
			this.tsmiDeleteSmallerThanSelected.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteSmallerThanSelected.Text = "Delete all smaller than selected";
			this.tsmiDeleteSmallerThanSelected.Click += new System.EventHandler(this.tsmiDeleteSmallerThanSelected_Click);
			// 
			// tsmiDeleteAllSmallerThan20PctOfSelected
			// 
			this.tsmiDeleteAllSmallerThan20PctOfSelected.Name = "tsmiDeleteAllSmallerThan20PctOfSelected";
			this.tsmiDeleteAllSmallerThan20PctOfSelected.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteAllSmallerThan20PctOfSelected.Text = "Delete all smaller than 20% of selected";
			this.tsmiDeleteAllSmallerThan20PctOfSelected.Click += new System.EventHandler(this.tsmiDeleteAllSmallerThan20PctOfSelected_Click);
			// 
			// tsmiDeleteAllAfterSelected
			// 
			this.tsmiDeleteAllAfterSelected.Name = "tsmiDeleteAllAfterSelected";
			this.tsmiDeleteAllAfterSelected.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteAllAfterSelected.Text = "Delete all after selected";
			this.tsmiDeleteAllAfterSelected.Click += new System.EventHandler(this.tsmiDeleteAllAfterSelected_Click);
			// 
			// tsmiDeleteExcludedPeaks
			// 
			this.tsmiDeleteExcludedPeaks.Name = "tsmiDeleteExcludedPeaks";
			this.tsmiDeleteExcludedPeaks.Size = new System.Drawing.Size(275, 22);
			this.tsmiDeleteExcludedPeaks.Text = "Delete all excluded";
			this.tsmiDeleteExcludedPeaks.Click += new System.EventHandler(this.tsmiDeleteExcludedPeaks_Click);
			// 
			// correlationToolStripMenuItem
			// 
			this.correlationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiManualCorrelate,
            this.tsmiBreakCorrelate,
            this.tsmiResetCorrelate});
			this.correlationToolStripMenuItem.Name = "correlationToolStripMenuItem";
			this.correlationToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.correlationToolStripMenuItem.Text = "Correlate";
			// 
			// tsmiManualCorrelate
			// 
			this.tsmiManualCorrelate.Name = "tsmiManualCorrelate";
			this.tsmiManualCorrelate.ShortcutKeyDisplayString = "K";
			this.tsmiManualCorrelate.Size = new System.Drawing.Size(246, 22);
			this.tsmiManualCorrelate.Text = "Manual correlate";
			this.tsmiManualCorrelate.Click += new System.EventHandler(this.tsmiManualCorrelate_Click);
			// 
			// tsmiBreakCorrelate
			// 
			this.tsmiBreakCorrelate.Name = "tsmiBreakCorrelate";
			this.tsmiBreakCorrelate.ShortcutKeyDisplayString = "Shift+K";
			this.tsmiBreakCorrelate.Size = new System.Drawing.Size(246, 22);
			this.tsmiBreakCorrelate.Text = "Break correlation";
			this.tsmiBreakCorrelate.Click += new System.EventHandler(this.tsmiBreakCorrelate_Click);
			// 
			// tsmiResetCorrelate
			// 
			this.tsmiResetCorrelate.Name = "tsmiResetCorrelate";
			this.tsmiResetCorrelate.ShortcutKeyDisplayString = "Ctrl+K";
			this.tsmiResetCorrelate.Size = new System.Drawing.Size(246, 22);
			this.tsmiResetCorrelate.Text = "Reset manual correlation";
			this.tsmiResetCorrelate.Click += new System.EventHandler(this.tsmiResetCorrelate_Click);
			// 
			// lineupToolStripMenuItem
			// 
			this.lineupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiManualLineup,
            this.tsmiBreakLineup,
            this.tsmiResetManualLineup,
            this.toolStripMenuItem1,
            this.tsmiCalculateMultiplier,
            this.tsmiResetMultiplier});
			this.lineupToolStripMenuItem.Name = "lineupToolStripMenuItem";
			this.lineupToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.lineupToolStripMenuItem.Text = "Lineup";
			// 
			// tsmiManualLineup
			// 
			this.tsmiManualLineup.Name = "tsmiManualLineup";
			this.tsmiManualLineup.ShortcutKeyDisplayString = "L";
			this.tsmiManualLineup.Size = new System.Drawing.Size(184, 22);
			this.tsmiManualLineup.Text = "Manual lineup";
			this.tsmiManualLineup.Click += new System.EventHandler(this.tsmiManualLineup_Click);
			// 
			// tsmiBreakLineup
			// 
			this.tsmiBreakLineup.Name = "tsmiBreakLineup";
			this.tsmiBreakLineup.ShortcutKeyDisplayString = "Shift+L";
			this.tsmiBreakLineup.Size = new System.Drawing.Size(184, 22);
			this.tsmiBreakLineup.Text = "Break lineup";
			this.tsmiBreakLineup.Click += new System.EventHandler(this.tsmiBreakLineup_Click);
			// 
			// tsmiResetManualLineup
			// 
			this.tsmiResetManualLineup.Name = "tsmiResetManualLineup";
			this.tsmiResetManualLineup.ShortcutKeyDisplayString = "Ctrl+L";
			this.tsmiResetManualLineup.Size = new System.Drawing.Size(184, 22);
			this.tsmiResetManualLineup.Text = "Reset lineup";
			this.tsmiResetManualLineup.Click += new System.EventHandler(this.tsmiResetManualLineup_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
			// 
			// tsmiCalculateMultiplier
			// 
			this.tsmiCalculateMultiplier.Name = "tsmiCalculateMultiplier";
			this.tsmiCalculateMultiplier.Size = new System.Drawing.Size(184, 22);
			this.tsmiCalculateMultiplier.Text = "Calculate multiplier";
			this.tsmiCalculateMultiplier.Click += new System.EventHandler(this.tsmiCalculateMultiplier_Click);
			// 
			// tsmiResetMultiplier
			// 
			this.tsmiResetMultiplier.Name = "tsmiResetMultiplier";
			this.tsmiResetMultiplier.Size = new System.Drawing.Size(184, 22);
			this.tsmiResetMultiplier.Text = "Reset multiplier";
			this.tsmiResetMultiplier.Click += new System.EventHandler(this.tsmiResetMultiplier_Click);
			// 
			// sampleToolStripMenuItem
			// 
			this.sampleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetAsReferenceSample,
            this.tsmiHideNonSelectedSamples,
            this.tsmiHideSelectedSamples,
            this.tsmiShowAllSamples});
			this.sampleToolStripMenuItem.Name = "sampleToolStripMenuItem";
			this.sampleToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.sampleToolStripMenuItem.Text = "Sample";
			// 
			// tsmiSetAsReferenceSample
			// 
			this.tsmiSetAsReferenceSample.Name = "tsmiSetAsReferenceSample";
			this.tsmiSetAsReferenceSample.Size = new System.Drawing.Size(266, 22);
			this.tsmiSetAsReferenceSample.Text = "Set as reference sample";
			this.tsmiSetAsReferenceSample.Click += new System.EventHandler(this.tsmiSetAsReferenceSample_Click);
			// 
			// tsmiHideNonSelectedSamples
			// 
			this.tsmiHideNonSelectedSamples.Name = "tsmiHideNonSelectedSamples";
			this.tsmiHideNonSelectedSamples.ShortcutKeyDisplayString = "Ctrl+G";
			this.tsmiHideNonSelectedSamples.Size = new System.Drawing.Size(266, 22);
			this.tsmiHideNonSelectedSamples.Text = "Hide not selected samples";
			this.tsmiHideNonSelectedSamples.Click += new System.EventHandler(this.tsmiHideNonSelectedSamples_Click);
			// 
			// tsmiHideSelectedSamples
			// 
			this.tsmiHideSelectedSamples.Name = "tsmiHideSelectedSamples";
			this.tsmiHideSelectedSamples.ShortcutKeyDisplayString = "Shift+Ctrl+H";
			this.tsmiHideSelectedSamples.Size = new System.Drawing.Size(266, 22);
			this.tsmiHideSelectedSamples.Text = "Hide selected samples";
			this.tsmiHideSelectedSamples.Click += new System.EventHandler(this.tsmiHideSelectedSamples_Click);
			// 
			// tsmiShowAllSamples
			// 
			this.tsmiShowAllSamples.Name = "tsmiShowAllSamples";
			this.tsmiShowAllSamples.ShortcutKeyDisplayString = "Shift+Ctrl+G";
			this.tsmiShowAllSamples.Size = new System.Drawing.Size(266, 22);
			this.tsmiShowAllSamples.Text = "Show all samples";
			this.tsmiShowAllSamples.Click += new System.EventHandler(this.tsmiChromatogramAll_Click);
			// 
			// tsmiSep2
			// 
			this.tsmiSep2.Name = "tsmiSep2";
			this.tsmiSep2.Size = new System.Drawing.Size(296, 6);
			// 
			// tsmiReportStatus
			// 
			this.tsmiReportStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExcludeSmallerThanSelected,
            this.tsmiStatusExclude,
            this.tsmiStatusReport,
            this.tsmiStatusHighlight});
			this.tsmiReportStatus.Name = "tsmiReportStatus";
			this.tsmiReportStatus.Size = new System.Drawing.Size(299, 22);
			this.tsmiReportStatus.Text = "Report status";
			// 
			// tsmiExcludeSmallerThanSelected
			// 
			this.tsmiExcludeSmallerThanSelected.Name = "tsmiExcludeSmallerThanSelected";
			this.tsmiExcludeSmallerThanSelected.Size = new System.Drawing.Size(243, 22);
			this.tsmiExcludeSmallerThanSelected.Text = "Exclude all smaller than selected";
			this.tsmiExcludeSmallerThanSelected.Click += new System.EventHandler(this.tsmiExcludeSmallerThanSelected_Click);
			// 
			// tsmiStatusExclude
			// 
			this.tsmiStatusExclude.Name = "tsmiStatusExclude";
			this.tsmiStatusExclude.ShortcutKeyDisplayString = "Ctrl+1";
			this.tsmiStatusExclude.Size = new System.Drawing.Size(243, 22);
			this.tsmiStatusExclude.Text = "Exclude";
			this.tsmiStatusExclude.Click += new System.EventHandler(this.tsmiStatusExclude_Click);
			// 
			// tsmiStatusReport
			// 
			this.tsmiStatusReport.Name = "tsmiStatusReport";
			this.tsmiStatusReport.ShortcutKeyDisplayString = "Ctrl+2";
			this.tsmiStatusReport.Size = new System.Drawing.Size(243, 22);
			this.tsmiStatusReport.Text = "Report";
			this.tsmiStatusReport.Click += new System.EventHandler(this.tsmiStatusReport_Click);
			// 
			// tsmiStatusHighlight
			// 
			this.tsmiStatusHighlight.Name = "tsmiStatusHighlight";
			this.tsmiStatusHighlight.ShortcutKeyDisplayString = "Ctrl+3";
			this.tsmiStatusHighlight.Size = new System.Drawing.Size(243, 22);
			this.tsmiStatusHighlight.Text = "Highlight";
			this.tsmiStatusHighlight.Click += new System.EventHandler(this.tsmiStatusHighlight_Click);
			// 
			// tsmiReviewStatus
			// 
			this.tsmiReviewStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatusNone,
            this.tsmiStatusTentative,
            this.tsmiStatusApproved,
            this.tsmiStatusFullyApproved});
			this.tsmiReviewStatus.Name = "tsmiReviewStatus";
			this.tsmiReviewStatus.Size = new System.Drawing.Size(299, 22);
			this.tsmiReviewStatus.Text = "Review status";
			// 
			// tsmiStatusNone
			// 
			this.tsmiStatusNone.Name = "tsmiStatusNone";
			this.tsmiStatusNone.ShortcutKeyDisplayString = "Ctrl+0";
			this.tsmiStatusNone.Size = new System.Drawing.Size(194, 22);
			this.tsmiStatusNone.Text = "None";
			this.tsmiStatusNone.Click += new System.EventHandler(this.tsmiStatusNone_Click);
			// 
			// tsmiStatusTentative
			// 
			this.tsmiStatusTentative.Name = "tsmiStatusTentative";
			this.tsmiStatusTentative.ShortcutKeyDisplayString = "Ctrl+5";
			this.tsmiStatusTentative.Size = new System.Drawing.Size(194, 22);
			this.tsmiStatusTentative.Text = "Tentative";
			this.tsmiStatusTentative.Click += new System.EventHandler(this.tsmiStatusTentative_Click);
			// 
			// tsmiStatusApproved
			// 
			this.tsmiStatusApproved.Name = "tsmiStatusApproved";
			this.tsmiStatusApproved.ShortcutKeyDisplayString = "Ctrl+6";
			this.tsmiStatusApproved.Size = new System.Drawing.Size(194, 22);
			this.tsmiStatusApproved.Text = "Approved";
			this.tsmiStatusApproved.Click += new System.EventHandler(this.tsmiStatusApproved_Click);
			// 
			// tsmiStatusFullyApproved
			// 
			this.tsmiStatusFullyApproved.Name = "tsmiStatusFullyApproved";
			this.tsmiStatusFullyApproved.ShortcutKeyDisplayString = "Ctrl+7";
			this.tsmiStatusFullyApproved.Size = new System.Drawing.Size(194, 22);
			this.tsmiStatusFullyApproved.Text = "Fully Approved";
			this.tsmiStatusFullyApproved.Click += new System.EventHandler(this.tsmiStatusFullyApproved_Click);
			// 
			// tsmiAcceptHitInfoForAllInLine
			// 
			this.tsmiAcceptHitInfoForAllInLine.Name = "tsmiAcceptHitInfoForAllInLine";
			this.tsmiAcceptHitInfoForAllInLine.ShortcutKeyDisplayString = "Ctrl+Enter";
			this.tsmiAcceptHitInfoForAllInLine.Size = new System.Drawing.Size(299, 22);
			this.tsmiAcceptHitInfoForAllInLine.Text = "Accept hit info for in line peaks";
			this.tsmiAcceptHitInfoForAllInLine.Click += new System.EventHandler(this.tsmiAcceptHitInfoForInAllInLine_Click);
			// 
			// tsmiSep6
			// 
			this.tsmiSep6.Name = "tsmiSep6";
			this.tsmiSep6.Size = new System.Drawing.Size(296, 6);
			// 
			// tsmiAddApprovedToLibrary
			// 
			this.tsmiAddApprovedToLibrary.Name = "tsmiAddApprovedToLibrary";
			this.tsmiAddApprovedToLibrary.Size = new System.Drawing.Size(299, 22);
			this.tsmiAddApprovedToLibrary.Text = "Add selected approved peaks to library";
			// 
			// tsmiAddTentativeToLibrary
			// 
			this.tsmiAddTentativeToLibrary.Name = "tsmiAddTentativeToLibrary";
			this.tsmiAddTentativeToLibrary.Size = new System.Drawing.Size(299, 22);
			this.tsmiAddTentativeToLibrary.Text = "Add selected tentative peaks to library";
			// 
			// tsmiAddUnknownToLibrary
			// 
			this.tsmiAddUnknownToLibrary.Name = "tsmiAddUnknownToLibrary";
			this.tsmiAddUnknownToLibrary.Size = new System.Drawing.Size(299, 22);
			this.tsmiAddUnknownToLibrary.Text = "Add selected unknown peaks to library";
			// 
			// tsmiSep8
			// 
			this.tsmiSep8.Name = "tsmiSep8";
			this.tsmiSep8.Size = new System.Drawing.Size(296, 6);
			// 
			// tsmiSetWellKnownCompound
			// 
			this.tsmiSetWellKnownCompound.Name = "tsmiSetWellKnownCompound";
			this.tsmiSetWellKnownCompound.Size = new System.Drawing.Size(299, 22);
			this.tsmiSetWellKnownCompound.Text = "Set well known compound ...";
			this.tsmiSetWellKnownCompound.Click += new System.EventHandler(this.tsmiSetKnownCompound_Click);
			// 
			// tsmiSep9
			// 
			this.tsmiSep9.Name = "tsmiSep9";
			this.tsmiSep9.Size = new System.Drawing.Size(296, 6);
			// 
			// tsmiSameYScaleForAll
			// 
			this.tsmiSameYScaleForAll.Name = "tsmiSameYScaleForAll";
			this.tsmiSameYScaleForAll.ShortcutKeyDisplayString = "Y";
			this.tsmiSameYScaleForAll.Size = new System.Drawing.Size(299, 22);
			this.tsmiSameYScaleForAll.Text = "Same Y scale for all";
			this.tsmiSameYScaleForAll.Click += new System.EventHandler(this.tsmiYScaleForAll_Click);
			// 
			// tsmiSelectionForAll
			// 
			this.tsmiSelectionForAll.Name = "tsmiSelectionForAll";
			this.tsmiSelectionForAll.Size = new System.Drawing.Size(299, 22);
			this.tsmiSelectionForAll.Text = "Selection for all";
			this.tsmiSelectionForAll.Click += new System.EventHandler(this.tsmiSelectionForAll_Click);
			// 
			// tsmiYZoom
			// 
			this.tsmiYZoom.Name = "tsmiYZoom";
			this.tsmiYZoom.ShortcutKeyDisplayString = "Z";
			this.tsmiYZoom.Size = new System.Drawing.Size(299, 22);
			this.tsmiYZoom.Text = "Zoom Y";
			this.tsmiYZoom.ToolTipText = "Zoom Y in display or selection";
			this.tsmiYZoom.Click += new System.EventHandler(this.tsmiYZoom_Click);
			// 
			// tsmiUseSelectedRange
			// 
			this.tsmiUseSelectedRange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIgnoreZoomTimeRange});
			this.tsmiUseSelectedRange.Name = "tsmiUseSelectedRange";
			this.tsmiUseSelectedRange.Size = new System.Drawing.Size(299, 22);
			this.tsmiUseSelectedRange.Text = "Use selected time range";
			// 
			// tsmiIgnoreZoomTimeRange
			// 
			this.tsmiIgnoreZoomTimeRange.Name = "tsmiIgnoreZoomTimeRange";
			this.tsmiIgnoreZoomTimeRange.Size = new System.Drawing.Size(190, 22);
			this.tsmiIgnoreZoomTimeRange.Text = "Ignore zoom (solvent)";
			this.tsmiIgnoreZoomTimeRange.Click += new System.EventHandler(this.tsmiIgnoreZoomTimeRange_Click);
			// 
			// tsmiStatusUnknown
			// 
			this.tsmiStatusUnknown.Name = "tsmiStatusUnknown";
			this.tsmiStatusUnknown.ShortcutKeyDisplayString = "Ctrl+4";
			this.tsmiStatusUnknown.Size = new System.Drawing.Size(243, 22);
			this.tsmiStatusUnknown.Text = "Unknown";
			this.tsmiStatusUnknown.Click += new System.EventHandler(this.tsmiStatusUnknown_Click);
			// 
			// aToolStripMenuItem
			// 
			this.aToolStripMenuItem.Name = "aToolStripMenuItem";
			this.aToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.aToolStripMenuItem.Text = "a";
			// 
			// plot
			// 
			this.plot.ActiveTool = null;
			this.plot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plot.FirstVisiblePane = 0;
			this.plot.InCopyToClipboard = false;
			this.plot.IsEnableHPan = false;
			this.plot.IsEnableHZoom = false;
			this.plot.IsEnableVPan = false;
			this.plot.IsEnableVZoom = false;
			this.plot.IsEnableWheelZoom = false;
			this.plot.IsShowContextMenu = false;
			this.plot.Location = new System.Drawing.Point(0, 0);
			this.plot.Name = "plot";
			this.plot.ScrollGrace = 0;
			this.plot.ScrollMaxX = 0;
			this.plot.ScrollMaxY = 0;
			this.plot.ScrollMaxY2 = 0;
			this.plot.ScrollMinX = 0;
			this.plot.ScrollMinY = 0;
			this.plot.ScrollMinY2 = 0;
			this.plot.SelectionTool = null;
			this.plot.Size = new System.Drawing.Size(805, 455);
			this.plot.SpectrumTool = null;
			this.plot.TabIndex = 1;
			this.plot.UseExtendedPrintDialog = true;
			this.plot.VisiblePaneCount = 1;
			this.plot.VScrollBar = this.PanesScrollBar;
			this.plot.ZoomTool = null;
			// 
			// tsmiCalculateSignalToNoise
			// 
			this.tsmiCalculateSignalToNoise.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSignalToNoiseFindChromatogramNoise,
            this.tsmiSignalToNoiseFindPeakNoise,
            this.tsmiSignalToNoiseFindDeconvolutedPeakNoise,
            this.toolStripMenuItem4,
            this.tsmiSignalToNoiseFindAllNoise});
			this.tsmiCalculateSignalToNoise.Name = "tsmiCalculateSignalToNoise";
			this.tsmiCalculateSignalToNoise.Size = new System.Drawing.Size(299, 22);
			this.tsmiCalculateSignalToNoise.Text = "Signal to noise";
			// 
			// tsmiSignalToNoiseFindChromatogramNoise
			// 
			this.tsmiSignalToNoiseFindChromatogramNoise.Name = "tsmiSignalToNoiseFindChromatogramNoise";
			this.tsmiSignalToNoiseFindChromatogramNoise.Size = new System.Drawing.Size(207, 22);
			this.tsmiSignalToNoiseFindChromatogramNoise.Text = "Chromatogram noise";
			this.tsmiSignalToNoiseFindChromatogramNoise.Click += new System.EventHandler(this.tsmiSignalToNoiseFindChromatogramNoise_Click);
			// 
			// tsmiSignalToNoiseFindPeakNoise
			// 
			this.tsmiSignalToNoiseFindPeakNoise.Name = "tsmiSignalToNoiseFindPeakNoise";
			this.tsmiSignalToNoiseFindPeakNoise.Size = new System.Drawing.Size(207, 22);
			this.tsmiSignalToNoiseFindPeakNoise.Text = "Peak noise";
			this.tsmiSignalToNoiseFindPeakNoise.Click += new System.EventHandler(this.tsmiSignalToNoiseFindPeakNoise_Click);
			// 
			// tsmiSignalToNoiseFindDeconvolutedPeakNoise
			// 
			this.tsmiSignalToNoiseFindDeconvolutedPeakNoise.Name = "tsmiSignalToNoiseFindDeconvolutedPeakNoise";
			this.tsmiSignalToNoiseFindDeconvolutedPeakNoise.Size = new System.Drawing.Size(207, 22);
			this.tsmiSignalToNoiseFindDeconvolutedPeakNoise.Text = "Deconvoluted peak noise";
			this.tsmiSignalToNoiseFindDeconvolutedPeakNoise.Click += new System.EventHandler(this.tsmiSignalToNoiseFindDeconvolutedPeakNoise_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(204, 6);
			// 
			// tsmiSignalToNoiseFindAllNoise
			// 
			this.tsmiSignalToNoiseFindAllNoise.Name = "tsmiSignalToNoiseFindAllNoise";
			this.tsmiSignalToNoiseFindAllNoise.Size = new System.Drawing.Size(207, 22);
			this.tsmiSignalToNoiseFindAllNoise.Text = "All";
			this.tsmiSignalToNoiseFindAllNoise.Click += new System.EventHandler(this.tsmiSignalToNoiseFindAllNoise_Click);
			// 
			// ChromControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.plot);
			this.Controls.Add(this.PanesScrollBar);
			this.Name = "ChromControl";
			this.Size = new System.Drawing.Size(822, 455);
			this.contextMenuPeaks.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The plot does all drawing and scrolling; this control mostly forwards to it.
		/// </summary>
		private ChromPlot plot;
		private System.Windows.Forms.ContextMenuStrip contextMenuPeaks;
		private System.Windows.Forms.ToolStripMenuItem tsmiSearchSpectra;
		private System.Windows.Forms.ToolStripMenuItem tsmiMergePeaks;
		private System.Windows.Forms.ToolStripSeparator tsmiSep2;
		private System.Windows.Forms.ToolStripMenuItem tsmiIntegratePlot;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeconvolutePlot;
		private System.Windows.Forms.ToolStripSeparator tsmiSep8;
		private System.Windows.Forms.ToolStripMenuItem tsmiSameYScaleForAll;
		private System.Windows.Forms.ToolStripMenuItem tsmiSelectionForAll;
		private System.Windows.Forms.ToolStripMenuItem tsmiMatch;
		private System.Windows.Forms.ToolStripMenuItem tsmiManualLineup;
		private System.Windows.Forms.ToolStripMenuItem tsmiBreakLineup;
		private System.Windows.Forms.ToolStripMenuItem tsmiResetManualLineup;
		private System.Windows.Forms.ToolStripMenuItem tsmiReviewHit;
		private System.Windows.Forms.ToolStripSeparator tsmiSep1;
		private System.Windows.Forms.ToolStripSeparator tsmiSep9;
		private System.Windows.Forms.ToolStripMenuItem tsmiYZoom;
		/// <summary>
		/// Public so that owners can read the pane scroll position directly.
		/// </summary>
		public System.Windows.Forms.VScrollBar PanesScrollBar;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusExclude;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusReport;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusHighlight;
		private System.Windows.Forms.ToolStripSeparator tsmiSep6;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusUnknown;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusTentative;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusApproved;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusFullyApproved;
		private System.Windows.Forms.ToolStripMenuItem tsmiStatusNone;
		private System.Windows.Forms.ToolStripMenuItem tsmiAcceptHitInfoForAllInLine;
		private System.Windows.Forms.ToolStripMenuItem tsmiHideSelectedSamples;
		private System.Windows.Forms.ToolStripMenuItem tsmiShowAllSamples;
		private System.Windows.Forms.ToolStripMenuItem tsmiHideNonSelectedSamples;
		private System.Windows.Forms.ToolStripMenuItem tsmiAddApprovedToLibrary;
		public System.Windows.Forms.ToolStripMenuItem tsmiSetWellKnownCompound;
		private System.Windows.Forms.ToolStripMenuItem tsmiUseSelectedRange;
		private System.Windows.Forms.ToolStripMenuItem tsmiIgnoreZoomTimeRange;
		private System.Windows.Forms.ToolStripMenuItem tsmiAddUnknownToLibrary;
		private System.Windows.Forms.ToolStripMenuItem tsmiAddTentativeToLibrary;
		private System.Windows.Forms.ToolStripMenuItem tsmiSetAsReferenceSample;
		private System.Windows.Forms.ToolStripMenuItem tsmiReportStatus;
		private System.Windows.Forms.ToolStripMenuItem tsmiReviewStatus;
		private System.Windows.Forms.ToolStripMenuItem tsmiExcludeSmallerThanSelected;
		private System.Windows.Forms.ToolStripMenuItem correlationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsmiManualCorrelate;
		private System.Windows.Forms.ToolStripMenuItem tsmiBreakCorrelate;
		private System.Windows.Forms.ToolStripMenuItem tsmiResetCorrelate;
		private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteAllNonSelected;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteSmallerThanSelected;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteAllSmallerThan20PctOfSelected;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteAllAfterSelected;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteExcludedPeaks;
		private System.Windows.Forms.ToolStripMenuItem lineupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sampleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tsmiCalculateMultiplier;
		private System.Windows.Forms.ToolStripMenuItem tsmiResetMultiplier;
		private System.Windows.Forms.ToolStripMenuItem tsmiDeleteSelectedPeaks;
		private System.Windows.Forms.ToolStripMenuItem tsmiPeakNext;
		private System.Windows.Forms.ToolStripMenuItem tsmiPeakPrevious;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tsmiCalculateSignalToNoise;
		private System.Windows.Forms.ToolStripMenuItem tsmiSignalToNoiseFindChromatogramNoise;
		private System.Windows.Forms.ToolStripMenuItem tsmiSignalToNoiseFindPeakNoise;
		private System.Windows.Forms.ToolStripMenuItem tsmiSignalToNoiseFindDeconvolutedPeakNoise;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem tsmiSignalToNoiseFindAllNoise;

		#endregion

		public void UpdatePeaks() {
			plot.UpdatePeaks();
		}

		private void tsmiSetAsReferenceSample_Click( object sender, EventArgs e ) {
			// The batch's current sample becomes the reference, which SampleItemModified later
			// overlays on each pane.
			_batch.ReferenceSample = _batch.SampleList.Current;
		}

		/// <summary>
		/// Assigning each FID pane's chromatogram back to itself reruns the pane's Chromatogram
		/// setter without switching data.
		/// </summary>
		public void ReloadFidSignals() {
			plot.Panes
				.Where( p => p.Chromatogram.ChromatogramType == ChromatogramType.Fid )
				.ForEach( p => p.Chromatogram = p.Chromatogram );
		}

		/// <summary>
		/// Works on the current pane only: it removes that chromatogram's peaks marked Exclude,
		/// then re-lines and refreshes.
		/// </summary>
		private void tsmiDeleteExcludedPeaks_Click( object sender, EventArgs e ) {
			var chromatogram = plot.GetCurrentPane()?.Chromatogram;
			if ( chromatogram == null ) return;

			var peaks = chromatogram.Peaks.Where( p => p.ReportCalculation == ReportCalculation.Exclude ).ToArray();
			peaks.ForEach( p => p.SetRequireLineup() );
			_batch.PeakList.RemovePeaks( peaks );

			plot.RemoveHighlightFromAllPeaks();

			Liner.Execute( this.FindForm(), _batch );
			_batch.RecalculateLineupColor();
			plot.Panes.ForEach( p => p.UpdatePeaks() );
			plot.AxisChange();

			UpdatePeaks();
		}

		private void tsmiExcludeSmallerThanSelected_Click( object sender, EventArgs e ) {
			var chromatogram = plot.GetCurrentPane()?.Chromatogram;
			if ( chromatogram == null ) return;

			// The smallest Response among selected peaks of the current chromatogram is the
			// threshold. Strictly smaller peaks are marked Exclude rather than deleted.
			var smallest = _batch.PeakList.Selection.Intersect( chromatogram.Peaks ).OrderBy( p => p.Response ).FirstOrDefault();
			if ( smallest == null ) return;

			chromatogram.Peaks
				.Where( p => p.Response < smallest.Response )
				.ForEach( p => p.ReportCalculation = ReportCalculation.Exclude );

			// Marking the peak list as modified lets the list's subscribers, including
			// PeakItemModified, react to the new statuses.
			_batch.PeakList.SetItemModified();

			UpdatePeaks();
		}

		private void tsmiCalculateMultiplier_Click( object sender, EventArgs e ) {
			// The current peak and the selection are handed to the multiplier service, which
			// applies the calculation.
			InlineMultiplierService.CalculateMultiplier( _batch.PeakList.Current, _batch.PeakList.Selection.ToList() );
			_batch.PeakList.SetItemModified();

			UpdatePeaks();
		}

		private void tsmiResetMultiplier_Click( object sender, EventArgs e ) {
			InlineMultiplierService.ResetMultiplier( _batch.PeakList.Selection.ToList() );
			_batch.PeakList.SetItemModified();

			UpdatePeaks();
		}

		public void CopyToClipboard() {
			plot.CopyToClipboard();
		}

		/// <summary>
		/// Steps to the next or previous peak of the current pane by retention time, starting from
		/// the edge of the existing selection. For example, with peaks selected at 4.2 and 5.1,
		/// forward picks the first peak after 5.1. Without a selection, the start is 0 going
		/// forward or 999 going back.
		/// </summary>
		public void NavigateToPeak( int direction, bool appendSelection ) {
			var currentPane = Plot.GetCurrentPane();

			if ( currentPane == null ) return;
			var currentPeaks = _batch.PeakList.Selection?.ToList() ?? new List<Peak>();
			var currentRt = direction < 0
				? ( currentPeaks.Count > 0 ? currentPeaks.Min( p => p.Rt ) : 999 )
				: ( currentPeaks.Count > 0 ? currentPeaks.Max( p => p.Rt ) : 0 );
			var peaks = currentPane.Chromatogram.Peaks.OrderBy( p => p.Rt );
			var peak = direction < 0
				? peaks.LastOrDefault( p => p.Rt < currentRt )
				: peaks.FirstOrDefault( p => p.Rt > currentRt );

			if ( peak == null ) return;
			// When appending, the new peak joins the existing selection; Distinct below prevents
			// duplicates.
			if ( ! appendSelection ) currentPeaks.Clear();
			currentPeaks.Add( peak );
			_batch.PeakList.Current = peak;
			// Current and selection are set and then explicitly signalled, so list listeners run
			// before the plot highlights and scrolls.
			_batch.PeakList.SetCurrentChanged();
			_batch.PeakList.SetSelection( currentPeaks.Distinct() );
			_batch.PeakList.SetSelectionChanged();
			Plot.HighlightSelectedPeaks();

			ScrollToPeaks( new[] { peak } );
			UpdatePeaks();
			Invalidate( true );
		}

		private void tsmiPeakNext_Click( object sender, EventArgs e ) {
			// Holding Alt while choosing Next or Previous extends the selection instead of
			// replacing it.
			NavigateToPeak( 1, (ModifierKeys & Keys.Alt) != 0 );
		}

		private void tsmiPeakPrevious_Click( object sender, EventArgs e ) {
			NavigateToPeak( -1, ( ModifierKeys & Keys.Alt ) != 0 );
		}

		/// <summary>
		/// The flags choose which noise values are computed for the selected peaks. The async work
		/// starts first and is not awaited here; the modal dialog then blocks until that work
		/// closes it, unless it is already disposed.
		/// </summary>
		private void CalculateSignalNoise( bool doChromatogram, bool doPeak, bool doDeconvolute ) {
			FormProgress fp = new FormProgress();

			CalculateSignalNoiseAsync( fp, doChromatogram, doPeak, doDeconvolute );

			if ( !fp.IsDisposed )
				fp.ShowDialog( this );
		}

		private async Task CalculateSignalNoiseAsync( FormProgress progress, bool doChromatogram, bool doPeak, bool doDeconvolute ) {
			if ( _batch.PeakList.Selection == null ) return;

			var peaks = _batch.PeakList.Selection.Where( i => i != null ).ToList();
			
			await Analyzer.CalculateNoiseForChromatogramAsync( progress, peaks, doChromatogram, doPeak, doDeconvolute );

			// Closing the progress form ends the modal ShowDialog in CalculateSignalNoise; the
			// plot refresh follows.
			progress.Close();
			
			plot.UpdateBatch( peaks );
		}

		private void tsmiSignalToNoiseFindChromatogramNoise_Click( object sender, EventArgs e ) {
			CalculateSignalNoise( true, false, false );
		}

		private void tsmiSignalToNoiseFindPeakNoise_Click( object sender, EventArgs e ) {
			CalculateSignalNoise( false, true, false );
		}

		private void tsmiSignalToNoiseFindDeconvolutedPeakNoise_Click( object sender, EventArgs e ) {
			CalculateSignalNoise( false, false, true );
		}

		private void tsmiSignalToNoiseFindAllNoise_Click( object sender, EventArgs e ) {
			CalculateSignalNoise( true, true, true );
		}
	}
}
