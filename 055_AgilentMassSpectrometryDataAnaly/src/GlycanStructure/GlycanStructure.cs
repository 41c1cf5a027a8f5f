/*
 * Parses a glycan structure string into a GlycanTree with GlycanStructureParser, lays the tree out
 * on an integer grid, turns that grid to match the chosen orientation, scales it into the drawing
 * rectangle and draws it as cartoon symbols or text labels. Every paint runs the same chain:
 * DoTreeLayout calls LayoutSubTree, then CheckTree, then AdjustAndMeasureTree, then
 * FitTreeToDisplay, and Render draws edges and then nodes through GetScaledPoint. The Graphics
 * path serves on-screen controls and reads Direction and ShowLinkage. The IGraphics path serves
 * reports and reads the Rpt settings, with the static rptOptions flag set for the length of the
 * call. Orientation, linkage visibility, the pen and the report settings are static, so they are
 * shared by every instance. A right-click context menu changes linkage visibility and cycles the
 * orientation for all instances at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Plot.CorePlotManagedML;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure {
    /// <summary>
    /// Holds per-instance layout state (spacings, extents, host control, parsed tree) next to
    /// class-wide static display settings, so two instances never disagree on orientation or
    /// linkage visibility.
    /// </summary>
    public class GlycanStructure : MolecularStructure {

        /// <summary>
        /// The static constructor reads these application setting keys, and the defaults apply when
        /// a key is not configured.
        /// </summary>
        private const string AppSettingsAllowShowLinkages = "AllowGlycanShowLinkages";
        private const bool DefaultAllowShowLinkages = true;
        private const string AppSettingsAllowShowMenu = "AllowGlycanShowMenu";
        private const bool DefaultAllowShowMenu = true;     

        public enum DrawingOrientation {
            LeftToRight,
            RightToLeft,
            BottomToTop,
            TopToBottom
        }
        /// <summary>
        /// Gives the cycle order used by OnChangeOrientation: RightToLeft, BottomToTop,
        /// LeftToRight, TopToBottom, then back to index 0.
        /// </summary>
        private static DrawingOrientation[] m_Orientations = new DrawingOrientation[] {
												DrawingOrientation.RightToLeft,
												DrawingOrientation.BottomToTop,
												DrawingOrientation.LeftToRight,
												DrawingOrientation.TopToBottom
											};

		string structureSpec = "";
		float  symbolSize = 10;
		bool   useSymbols = true;
		/// <summary>
		/// Static, so toggling linkage labels on one structure changes what every GlycanStructure
		/// draws on screen.
		/// </summary>
		static bool showLinkage = false; 
		Font   linkageFont = new Font( FontFamily.GenericSansSerif, 12, FontStyle.Regular );
		/// <summary>
		/// Starts at RightToLeft, entry 0 of m_Orientations, and is shared by all instances
		/// together with currentOrientationIndex.
		/// </summary>
		static DrawingOrientation m_CurrentOrientation = m_Orientations[0];
		static int currentOrientationIndex = 0;
		/// <summary>
		/// Pixel margins that FitTreeToDisplay subtracts from each side of the drawing bounds
		/// before it computes spacing.
		/// </summary>
		int    xInset = 10, yInset=10;
		GlycanTree tree = null;
		Control hostControl = null;
        string structureName = "";

        static bool s_AllowShowLinkages;
        static bool s_AllowShowMenu;

		ContextMenu _contextMenu;
		public ContextMenu GlycanStructureContextMenu {
			get {
				return _contextMenu;
			}

		}
	
        /// <summary>
        /// Builds a per-instance context menu with a "Glycan settings" submenu whose item 0 toggles
        /// linkage and item 1 switches direction; later code reaches the linkage item as
        /// MenuItems[0].MenuItems[0].
        /// </summary>
        public GlycanStructure() : base() {	
		
			MenuItem glycanSettings = new MenuItem("Glycan settings");
			// _contextMenu is an instance field that is still null at this point, so each new
			// instance builds its own menu.
			if (_contextMenu == null) {
				_contextMenu = new ContextMenu();
				_contextMenu.MenuItems.Add(glycanSettings);
				glycanSettings.MenuItems.Add(new MenuItem("Show Linkage", new EventHandler(OnChangeLinkageVisibility)));
				glycanSettings.MenuItems.Add(new MenuItem("Switch Direction", new EventHandler(OnChangeOrientation)));
			}
			// The static constructor has already run, so s_AllowShowLinkages holds the configured
			// value that decides whether the linkage item is shown.
			glycanSettings.MenuItems[0].Visible = s_AllowShowLinkages;
			_contextMenu.MenuItems[0].MenuItems[0].Checked = ShowLinkage;
			// pen is static, so each construction resets the round caps and joins on the one pen
			// that all instances draw with.
			pen.EndCap   = System.Drawing.Drawing2D.LineCap.Round;
			pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
		}

		/// <summary>
		/// Copies the spec text and re-parses it to get a separate tree, then copies symbol size
		/// and display mode; hostControl is not copied, so no layout happens until the copy is
		/// painted.
		/// </summary>
		internal GlycanStructure(GlycanStructure source) : this() {
			structureSpec = (string) source.structureSpec.Clone();
			ParseStructureSpec();
			SymbolSize = source.SymbolSize;
			useSymbols = source.useSymbols;
		}
		
        internal override MolecularStructure Clone() {
            return new GlycanStructure(this);
        }

        internal override void Initialize() 
        {           
        }

        internal override void AnalyzeMoleculeGraph() 
        {           
        }

		/// <summary>
		/// Moves to the next orientation modulo 4, so index 3 wraps to 0. It expects hostControl to
		/// have been set by a PaintStructure call, because it refreshes that control or its
		/// top-level form.
		/// </summary>
		void OnChangeOrientation( object s, EventArgs e ) {
			// The index is kept apart from Direction, so cycling goes on from the last cycled
			// position even if Direction was set directly.
			currentOrientationIndex = (currentOrientationIndex+1) % m_Orientations.Length;
			// The Direction setter re-parses and lays out again, so the refresh below draws the
			// new orientation.
			Direction = m_Orientations[currentOrientationIndex];
			if (hostControl.TopLevelControl == null)
				hostControl.Refresh();
			else
				hostControl.TopLevelControl.Refresh();
		}
		
		/// <summary>
		/// Flips the static linkage flag, syncs the menu check mark and repaints the host's
		/// top-level control when there is one, so other views in the same window redraw too.
		/// </summary>
		void OnChangeLinkageVisibility( object s, EventArgs e ) {
			ShowLinkage = !ShowLinkage;
			_contextMenu.MenuItems[0].MenuItems[0].Checked = ShowLinkage;
			if (hostControl.TopLevelControl == null)
				hostControl.Refresh();
			else
				hostControl.TopLevelControl.Refresh();
		}

		[Description("String defining structure (currently 'GlycoCT Condensed' format)")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public string StructureSpec {
			get {
				return structureSpec;
			}
			// Parses, lays out (this does nothing until a host control is known) and repaints. A
			// spec that fails to parse leaves the previous tree in place, because
			// ParseStructureSpec swallows the exception.
			set {
				structureSpec = value;
				ParseStructureSpec();
				DoTreeLayout();
				if (hostControl != null)
					hostControl.Refresh();
			}
		}

		[Description("Show cartoon symbols rather than text")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public bool UseSymbols {
			get {
				return useSymbols;
			}
			set {
				useSymbols = value;
			}
		}

		[Description("Size of symbol")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public float SymbolSize {
			get {
				return symbolSize;
			}
			// FitTreeToDisplay overwrites this value on every layout, so a value set here mostly
			// acts as the starting point for the next fit.
			set {
				symbolSize = value;
			}
		}

		[Description("Show the linkage types between entities")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public bool ShowLinkage {
			get {
				return showLinkage;
			}
			set {
				showLinkage = value;
			}
		}

		[Description("Sets the current orientation of the cartoon")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public DrawingOrientation Direction {
			get {
				return m_CurrentOrientation;
			}
			// Re-parses to get a fresh tree before layout, because AdjustAndMeasureTree rewrites
			// node bounds in place for the current orientation.
			set {
				m_CurrentOrientation = value;
				ParseStructureSpec();
				DoTreeLayout();
			}

		}
		/// <summary>
		/// Does the same as the "Switch Direction" menu item, including its need for a host control
		/// that has already been painted.
		/// </summary>
		public void SwitchDirection() {
			OnChangeOrientation(null, null);
		}

		/// <summary>
		/// Attached to the host's MouseDown event. It opens the menu only for the right button,
		/// only when the sender is a MolecularStructureViewer holding a glycan, and only when the
		/// app setting allows the menu.
		/// </summary>
		private void OnMouseUp(object sender, MouseEventArgs args) {
			if (args.Button == MouseButtons.Right) {
				if (sender is MolecularStructureViewer) { //If in a msviewer?
					MolecularStructure structure = ((MolecularStructureViewer)sender).Structure;
					if (structure is GlycanStructure) { // Does it contain a glycanstructure.
						if (s_AllowShowMenu) {
							// Drops the menu one system menu height plus 10 pixels below the
							// cursor.
							int offset = SystemInformation.MenuHeight + 10;
							// Re-syncs the check mark because another instance may have changed
							// the shared static ShowLinkage since the menu was last shown.
							_contextMenu.MenuItems[0].MenuItems[0].Checked = ShowLinkage;
							_contextMenu.Show(hostControl, new Point(args.X, args.Y + offset));
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the structure into ctrl; with no control or no parsed tree it draws nothing. Any
		/// exception during layout or drawing is swallowed, so a failed paint leaves the area
		/// unpainted rather than throwing.
		/// </summary>
		public void PaintStructure( Graphics g, Control ctrl ) {

			if ((ctrl == null) || (GetTree == null))
				return;

			try {
				// The mouse handler is attached only when the host changes, so painting the same
				// control again does not add it a second time.
				if (!ReferenceEquals(ctrl, hostControl)) {
					hostControl = ctrl;
					hostControl.MouseDown += OnMouseUp;
				}
				// A control with zero width or height falls back to the visible clip of the
				// Graphics, so layout still has a non-empty area to fit into.
				if (hostControl.Bounds.Width == 0 || hostControl.Bounds.Height == 0)
					drawingBounds = g.VisibleClipBounds;
				else
					drawingBounds = hostControl.Bounds;
				
				// A control with no parent is drawn into an offscreen bitmap of the bounds' size,
				// which is then copied onto g at the bounds' X and Y.
				if (ctrl.Parent == null ) {
					Bitmap bmp = new Bitmap((int)drawingBounds.Width, (int)drawingBounds.Height);
					Graphics gg = Graphics.FromImage(bmp);
					Render(gg, drawingBounds);
					g.DrawImage( bmp, (int)drawingBounds.X, (int)drawingBounds.Y );
				}
				else
					Render( g, drawingBounds );
	
			} catch (Exception) { }
		}	

		/// <summary>
		/// Report variant that draws into an explicit rectangle. It sets the static rptOptions so
		/// that AdjustAndMeasureTree uses RptCurrentOrientation during this render, and clears it
		/// afterwards.
		/// </summary>
		public void PaintStructure(IGraphics ig, Control ctrl, float x, float y, float width, float height) {
			if ((ctrl == null) || (GetTree == null))
				return;

			try {
				if (!ReferenceEquals(ctrl, hostControl)) {
					hostControl = ctrl;
					hostControl.MouseDown += OnMouseUp;
				}

				drawingBounds = new RectangleF(x, y, width, height);
				rptOptions = true;
				Render(ig, drawingBounds);
				rptOptions = false;
			}
			catch (Exception) { }
		}

		/// <summary>
		/// One pen shared by all instances; Render sets its width from SymbolSize before each
		/// drawing pass.
		/// </summary>
		public static Pen pen = new Pen(Color.Black, 3);

		/// <summary>
		/// The area that layout fits the tree into; the PaintStructure overloads set it before each
		/// Render.
		/// </summary>
		RectangleF drawingBounds;

		/// <summary>
		/// Lays the tree out again and draws it in two passes: edges first, so node symbols and
		/// label backgrounds paint over the line ends, then nodes with their constituent labels.
		/// </summary>
		void Render( Graphics g, RectangleF bounds ) {

			if (GetTree == null)
				return;
			
			// The caller's text and smoothing settings are saved here and put back at the end of a
			// successful draw.
			TextRenderingHint oldTextRenderingHint = g.TextRenderingHint;
			System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = g.SmoothingMode;
			g.TextRenderingHint   = TextRenderingHint.AntiAliasGridFit;
			g.SmoothingMode       = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Layout runs on every paint, so changes to bounds or orientation take effect without
			// an explicit call. CheckTree may set ParseError, which the next check reads.
			DoTreeLayout();
	
			if (GetTree.ParseError) {
				String strmsg = "Sorry, unable to draw structure";
				SizeF  sz = g.MeasureString(strmsg, hostControl.Font);
				g.DrawString(strmsg, hostControl.Font, Brushes.Red, (hostControl.Width-sz.Width)/2, (hostControl.Height-sz.Height)/2 );
				return;
			}

			// Read after layout, so this local holds the size FitTreeToDisplay just computed.
			double  symbolSize = SymbolSize;
			PointF  mn, mx;
			int     i;

			// mn and mx collect the screen-space box of all edge endpoints, which later sets the
			// length of curly-bracket symbols.
			mn = new PointF(float.MaxValue, float.MaxValue);
			mx = new PointF(float.MinValue, float.MinValue);

			// In symbol mode the label font tracks symbol size, capped at 12pt; for example
			// SymbolSize 20 gives 8pt, and 40 or more gives 12pt.
			if (UseSymbols)
				linkageFont = new Font( FontFamily.GenericSerif, Math.Min(SymbolSize*0.4f, 12), FontStyle.Regular );
			else
				linkageFont = new Font( FontFamily.GenericSansSerif, 9, FontStyle.Regular );
			

			// Pen width is a tenth of the symbol size, clamped to 1 to 3; for example SymbolSize
			// 20 gives 2 and SymbolSize 5 gives 1.
			float penWidth = SymbolSize/10;
			if (penWidth>3) penWidth = 3;
			if (penWidth<1) penWidth = 1;
			pen.Width      = penWidth;

			//			draw edges before nodes

			for (i=0; i<GetTree.Edges.Count; i++) {
				GlycanTree.GlycanNode n1 = GetTree.Edges[i].ParentNode;
				GlycanTree.GlycanNode n2 = GetTree.Edges[i].ChildNode;

				// Edges that touch an "S" node are not drawn, and neither are edges into a
				// curly-bracket node; the bracket is drawn as a node spanning the tree.
				if (n1.Name.Equals("S") || n2.Name.Equals("S") || n2.Symbol.Shape is LeftCurlyBracket)
					continue;

				SizeF sz1 = new SizeF(0,0), sz2 = new SizeF(0,0);
				// In text mode nodes are drawn from their top-left corner, so the measured label
				// sizes are used to move line ends to the label centers; in symbol mode the sizes
				// stay zero.
				if (!UseSymbols) {
					sz1 = g.MeasureString(n1.Name, linkageFont);
					sz2 = g.MeasureString(n2.Name, linkageFont);
				}
				SizeF sz = g.MeasureString(GetTree.Edges[i].ParentLinkage, linkageFont);
				
				
				PointF np1 = GetScaledPoint(n1.Bounds.X, n1.Bounds.Y );
				PointF np2 = GetScaledPoint(n2.Bounds.X, n2.Bounds.Y );
				
				if (np1.Y<mn.Y) mn.Y = np1.Y;
				if (np2.Y<mn.Y) mn.Y = np2.Y;
				if (np1.Y>mx.Y) mx.Y = np1.Y;
				if (np2.Y>mx.Y) mx.Y = np2.Y;

				if (np1.X<mn.X) mn.X = np1.X;
				if (np2.X<mn.X) mn.X = np2.X;
				if (np1.X>mx.X) mx.X = np1.X;
				if (np2.X>mx.X) mx.X = np2.X;

				// From a bracket node, the line starts a quarter of the way from the bracket
				// toward the child and runs along the child's own axis, so it reads as a branch
				// out of the bracket.
				if (n1.Symbol.Shape is LeftCurlyBracket) {
					if (Direction == DrawingOrientation.BottomToTop || Direction == DrawingOrientation.TopToBottom) {
						g.DrawLine(pen, new PointF(np2.X + sz1.Width/2, np1.Y - (np1.Y-np2.Y)*0.25f), 
							new PointF(np2.X + sz2.Width/2, np2.Y + sz2.Height/2));
					} else {					
						g.DrawLine(pen, new PointF(np1.X - (np1.X-np2.X)*0.25f, np2.Y + sz1.Height/2), 
							new PointF(np2.X + sz2.Width/2, np2.Y + sz2.Height/2));
					}
				} else {					
					g.DrawLine(pen, new PointF(np1.X+sz1.Width/2, np1.Y+sz1.Height/2), 
						new PointF(np2.X+sz2.Width/2, np2.Y+sz2.Height/2));
				}

				// Linkage labels need the linkage text to sort after "0" and neither end to be a
				// squiggle. They are also skipped when the font is 5pt or smaller, which in symbol
				// mode means SymbolSize at or below 12.5.
				if (showLinkage && GetTree.Edges[i].ParentLinkage.CompareTo("0") > 0 &&
					! (n1.Symbol.Shape is Squiggle) && ! (n2.Symbol.Shape is Squiggle)) {
					PointF p1 = new PointF(np1.X, np1.Y);
					PointF p2 = new PointF(np2.X, np2.Y);
					double angle = Math.PI/2;
					// A vertical edge divides by zero here, and the float result gives an angle of
					// plus or minus pi/2, which the vertical test below catches.
					angle = Math.Atan((p2.Y-p1.Y)/(p2.X-p1.X));
					Brush b = Brushes.Black;
					if (linkageFont.Size > 5) {
						// Both pi/2 and -pi/2 give a remainder of 0 here. For angle pi/2,
						// Sign(-angle) is -1, so the parent label goes symbolSize+4 below the
						// parent point, less the label height, and a third of its width to the
						// right.
						if (Math.Abs((Math.PI/2-angle)%Math.PI) < 0.000001 ) {
							// vertical case
							p1.Y = (float)(np1.Y - (symbolSize+4)*Math.Sign(-angle) - ((Math.Sign(-angle)<0) ? sz.Height : 0));
							p1.X = (float)(np1.X + ((Math.Sign(-angle)<0) ? sz.Width/3 : -4.0*sz.Width/3));
							p2.Y = (float)(np2.Y + (symbolSize+4)*Math.Sign(-angle) - ((Math.Sign(-angle)<0) ? 0 : sz.Height));
							p2.X = (float)(np2.X + ((Math.Sign(-angle)<0) ? sz.Width/3 : -4.0*sz.Width/3));
						} else {
							// we set this label 20 degrees either side of the link
							double delta = 20 * Math.PI / 180;
							// sign points each label from its node toward the other end of the
							// edge. The parent label sits symbolSize away at 20 degrees to one
							// side of the edge and the child label at 20 degrees to the other,
							// both centered on their computed points.
							double sign = Math.Sign(np1.X - np2.X);
							p1.Y = np1.Y - (float)(sign * Math.Sin(angle-delta)*symbolSize) - sz.Height/2;
							p1.X = np1.X - (float)(sign * Math.Cos(angle-delta)*symbolSize) - sz.Width/2;
							p2.Y = np2.Y + (float)(sign * Math.Sin(angle+delta)*symbolSize) - sz.Height/2;
							p2.X = np2.X + (float)(sign * Math.Cos(angle+delta)*symbolSize) - sz.Width/2;
						}
						g.DrawString(GetTree.Edges[i].ParentLinkage, linkageFont, b, p1);
						g.DrawString(GetTree.Edges[i].ChildLinkage,  linkageFont, b, p2);
					}
				}
			}
			
			// Pads the edge box by one symbol on each side, so brackets reach past the outermost
			// symbols.
			mn.X -= SymbolSize;
			mn.Y -= SymbolSize;
			mx.X += SymbolSize;
			mx.Y += SymbolSize;

			for (i=0; i<GetTree.Nodes.Count; i++) {
				if (GetTree.Nodes[i].Name.Equals("S"))
					continue;

				Brush b = Brushes.Black;
				PointF p = GetScaledPoint(GetTree.Nodes[i].Bounds.X, GetTree.Nodes[i].Bounds.Y);

				// Text mode clears a rectangle sized with the host font in the host's background
				// color, so edges do not run through the name, then writes the name in the smaller
				// linkage font.
				if (!UseSymbols) {
					SizeF sz = g.MeasureString(GetTree.Nodes[i].Name, hostControl.Font);
					g.FillRectangle( new SolidBrush( hostControl.BackColor ), p.X, p.Y, sz.Width, sz.Height);
					g.DrawString( GetTree.Nodes[i].Name, linkageFont,b,p);
				} else {

				    int rotationAngle = 0;

					// Triangles are turned toward their first parent. The angle comes from the
					// oriented layout coordinates; atan is corrected by pi when the parent lies to
					// the left, and a vertical line is handled separately.
					if (GetTree.Nodes[i].Symbol.Shape is Triangle  &&  GetTree.Nodes[i].Parents.Count > 0) {
						PointF p1 = new PointF(GetTree.Nodes[i].Bounds.X,GetTree.Nodes[i].Bounds.Y );
						PointF p2 = new PointF(GetTree.Nodes[i].Parents[0].Bounds.X,GetTree.Nodes[i].Parents[0].Bounds.Y );
						double angle = 0;
						if (p2.X-p1.X != 0)
						{
							angle = Math.Atan( (p2.Y-p1.Y)/(p2.X-p1.X) );
							if (p2.X<p1.X) angle = angle = angle + Math.PI;
						} else {
							if (p2.Y<p1.Y)
								angle = 3*Math.PI/2;
							else
								angle = Math.PI/2;
						}

						// The symbol's resting pose is taken to be 90 degrees off the direction it
						// points. For example, a parent level to the right gives angle 0 and a
						// rotation of -90; the two vertical orientations add a half turn.
						rotationAngle = (int)(angle*180/Math.PI - 90);
                        if (Direction == DrawingOrientation.BottomToTop)
                            rotationAngle += 180;
                        else if (Direction == DrawingOrientation.TopToBottom)
                            rotationAngle += 180;
                    } else if (GetTree.Nodes[i].Symbol.Shape.NeedsRotation() ) {
                        if ( Direction == DrawingOrientation.BottomToTop )
                            rotationAngle = 90;
                        else if (Direction == DrawingOrientation.TopToBottom)
                            rotationAngle = -90;
                        else if (Direction == DrawingOrientation.LeftToRight)
                            rotationAngle = 180;
					}
		
					GetTree.Nodes[i].Symbol.Pen = pen;
					// A bracket is drawn one symbol wide and as long as the padded tree extent:
					// the vertical span when its rotation is a multiple of 180, otherwise the
					// horizontal span.
					if (GetTree.Nodes[i].Symbol.Shape is LeftCurlyBracket) {
						if (rotationAngle % 180 == 0) {
							GetTree.Nodes[i].Symbol.Draw( g, Rectangle.Round( new RectangleF( (float)(p.X-symbolSize/2), (float)(p.Y-(mx.Y-mn.Y)/2), (float)symbolSize, (float)(mx.Y-mn.Y) ) ), rotationAngle );
						} else {
							GetTree.Nodes[i].Symbol.Draw( g, Rectangle.Round( new RectangleF( (float)(p.X-symbolSize/2), (float)(p.Y-(mx.X-mn.X)/2), (float)symbolSize, (float)(mx.X-mn.X) ) ), rotationAngle );
						}
					} else {
						GetTree.Nodes[i].Symbol.Draw( g, Rectangle.Round( new RectangleF( (float)(p.X-symbolSize/2), (float)(p.Y-symbolSize/2), (float)symbolSize, (float)symbolSize ) ), rotationAngle );
					}
					drawConstituents( g, GetTree.Nodes[i], p );
				}
			}
			g.TextRenderingHint = oldTextRenderingHint;
			g.SmoothingMode     = oldSmoothingMode;
		}	

		/// <summary>
		/// Report counterpart of the Graphics render, reading RptShowLinkage, RptDirection and
		/// RptCurrentOrientation. It does not change or restore the rendering hints.
		/// </summary>
		public void Render( IGraphics ig, RectangleF bounds ) {
			if (GetTree == null)
				return;

			if (GetTree.ParseError) {
				String strmsg = "Sorry, unable to draw structure";
				SizeF sz = ig.MeasureString(strmsg, hostControl.Font);
				ig.DrawString(strmsg, hostControl.Font, Brushes.Red, (hostControl.Width - sz.Width) / 2, (hostControl.Height - sz.Height) / 2, StringFormat.GenericDefault);
				return;
			}

			// Matches the report orientation name against the enum names; a string that matches
			// none leaves RptCurrentOrientation unchanged.
			foreach (DrawingOrientation drawingOrientation in Enum.GetValues(typeof(DrawingOrientation))) {
				if (RptCurrentOrientationString.Equals(drawingOrientation.ToString()))
					RptCurrentOrientation = drawingOrientation;
			}
			DoTreeLayout();

			double symbolSize = SymbolSize;
			PointF mn, mx;
			int i;

			mn = new PointF(float.MaxValue, float.MaxValue);
			mx = new PointF(float.MinValue, float.MinValue);

			if (UseSymbols)
				linkageFont = new Font(FontFamily.GenericSerif, Math.Min(SymbolSize * 0.4f, 12), FontStyle.Regular);
			else
				linkageFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);

			float penWidth = SymbolSize / 10;
			if (penWidth > 3) penWidth = 3;
			if (penWidth < 1) penWidth = 1;
			pen.Width = penWidth;

			//	draw edges before nodes		 

			for (i = 0; i < GetTree.Edges.Count; i++) {
				GlycanTree.GlycanNode n1 = GetTree.Edges[i].ParentNode;
				GlycanTree.GlycanNode n2 = GetTree.Edges[i].ChildNode;

				if (n1.Name.Equals("S") || n2.Name.Equals("S") || n2.Symbol.Shape is LeftCurlyBracket)
					continue;

				SizeF sz1 = new SizeF(0, 0), sz2 = new SizeF(0, 0);
				if (!UseSymbols) {
					sz1 = ig.MeasureString(n1.Name, linkageFont);
					sz2 = ig.MeasureString(n2.Name, linkageFont);
				}
				SizeF sz = ig.MeasureString(GetTree.Edges[i].ParentLinkage, linkageFont);

				PointF np1 = GetScaledPoint(n1.Bounds.X, n1.Bounds.Y);
				PointF np2 = GetScaledPoint(n2.Bounds.X, n2.Bounds.Y);

				if (np1.Y < mn.Y) mn.Y = np1.Y;
				if (np2.Y < mn.Y) mn.Y = np2.Y;
				if (np1.Y > mx.Y) mx.Y = np1.Y;
				if (np2.Y > mx.Y) mx.Y = np2.Y;

				if (np1.X < mn.X) mn.X = np1.X;
				if (np2.X < mn.X) mn.X = np2.X;
				if (np1.X > mx.X) mx.X = np1.X;
				if (np2.X > mx.X) mx.X = np2.X;

				// Every report point, for edges here and for nodes below, is moved up by the full
				// bounds height before drawing; the box in mn and mx is taken before this move.
				np2.Y = np2.Y - bounds.Height;
				np1.Y = np1.Y - bounds.Height;

				if (n1.Symbol.Shape is LeftCurlyBracket) {
					if (RptDirection == DrawingOrientation.BottomToTop || RptDirection == DrawingOrientation.TopToBottom) {
						ig.DrawLine(pen, new PointF(np2.X + sz1.Width / 2, np1.Y - (np1.Y - np2.Y) * 0.25f),
							new PointF(np2.X + sz2.Width / 2, np2.Y + sz2.Height / 2));
					}
					else {
						ig.DrawLine(pen, new PointF(np1.X - (np1.X - np2.X) * 0.25f, np2.Y + sz1.Height / 2),
							new PointF(np2.X + sz2.Width / 2, np2.Y + sz2.Height / 2));
					}
				}
				else {
					ig.DrawLine(pen, new PointF(np1.X + sz1.Width / 2, np1.Y + sz1.Height / 2),
						new PointF(np2.X + sz2.Width / 2, np2.Y + sz2.Height / 2));
				}

				if (RptShowLinkage && GetTree.Edges[i].ParentLinkage.CompareTo("0") > 0 &&
					!(n1.Symbol.Shape is Squiggle) && !(n2.Symbol.Shape is Squiggle)) {
					PointF p1 = new PointF(np1.X, np1.Y);
					PointF p2 = new PointF(np2.X, np2.Y);
					double angle = Math.PI / 2;
					angle = Math.Atan((p2.Y - p1.Y) / (p2.X - p1.X));
					Brush b = Brushes.Black;
					if (linkageFont.Size > 5) {
						if (Math.Abs((Math.PI / 2 - angle) % Math.PI) < 0.000001) {
							// vertical case
							p1.Y = (float)(np1.Y - (symbolSize + 4) * Math.Sign(-angle) - ((Math.Sign(-angle) < 0) ? sz.Height : 0));
							p1.X = (float)(np1.X + ((Math.Sign(-angle) < 0) ? sz.Width / 3 : -4.0 * sz.Width / 3));
							p2.Y = (float)(np2.Y + (symbolSize + 4) * Math.Sign(-angle) - ((Math.Sign(-angle) < 0) ? 0 : sz.Height));
							p2.X = (float)(np2.X + ((Math.Sign(-angle) < 0) ? sz.Width / 3 : -4.0 * sz.Width / 3));
						}
						else {
							// we set this label 20 degrees either side of the link
							double delta = 20 * Math.PI / 180;
							double sign = Math.Sign(np1.X - np2.X);
							p1.Y = np1.Y - (float)(sign * Math.Sin(angle - delta) * symbolSize) - sz.Height / 2;
							p1.X = np1.X - (float)(sign * Math.Cos(angle - delta) * symbolSize) - sz.Width / 2;
							p2.Y = np2.Y + (float)(sign * Math.Sin(angle + delta) * symbolSize) - sz.Height / 2;
							p2.X = np2.X + (float)(sign * Math.Cos(angle + delta) * symbolSize) - sz.Width / 2;
						}
						ig.DrawString(GetTree.Edges[i].ParentLinkage, linkageFont, b, p1.X, p1.Y, StringFormat.GenericDefault);
						ig.DrawString(GetTree.Edges[i].ChildLinkage, linkageFont, b, p2.X, p2.Y, StringFormat.GenericDefault);
					}
				}
			}

			mn.X -= SymbolSize;
			mn.Y -= SymbolSize;
			mx.X += SymbolSize;
			mx.Y += SymbolSize;

			for (i = 0; i < GetTree.Nodes.Count; i++) {
				if (GetTree.Nodes[i].Name.Equals("S"))
					continue;

				PointF p = GetScaledPoint(GetTree.Nodes[i].Bounds.X, GetTree.Nodes[i].Bounds.Y);
				p.Y = p.Y - bounds.Height;

				if (!UseSymbols) {
					SizeF sz = ig.MeasureString(GetTree.Nodes[i].Name, hostControl.Font);
					ig.FillRectangle(new SolidBrush(hostControl.BackColor), p.X, p.Y, sz.Width, sz.Height);
					ig.DrawString(GetTree.Nodes[i].Name, linkageFont, Brushes.Black, p.X, p.Y, StringFormat.GenericDefault);
				}
				else {
					int rotationAngle = 0;
					if (GetTree.Nodes[i].Symbol.Shape is Triangle && GetTree.Nodes[i].Parents.Count > 0) {
						PointF p1 = new PointF(GetTree.Nodes[i].Bounds.X, GetTree.Nodes[i].Bounds.Y);
						PointF p2 = new PointF(GetTree.Nodes[i].Parents[0].Bounds.X, GetTree.Nodes[i].Parents[0].Bounds.Y);
						double angle = 0;
						if (p2.X - p1.X != 0) {
							angle = Math.Atan((p2.Y - p1.Y) / (p2.X - p1.X));
							if (p2.X < p1.X) angle = angle = angle + Math.PI;
						}
						else {
							if (p2.Y < p1.Y)
								angle = 3 * Math.PI / 2;
							else
								angle = Math.PI / 2;
						}

						rotationAngle = (int)(angle * 180 / Math.PI - 90);
						if (RptDirection == DrawingOrientation.BottomToTop) {
							rotationAngle += 180;
						}
						else if (RptDirection == DrawingOrientation.TopToBottom) {
							rotationAngle += 180;
						}
					}
					else if (GetTree.Nodes[i].Symbol.Shape.NeedsRotation()) {
						if (RptDirection == DrawingOrientation.BottomToTop) {
							rotationAngle = 90;
						}
						else if (RptDirection == DrawingOrientation.TopToBottom) {
							rotationAngle = -90;
						}
						else if (RptDirection == DrawingOrientation.LeftToRight) {
							rotationAngle = 180;
						}
					}

					GetTree.Nodes[i].Symbol.Pen = pen;
					if (GetTree.Nodes[i].Symbol.Shape is LeftCurlyBracket) {
						if (rotationAngle % 180 == 0) {
							GetTree.Nodes[i].Symbol.Draw(ig, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - (mx.Y - mn.Y) / 2), (float)symbolSize, (float)(mx.Y - mn.Y))), rotationAngle);
						}
						else {
							GetTree.Nodes[i].Symbol.Draw(ig, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - (mx.X - mn.X) / 2), (float)symbolSize, (float)(mx.X - mn.X))), rotationAngle);
						}
					}
					else {
						GetTree.Nodes[i].Symbol.Draw(ig, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - symbolSize / 2), (float)symbolSize, (float)symbolSize)), rotationAngle);
					}
					drawConstituents(ig, GetTree.Nodes[i], p);
				}
			}
		}

		/// <summary>
		/// Splits on whitespace, sorts, reverses and joins with single spaces, giving descending
		/// order; for example "b a c" becomes "c b a". An empty string comes back empty.
		/// </summary>
		string reorderConstituents(string s) {
			string[] l = s.Split();
			Array.Sort(l);
			Array.Reverse(l);
			string result = "";
			for (int i = 0; i<l.Length; i++) {
				if (i > 0) result += " ";
				result += l[i];
			}

			return result;
		}

		/// <summary>
		/// Draws a node's top and bottom constituent labels around its symbol. For BottomToTop and
		/// LeftToRight the two labels swap and are each reordered; the vertical orientations rotate
		/// the text by -90 degrees.
		/// </summary>
		void drawConstituents(IGraphics ig, GlycanTree.GlycanNode node, PointF loc) {
			int rotateDegrees = 0;
			string s1 = node.TopLabel;
			string s2 = node.BottomLabel;
			switch (RptDirection) {
				case DrawingOrientation.BottomToTop:
					rotateDegrees = -90;
					{
						string s3 = s2;
						s2 = reorderConstituents(s1);
						s1 = reorderConstituents(s3);
					}
					break;
				case DrawingOrientation.LeftToRight:
					rotateDegrees = 0;
					{
						string s3 = s2;
						s2 = reorderConstituents(s1);
						s1 = reorderConstituents(s3);
					}
					break;
				case DrawingOrientation.TopToBottom:
					rotateDegrees = -90;

					break;
				default:
					rotateDegrees = 0;
					break;
			}

			// The whole label frame is nudged one unit left in the report path only.
			loc.X = loc.X - 1;
			// Saving state before the translate and rotate lets RestoreState below undo them, so
			// later nodes draw in untransformed coordinates.
			ig.SaveState();
			System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
			m.Translate(loc.X, loc.Y);
			m.Rotate(rotateDegrees);
			ig.MultiplyTransform(m, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			// Right-angle-only nodes put the first label to the left of the symbol and the second
			// to the right, centered vertically; other nodes put them above and below, centered
			// horizontally.
			if (node.RightAngleOnly) {
				string s = node.RemoveLinkage(s1, RptShowLinkage);
				SizeF sz = ig.MeasureString(s, linkageFont);
				ig.DrawString(s, linkageFont, Brushes.Black, (float)(-SymbolSize / 2 - sz.Width - 1), (float)(-sz.Height / 2), StringFormat.GenericDefault);
				s = node.RemoveLinkage(s2, RptShowLinkage);
				sz = ig.MeasureString(s, linkageFont);
				ig.DrawString(s, linkageFont, Brushes.Black, (float)(SymbolSize / 2 + 1), (float)(-sz.Height / 2), StringFormat.GenericDefault);
			}
			else {
				string s = node.RemoveLinkage(s1, RptShowLinkage);
				SizeF sz = ig.MeasureString(s, linkageFont);
				ig.DrawString(s, linkageFont, Brushes.Black, (float)(-sz.Width / 2), (float)(-SymbolSize / 2 - sz.Height), StringFormat.GenericDefault);
				s = node.RemoveLinkage(s2, RptShowLinkage);
				sz = ig.MeasureString(s, linkageFont);
				ig.DrawString(s, linkageFont, Brushes.Black, (float)(-sz.Width / 2), (float)(SymbolSize / 2 + 1), StringFormat.GenericDefault);
			}
			m.Translate(0, 0);
			ig.RestoreState();
		}

		/// <summary>
		/// On-screen counterpart of the report method. It uses Direction and the static
		/// showLinkage, and brackets the transform with Save and Restore.
		/// </summary>
		void drawConstituents(Graphics g, GlycanTree.GlycanNode node, PointF loc) {
            int rotateDegrees = 0;
            string s1 = node.TopLabel;
			string s2 = node.BottomLabel;
			switch (Direction) {
                case DrawingOrientation.BottomToTop:
					rotateDegrees = -90;
					{
						string s3 = s2;
						s2 = reorderConstituents(s1);
						s1 = reorderConstituents(s3);
					}
					break;
                case DrawingOrientation.LeftToRight:
					rotateDegrees = 0;
					{
						string s3 = s2;
						s2 = reorderConstituents(s1);
						s1 = reorderConstituents(s3);
					}
					break;
                case DrawingOrientation.TopToBottom:
					rotateDegrees = -90;
					
					break;
				default:
                    rotateDegrees = 0;
					break;
			}

			System.Drawing.Drawing2D.GraphicsState gs = g.Save();
			g.TranslateTransform(loc.X, loc.Y);
			g.RotateTransform(rotateDegrees);
			if (node.RightAngleOnly) {
				string s = node.RemoveLinkage(s1, showLinkage);
				SizeF sz = g.MeasureString(s, linkageFont);
				g.DrawString(s, linkageFont, Brushes.Black, (float)(-SymbolSize/2-sz.Width-1), (float)(-sz.Height/2) );
				s = node.RemoveLinkage(s2, showLinkage);
				sz = g.MeasureString(s, linkageFont);
				g.DrawString(s, linkageFont, Brushes.Black, (float)(SymbolSize/2+1), (float)(-sz.Height/2) );
			} else {
				string s = node.RemoveLinkage(s1, showLinkage);
				SizeF sz = g.MeasureString(s, linkageFont);
				g.DrawString(s, linkageFont, Brushes.Black, (float)(-sz.Width/2), (float)(-SymbolSize/2-sz.Height) );
				s = node.RemoveLinkage(s2, showLinkage);
				sz = g.MeasureString(s, linkageFont);
				g.DrawString(s, linkageFont, Brushes.Black, (float)(-sz.Width/2), (float)(SymbolSize/2+1) );
			}
			g.Restore( gs );
		}

		/// <summary>
		/// xSpacing and ySpacing are pixels per layout grid unit, set by FitTreeToDisplay.
		/// xSeparation and ySeparation are the grid gaps LayoutSubTree leaves between neighbors and
		/// between rows.
		/// </summary>
		float xSpacing = 5f;
		float ySpacing = 5f;
		int xSeparation = 2, ySeparation = 1;
		/// <summary>
		/// Running extremes written by LayoutSubTree: the smallest and largest x positions and the
		/// deepest row; DoTreeLayout resets them before each pass.
		/// </summary>
		int minPosition = int.MaxValue, maxPosition = -int.MaxValue, maxLength = -int.MaxValue;
		System.Drawing.Point treeExtentMin = new Point(int.MaxValue, int.MaxValue);
		System.Drawing.Point treeExtentMax = new Point(-int.MaxValue, -int.MaxValue);
        /// <summary>
        /// Report-side settings, static like the on-screen ones, so every instance shares them.
        /// </summary>
        static bool rptShowLinkage = false;
        static string rptCurrentOrientationString = m_Orientations[0].ToString();
        static DrawingOrientation rptCurrentOrientation = m_Orientations[0];

		/// <summary>
		/// Does nothing until both a host control and a parsed tree exist. Each call lays out from
		/// scratch, so it has to run before every scaling or drawing step.
		/// </summary>
		void DoTreeLayout() {

			if (hostControl != null && GetTree != null) {
				int newPosition = 0;

				minPosition = int.MaxValue; maxPosition = -int.MaxValue; maxLength = -int.MaxValue;
				recursionCount = 0;
				// The main tree starts at row 2, which is ySeparation+1, and column 20, with a
				// fresh 2000-row contour array; the recursion counter is reset for each pass.
				LayoutSubTree( GetTree.HeadNode, ySeparation+1, new int[2000], ref newPosition, 20 );
				recursionCount = 0;
				// The ambiguous subtree goes 8 rows below the deepest main-tree row, centered on
				// the main tree's middle column, with its own contour. A null ambiguous node only
				// returns its start column.
				LayoutSubTree( GetTree.AmbiguousNode, maxLength+8, new int[2000], ref newPosition, (maxPosition+minPosition)/2 );

				// CheckTree compares raw layout rows, where children always sit lower; after the
				// orientation transform that order no longer holds.
				CheckTree();	// this needs to be done before we convert to screen coords!!
				
				treeExtentMin = new Point(int.MaxValue, int.MaxValue);
				treeExtentMax = new Point(-int.MaxValue, -int.MaxValue);
				recursionCount = 0;
				AdjustAndMeasureTree(GetTree.HeadNode, ref treeExtentMin, ref treeExtentMax);

				FitTreeToDisplay();
			}

		}

		/// <summary>
		/// Marks the tree as a parse error when any child sits above its parent, when a node name
		/// has a '-' past index 3 (this stops the scan at once), or when more nodes lack parents
		/// than allowed: one, or two if there is an ambiguous node.
		/// </summary>
		void CheckTree() {
			int c = 0;
			int p = 0;

			for (int i = 0; i < GetTree.Edges.Count; i++) { // each child at a greater y position than it's parent.
				if (GetTree.Edges[i].ChildNode.Bounds.Y < GetTree.Edges[i].ParentNode.Bounds.Y)
					GetTree.ParseError = true;
			}

			for (int i = 0; i < GetTree.Nodes.Count; i++) { // node arity sanity check
				if (GetTree.Nodes[i].Parents.Count < 1)
					c++;
				if (GetTree.Nodes[i].ParentEdge == null)
					p++;
				if (GetTree.Nodes[i].Name.IndexOf("-")>3) {
					GetTree.ParseError = true;
					return;
				}
			}

			int n = GetTree.AmbiguousNode == null ? 1 : 2;
			if (c> n) { //Only one node will not have a parent unless there is an S node.
				Console.WriteLine("PARSE ERROR: " + structureName);
				GetTree.ParseError = true;
			}
		}

		/// <summary>
		/// Orders nodes by descending SortKey, with null treated as empty; for example keys "3" and
		/// "6" put "6" first.
		/// </summary>
		int SortByLinkage(GlycanTree.GlycanNode n1, GlycanTree.GlycanNode n2) {
			string key1 = n1.SortKey == null ? "" : n1.SortKey;
			string key2 = n2.SortKey == null ? "" : n2.SortKey;
			return key2.CompareTo(key1);
		}
		
		int recursionCount ;
		/// <summary>
		/// Places a subtree on the grid. last[row] holds the rightmost column used on each row, and
		/// each node is pushed right until it clears that contour. On return, newPosition holds the
		/// node's column. The counter stops the recursion once calls exceed the node count.
		/// </summary>
		void LayoutSubTree(GlycanTree.GlycanNode node, int yPosition, int[] last, ref int newPosition, int position) {
			int loc1 = 0;
			int right = 0, left = 0;
			if (recursionCount++>GetTree.Nodes.Count) {
				return;
			}

			// Children are ordered by descending linkage sort key before placement, so the
			// left-to-right order of branches follows their linkage.
			if (node != null && node.Children.Count > 1 ) { // sort children, stage 1. Gross sort based on linkage type.
				node.Children.Sort( new Comparison<GlycanTree.GlycanNode>(SortByLinkage) );
				node.Children.Sort( new Comparison<GlycanTree.GlycanNode>(SortByLinkage) );
			}
			// A null node places nothing and hands the given start column back through
			// newPosition.
			if (node == null) {
				newPosition = position;
				return;
			}
			if (!node.RightAngleOnly) {
				int yMax = node.Bounds.Height;
				// Scans from one row above the node to its last row. For example, a contour of 10
				// with xSeparation 2 and node width 4 moves the node to at least column 14.
				for (int i = yPosition-ySeparation; i < yPosition + yMax; i++)
					position = Math.Max( position, last[i] + xSeparation + node.Bounds.Width / 2);
				
				int childCount = node.Children.Count;
				if (childCount > 0) {
					bool moveover = false;
					if (childCount > 0) {
						for (int j = 0; j < childCount; j++) { // Get total width of child nodes for cantering
							// A right-angle child with sort key above "3" or equal to "0" will
							// hang to the parent's left, so the parent is shifted right when that
							// side has no room.
							if (node.Children[j].RightAngleOnly) {
								if (node.Children[j].SortKey.CompareTo("3")>0 || 
									node.Children[j].SortKey.CompareTo("0")==0 ) {
									int testpos = position - node.Children[j].Bounds.Width;
                                    if (testpos<0)
                                        testpos = 0;
									int maxPos = testpos;
									for (int i = yPosition-ySeparation; i < yPosition + yMax; i++)
										maxPos = Math.Max( testpos, last[i] + xSeparation + node.Bounds.Width / 2);
                                
									if (testpos <= maxPos) {
										position = position + (maxPos - testpos);
									}
								}


							} else 
							if (node.Children[j].Id != "-1")
								right += node.Children[j].Bounds.Width + xSeparation;
						}
						// right ends as the summed width plus gaps of the placed children minus
						// the first one. For example, three children of width 4 with gap 2 give
						// 18-6=12, so the first child starts 6 left of the parent.
						right -= node.Children[0].Bounds.Width + xSeparation; // knock off width at end
						if (right < 0) right = 0;
					} else
						right = 0;
					
					loc1 = position - right/2;

					// When the first child is a curly bracket, no children are placed here.
					if (!(node.Children[0].Symbol.Shape is LeftCurlyBracket)) {
						int childLoc = left = right = position;
						int counter = 0;
						bool first = true;

						int leftmid = 0;
						int rightmid = 0; 
						List<GlycanTree.GlycanNode> midPoints = new List<GlycanTree.GlycanNode>();
						// Places the normal children left to right on the next row, advancing the
						// start by each width plus gap, and remembers the first and last one laid
						// out.
						for (int i = 0; i < node.Children.Count; i++) { // Node is positioned between first and last child
							if (!node.Children[i].RightAngleOnly) {
								midPoints.Add(node.Children[i]);
								LayoutSubTree( node.Children[i], yPosition+node.Bounds.Height+ySeparation, last, ref childLoc, loc1);

								if (first) {
									left = right = childLoc;
									rightmid = leftmid = counter;
									first = false;
								} else {
									right = childLoc;
									rightmid = counter;
								}
								counter++;
								loc1 += xSeparation + node.Children[i].Bounds.Width;
							}
						}
						if (counter > 0) {
							// The parent is centered over the middle placed child, or between the
							// two middle ones when there is an even number. For example, four
							// children span indexes 0 to 3, midFloat is 1.5, and the parent goes
							// between children 1 and 2.
							float midFloat = (rightmid + leftmid)/2.0f;
							leftmid = (int)Math.Floor( midFloat );
							rightmid = (int)Math.Ceiling( midFloat );
							position = (midPoints[leftmid].Bounds.X + midPoints[rightmid].Bounds.X)/2; // position of parent is centered over now.
						} else {
							position = (left+right)/2;
						}

						// Right-angle children share the parent's row. The first one that
						// qualifies for the left side goes there, and all the rest go to the right
						// of the parent.
						for (int i = 0; i < node.Children.Count; i++) { // Go back through the child nodes and position the rightangle ones.
							if (node.Children[i].RightAngleOnly) {
								childLoc = position;
								if (node.Children[i].SortKey.CompareTo("3")>0 || 
									node.Children[i].SortKey.CompareTo("0")==0) {
									if (!moveover) {
										loc1 = position - node.Children[i].Bounds.Width - xSeparation;
										moveover = true;
									} else
										loc1 = position + node.Children[i].Bounds.Width + xSeparation;
								} else {
									loc1 = position + node.Children[i].Bounds.Width + xSeparation;
								}
                                
								LayoutSubTree( node.Children[i], yPosition, last, ref childLoc, loc1);
							}
						}
					}
				}
			}
			// Records the node's right edge into the contour for its rows and the row above, only
			// ever raising values, so later siblings and subtrees are pushed clear of it.
			int x = position + node.Bounds.Width/2;
			int y = Math.Max(yPosition-ySeparation,0);
			for (int i = y; i < yPosition + node.Bounds.Height; i++) {
				if (x > last[i]) last[i] = x;
			}
			node.Bounds.Y = yPosition;
			node.Bounds.X = position;
			if (position < minPosition) minPosition = position;
			if (position > maxPosition) maxPosition = position;
			if (yPosition > maxLength) maxLength = yPosition;
			newPosition = position;
		}

		/// <summary>
		/// Walks the tree in post-order and rewrites each node's grid coordinates for the active
		/// orientation, the report one while rptOptions is set, then gathers the min and max
		/// corners. It must follow a fresh layout, because it overwrites bounds in place.
		/// </summary>
		void AdjustAndMeasureTree(GlycanTree.GlycanNode node, ref System.Drawing.Point min, ref System.Drawing.Point max) {
			if (node == null)
				return;

			if (recursionCount++ > GetTree.Nodes.Count) {
				return;
			}

			    for (int i = 0; i < node.Children.Count; i++)
                {
                    AdjustAndMeasureTree(node.Children[i], ref min, ref max);
                }

                var drawingOrientation = rptOptions ? RptCurrentOrientation : m_CurrentOrientation;

			    // GetScaledPoint later inverts Y on screen. With that, RightToLeft maps (x,y) to
			    // (-y,-x), so a node at column 20, row 2 becomes (-2,-20) and deeper rows land
			    // further left; the other cases flip or swap axes the same way.
			    switch (drawingOrientation) {
					case DrawingOrientation.TopToBottom:
						node.Bounds.Y = (int)(drawingBounds.Height-node.Bounds.Y);
						break;
					case DrawingOrientation.BottomToTop:
						node.Bounds.X = -node.Bounds.X;
						break;
					case DrawingOrientation.LeftToRight:
						int tempX = node.Bounds.X;
						node.Bounds.X = node.Bounds.Y;
						node.Bounds.Y = tempX;
						break;
					default:
						int temp = node.Bounds.X;
						node.Bounds.X = -node.Bounds.Y;
						node.Bounds.Y = -temp;
						break;
				}

			    if (node.Bounds.X<min.X)
                    min.X = node.Bounds.X;
                
			    if (node.Bounds.X>max.X)
                    max.X = node.Bounds.X;
                
			    if (node.Bounds.Y<min.Y)
                    min.Y = node.Bounds.Y;
                
			    if (node.Bounds.Y>max.Y)
                    max.Y = node.Bounds.Y;
                

		}

		/// <summary>
		/// Fits the measured extent into the bounds less two symbols and two insets, clamps each
		/// axis to 0.5 to 10 pixels per unit and uses the smaller value for both. Symbol size
		/// becomes four times that value. For example, 400 wide, SymbolSize 20 and a span of 34
		/// give 10, so symbols of 40.
		/// </summary>
		void FitTreeToDisplay() {
            xSpacing = (drawingBounds.Width - (2 * SymbolSize) - 2 * xInset) / (float)(treeExtentMax.X - treeExtentMin.X);
            xSpacing = Math.Max(xSpacing, 0.5f);
            xSpacing = Math.Min(xSpacing, 10);
            ySpacing = (drawingBounds.Height - (2 * SymbolSize) - 2 * yInset) / (float)(treeExtentMax.Y - treeExtentMin.Y);
            ySpacing = Math.Max(ySpacing, 0.5f);
            ySpacing = Math.Min(ySpacing, 10f);

			float min = Math.Min(xSpacing, ySpacing);
			xSpacing = min;
			ySpacing = min;
			const float scaleFactor = 4;
			float  scaledXSpacing = xSpacing * scaleFactor;
			float  scaledYSpacing = ySpacing * scaleFactor;
			// SymbolSize both feeds this calculation and is replaced by it, so each layout starts
			// from the size the previous one chose.
			SymbolSize = Math.Min(scaledXSpacing, scaledYSpacing);
			if (SymbolSize < 1) 
				SymbolSize = 1;
		}

		/// <summary>
		/// Symbol mode centers the tree extent in the bounds and inverts Y. For example, an X span
		/// of 0 to 10 at spacing 10 in a 200-wide area puts X=0 at pixel 50. Text mode instead
		/// centers the head node.
		/// </summary>
		public PointF GetScaledPoint( int x, int y ) {
			if (UseSymbols) {
				return new PointF( (float)(x-treeExtentMin.X)*xSpacing 
					+ (drawingBounds.Width-xSpacing*(treeExtentMax.X-treeExtentMin.X))/2, 
					(float)(treeExtentMax.Y-y)*ySpacing
					+ (drawingBounds.Height-ySpacing*(treeExtentMax.Y-treeExtentMin.Y))/2 );
			} else {
                return new PointF( 
                    (x-GetTree.HeadNode.Bounds.X)*xSpacing + drawingBounds.Width/2, 
                    drawingBounds.Height/2 - (y-GetTree.HeadNode.Bounds.Y)*ySpacing );
			}
		}

		/// <summary>
		/// A parser exception leaves the previous tree, if any, in place.
		/// </summary>
		void ParseStructureSpec() {
			try {
				GetTree = new GlycanStructureParser().ParseStructureSpec( StructureSpec );
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Loads every file in the directory holding filename as a spec, repaints each, counts
		/// trees flagged with a parse error and prints the percentage parsed, the total and the
		/// failures. It needs a host control that has already been painted.
		/// </summary>
		void UnitTest(string filename) {
			var fi = new FileInfo(filename);
			var files = fi.Directory.GetFiles();
			int total = 0, bad = 0;
			for (int i = 0; i<files.Length; i++) {
				var sr = new StreamReader(files[i].DirectoryName+"\\"+files[i].Name);
				StructureSpec = sr.ReadToEnd();
				sr.Close();
				hostControl.Invalidate();
				hostControl.Refresh();
				total++;
				if (GetTree.ParseError)
					bad++;
				structureName = files[i].Name;
			}
			Console.WriteLine((((total-bad)*100)/total).ToString() + " "+ total.ToString() + " "+ bad.ToString());
		}

		/// <summary>
		/// Errors opening or reading the file are swallowed; the name is recorded only after the
		/// spec has been read.
		/// </summary>
		public void ReadStructureSpecFromFile( string filename ) {
			try {
				var sr = new StreamReader(filename);
				ReadStructureSpecFromStream(sr);
				structureName = filename;
				sr.Close();
			} catch (Exception ) {
			}

		}

		/// <summary>
		/// Routes through the StructureSpec setter, so the text is parsed, laid out and repainted;
		/// read errors are swallowed.
		/// </summary>
		public void ReadStructureSpecFromStream(TextReader sr) {
			try {
				StructureSpec = sr.ReadToEnd();
			} catch (Exception ) {
			}

		}

        public static bool RptShowLinkage {
            get {
                return rptShowLinkage;
            }
            set {
                rptShowLinkage = value;
            }
        }

        public static string RptCurrentOrientationString {
            get {
                return rptCurrentOrientationString;
            }
            set {
                rptCurrentOrientationString = value;
            }
        }

        [Description("Sets the current orientation of the cartoon in the report")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public DrawingOrientation RptDirection {
            get {
                return rptCurrentOrientation;
            }
            set {
                rptCurrentOrientation = value;
                ParseStructureSpec();
                DoTreeLayout();
            }
        }

        public static DrawingOrientation RptCurrentOrientation {
            get {
                return rptCurrentOrientation;
            }
            set {
                rptCurrentOrientation = value;
            }
        }

        [Description("Glycan Tree Structure")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		public GlycanTree GetTree {
			get {
				return tree;
			}
			set {
				tree = value;
			}
		}

        /// <summary>
        /// True only while PaintStructure(IGraphics, ...) runs its render, telling
        /// AdjustAndMeasureTree to use the report orientation.
        /// </summary>
        static bool rptOptions = false;
        /// <summary>
        /// Reads the menu and linkage permissions once per application domain, before any instance
        /// is built.
        /// </summary>
        static GlycanStructure() {
            s_AllowShowMenu = BaseUtilities.GetAppConfigSetting<bool>(AppSettingsAllowShowMenu, DefaultAllowShowMenu);
            s_AllowShowLinkages = BaseUtilities.GetAppConfigSetting<bool>(AppSettingsAllowShowLinkages, DefaultAllowShowLinkages);
        }
	}
}
