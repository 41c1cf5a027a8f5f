using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;



namespace EvteRio.Windows.iGridLib {
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {
		/// <summary>
		/// Loaded once from embedded resources and shared by every grid instance.
		/// </summary>
		private static Cursor fCursorColResize = new Cursor(GetResourceStream("Runtime.ResizeCol.cur"));
		internal static Cursor fCursorRowResize = new Cursor(GetResourceStream("Runtime.ResizeRow.cur"));

		private static readonly System.Drawing.Imaging.ImageAttributes fColMoveImageAttributes = GetImageAttributes(0.6f);
		private static readonly System.Drawing.Imaging.ImageAttributes fAutoScrollBitmapImageAttributes = GetImageAttributes(0.2f);

		private static readonly Color cDefaultBorderColor = SystemColors.ControlDark;
		private static readonly Color cDefaultCellCtrlForeColor = iGControlPaintStyle.cDefaultControlsForeColor;
		private static readonly Color cDefaultCellCtrlBackColor = iGControlPaintStyle.cDefaultControlsBackColor;
		internal static readonly Color cDefaultForeColor = SystemColors.WindowText;
		internal static readonly Color cDefaultBackColor = SystemColors.Window;
		private static readonly Size cDefaultSize = new Size(200, 200);
		private static readonly Color cDefaultForeColorDisabled = SystemColors.GrayText;
		private static readonly Color cDefaultBackColorEvenRows = Color.Empty;
		private static readonly Color cDefaultBackColorOddRows = Color.Empty;
		private static readonly Color cDefaultFocusRectColor1 = SystemColors.ControlText;
		private static readonly Color cDefaultFocusRectColor2 = SystemColors.Window;
		internal static readonly Color cDefaultSelCellsBackColor = SystemColors.Highlight;
		internal static readonly Color cDefaultSelCellsForeColor = SystemColors.HighlightText;
		private static readonly Color cDefaultSelCellsBackColorNoFocus = SystemColors.Control;
		private static readonly Color cDefaultSelCellsForeColorNoFocus = SystemColors.WindowText;
		private static readonly Color cDefaultSelRowsBackColor = Color.Empty;
		private static readonly Color cDefaultSelRowsForeColor = Color.Empty;
		private static readonly Color cDefaultSelRowsBackColorNoFocus = Color.Empty;
		private static readonly Color cDefaultSelRowsForeColorNoFocus = Color.Empty;
		private static readonly Color cDefaultCurCellBackColor = Color.Empty;
		private static readonly Color cDefaultCurCellForeColor = Color.Empty;
		private static readonly Color cDefaultCurCellBackColorNoFocus = Color.Empty;
		private static readonly Color cDefaultCurCellForeColorNoFocus = Color.Empty;
		/// <summary>
		/// A single static instance shared by all grids; changing its members affects every grid
		/// that uses this reference.
		/// </summary>
		private static readonly iGCellStyle cDefaultGroupRowStyle = new iGCellStyle(false) { BackColor = SystemColors.Control };
		#region • ICustomTypeDescriptor interface implementation

		/// <summary>
		/// Pairs with the EndUpdate in EndInit, so property assignments made between the two calls
		/// are applied as one batch.
		/// </summary>
		void ISupportInitialize.BeginInit() {
			BeginUpdate();
		}

		void ISupportInitialize.EndInit() {
			// Updating is resumed before the preferred height is measured, so the measurement sees
			// the settings assigned during initialization.
			EndUpdate();
			// The measured height is applied only while the default row height is still in
			// automatic mode; an explicitly set height is left as it is.
			if (fDefaultRowHeightAutoSet) {
				int preferredRowHeight = GetPreferredRowHeight(true, false);
				// Normal rows, their cell height and automatic group rows all get the same value,
				// so they line up after initialization.
				DefaultRow.Height = preferredRowHeight;
				DefaultRow.NormalCellHeight = preferredRowHeight;
				DefaultAutoGroupRow.Height = preferredRowHeight;
			}
		}

		/// <exclude />
		/// <summary>
		/// Called by the framework to get the properties for this object.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			// Passing true makes TypeDescriptor skip this object's own ICustomTypeDescriptor,
			// which keeps these calls from recursing back into this implementation.
			PropertyDescriptorCollection iGPropertyCollection = TypeDescriptor.GetProperties(this, attributes, true);
			// The result keeps the same count and order as the base collection; only the listed
			// entries are replaced.
			PropertyDescriptor[] propArray = new PropertyDescriptor[iGPropertyCollection.Count];
			for (int i = 0; i < iGPropertyCollection.Count; i++) {
				string name = iGPropertyCollection[i].Name;
				// The names below get a complex descriptor that keeps the original attributes; any
				// other property is passed through unchanged. A new property that needs the same
				// treatment has to be added to this list.
				switch (name) {
					case "Cols":
					case "Rows":
					case "DefaultAutoGroupRow":
					case "Footer":
					case "Header":
					case "FrozenArea":
					case "HScrollBar":
					case "RowTextCol":
					case "VScrollBar":
					case "GridLines":
					case "RowHeader":
					case "TreeLines":
					case "UIStrings":
					case "GroupBox":
					case "GroupTitleOptions":
					case "ScrollBarSettings":
					case "SearchAsType":
						propArray[i] = new iGComplexPropertyDescriptor(this, name, iGPropertyCollection[i].Attributes.Cast<Attribute>().ToArray());
						break;
					default:
						propArray[i] = iGPropertyCollection[i];
						break;
				}
			}
			return new PropertyDescriptorCollection(propArray);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the attributes for this object.
		/// </summary>
		AttributeCollection ICustomTypeDescriptor.GetAttributes() {
			return TypeDescriptor.GetAttributes(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the class name for this object.
		/// </summary>
		string ICustomTypeDescriptor.GetClassName() {
			return TypeDescriptor.GetClassName(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the component name for this object.
		/// </summary>
		string ICustomTypeDescriptor.GetComponentName() {
			return TypeDescriptor.GetComponentName(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the type converter for this object.
		/// </summary>
		TypeConverter ICustomTypeDescriptor.GetConverter() {
			return TypeDescriptor.GetConverter(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the default event for this object.
		/// </summary>
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() {
			return TypeDescriptor.GetDefaultEvent(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the default property for this object.
		/// </summary>
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() {
			return TypeDescriptor.GetDefaultProperty(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the editor for this object.
		/// </summary>
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) {
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the events for this object.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) {
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the events for this object.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() {
			return TypeDescriptor.GetEvents(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the properties for this object.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
			// Unlike the overload that takes attributes, this one returns the plain descriptors
			// without complex wrapping.
			return TypeDescriptor.GetProperties(this, true);
		}
		/// <exclude />
		/// <summary>
		/// Called by the framework to get the property owner for this object.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) {
			// Every descriptor, including the wrapped ones, resolves against the grid itself.
			return this;
		}
		#endregion

		#region Span Inner struct

#if IGRID_REPEAT // iGrid.ScrollBarEventsAndSpanProperties.cs holds the same struct (the copy built)
		private struct Span__SectionRowInfo {
			public bool Visible;
			public int Height;
		}
#endif

		#endregion

		/// <summary>
		/// Occurs when the mouse pointer enters a control (such as combo button) in a column header, and iGrid is determining whether a tool tip should be displayed for it.
		/// </summary>
		[Category("ToolTips")]
		[Description("Occurs when the mouse pointer enters a control (such as combo button) in a column header, and iGrid is determining whether a tool tip should be displayed for it.")]
		public event iGRequestElemControlToolTipTextEventHandler RequestColHdrElemControlToolTipText;

		/// <summary>
		/// Occurs after the user has pressed the left or right mouse button over a cell and moved the mouse pointer more than 4 pixels in any direction. Use this event to start drag-and-drop operations.
		/// </summary>
		[Category("Drag Drop")]
		[Description("Occurs after the user has pressed the left or right mouse button over a cell and moved the mouse pointer more than 4 pixels in any direction. Use this event to start drag-and-drop operations.")]
		public event iGStartDragCellEventHandler StartDragCell;

		#region • Column and row set events

		/// <summary>
		/// Occurs when a new column or multiple columns are going to be added to the grid.
		/// </summary>
		[Category("Columns")]
		[Description("Occurs when a new column or multiple columns are going to be added to the grid.")]
		public event iGColSetChangeEventHandler ColsAdding;

		/// <summary>
		/// Occurs when a new column or multiple columns have been added to the grid.
		/// </summary>
		[Category("Columns")]
		[Description("Occurs when a new column or multiple columns have been added to the grid.")]
		public event iGColSetChangeEventHandler ColsAdded;

		/// <summary>
		/// Occurs when a column or multiple columns are going to be deleted.
		/// </summary>
		[Category("Columns")]
		[Description("Occurs when a column or multiple columns are going to be deleted.")]
		public event iGColSetChangeEventHandler ColsRemoving;

		/// <summary>
		/// Occurs when a column or multiple columns have been deleted.
		/// </summary>
		[Category("Columns")]
		[Description("Occurs when a column or multiple columns have been deleted.")]
		public event iGColSetChangeEventHandler ColsRemoved;

		/// <summary>
		/// Occurs when a new row or multiple rows are going to be added to the grid.
		/// </summary>
		[Category("Rows")]
		[Description("Occurs when a new row or multiple rows are going to be added to the grid.")]
		public event iGRowSetChangeEventHandler RowsAdding;

		/// <summary>
		/// Occurs when a new row or multiple rows have been added to the grid.
		/// </summary>
		[Category("Rows")]
		[Description("Occurs when a new row or multiple rows have been added to the grid.")]
		public event iGRowSetChangeEventHandler RowsAdded;

		/// <summary>
		/// Occurs when a row or multiple rows are going to be deleted.
		/// </summary>
		[Category("Rows")]
		[Description("Occurs when a row or multiple rows are going to be deleted.")]
		public event iGRowSetChangeEventHandler RowsRemoving;

		/// <summary>
		/// Occurs when a row or multiple rows have been deleted.
		/// </summary>
		[Category("Rows")]
		[Description("Occurs when a row or multiple rows have been deleted.")]
		public event iGRowSetChangeEventHandler RowsRemoved;

		/// <summary>
		/// Occurs when a row is hidden or shown through its Visible property.
		/// </summary>
		[Category("Rows")]
		[Description("Occurs when a row is hidden or shown through its Visible property.")]
		public event iGRowVisibleChangedEventHandler RowVisibleChanged;

		#endregion

		#region Inner structs

		private struct SortInfoParams {
			/// <summary>
			/// ascbmp,descbmp size + 4(2 for cell text, 2 for bitmap text spacing)
			/// </summary>
			public Size WholeSize;
			/// <summary>
			/// Size of the sort bitmap
			/// </summary>
			public Size IconSize;
			/// <summary>
			/// not include sort bitmap
			/// </summary>
			public Size TextSize;
			/// <summary>
			/// Not copy of the string!
			/// </summary>
			public String Text;
		}

		private class RowToResizeInfo {
			/// <summary>
			/// Display index.
			/// </summary>
			public int Index;
			public int Y;
			public int Height;
			public int MinHeight;
			public int MaxHeight;
		}
		internal class GridLineParams {
			public bool Visible;
			public int Width;
			public Pen Pen;
			public int PenOffset;
			public int PenExtra;
		}

		private struct iGCellContents {
			public bool DrawText;
			public string Text;
			public bool DrawImage;
			public int ImageIndex;
			public ImageList ImageList;
			public CheckState CheckState;
		}

#if IGRID_REPEAT // iGrid.MergedCellsAndScrollBars.cs holds the same enum (the copy built)
		private enum iGCellKindAsMerged {
			Normal,
			MergedRoot,
			MergedNonRoot,
		}
#endif

		private delegate void iGDrawTransparentDelegate(Graphics g, int x, int y);

		private struct iGGroupSummaryDesc {
			public int ColIndex;
			public iGSummaryType SummaryType;
			public bool IsGroupCell;
			public string Key;
			public string DisplayFormat;
		}

		private enum iGSizeableElemControl {
			CellButton,
			CheckBox,
			TreeButton,
		}

		#endregion

		/// <summary>
		/// Auto layout lets the runtime reorder fields, so this struct must not be handed to native
		/// code that expects a fixed layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct GroupInfoHolder {
			public iGGroupInfo groupInfo;
		}

		/// <summary>
		/// Auto layout lets the runtime reorder fields, so this struct must not be handed to native
		/// code that expects a fixed layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct ClipState {
			public bool myNonFrozenColsClipSet;
			public Region myOldRowClip;
			public iGrid grid;

			public Graphics g;

			public IntPtr myOldRowClipHrgn;
			public bool myWasNativeRowClip;

			public Region myOldClip;
			public IntPtr myOldClipHrgn;
			public bool myWasNativeClip;
		}

		/// <summary>
		/// Field order and sizes mirror the native gesture structure; reordering or resizing a
		/// field breaks marshaling.
		/// </summary>
		private struct GESTURECONFIG {
			public int dwID;	// Gesture Identifier
			public int dwWant;	// Settings related to gesture
			public int dwBlock;	// Settings related to gesture to block
		};

		/// <summary>
		/// Field order and sizes mirror the native notification structure; reordering or resizing a
		/// field breaks marshaling.
		/// </summary>
		private struct GESTURENOTIFYSTRUCT {
			public uint cbSize;	// Size of this structure (preserved for Win32 compatibility)
			public uint dwFlags;	// Unused (preserved for Win32 compatibility)
			public IntPtr hwndTarget;	// Handle to window targeted by this notification
			public POINTS ptsLocation;	// Current location of input
			public uint dwInstanceID;	// ID unique to this performance
		};

		/// <summary>
		/// Two 16-bit coordinates in sequence, matching the native POINTS layout used inside the
		/// gesture structures.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct POINTS {
			public short x;
			public short y;
		}

		/// <summary>
		/// Field order and sizes mirror the native gesture information; the 8-byte argument field
		/// must stay a 64-bit type.
		/// </summary>
		private struct GESTUREINFO {
			public int cbSize;	// Size, in bytes, of this structure (preserved for Win32 compatibility)
			public int dwFlags;	// Unused (preserved for Win32 compatibility)
			public int dwID;	// Gesture being reported
			public IntPtr hwndTarget;	// Handle to the window targeted by this gesture
			[MarshalAs(UnmanagedType.Struct)]
			internal POINTS ptsLocation;	// Current location, in screen coordinates, of the gesture
			public int dwInstanceID;	// ID used unique to a sequence
			public int dwSequenceID;	// ID used to group a sequence and minimize data in the payload
			public long ullArguments;	// Arguments for gestures whose arguments fit in 8 BYTES
			public int cbExtraArgs;		// Size, in bytes, of extra arguments, if any, that accompany this gesture
		}
	}

	/// <summary>
	/// Represents the collection of column header cells in the iGrid.
	/// </summary>
	public class iGColHdrCollection : IEnumerable<iGColHdr> {
		internal iGrid fGrid;

		/// <summary>
		/// Returns a reference to the iGrid that happens to be the owner of this column header collection.
		/// </summary>
		[Browsable(false)]
		public iGrid Grid {
			get {
				return fGrid;
			}
		}

		/// <summary>
		/// Initializes a new instance of the iGColHdrCollection class.
		/// </summary>
		/// <param name="grid"></param>
		internal iGColHdrCollection(iGrid grid) {
			fGrid = grid;
		}

		/// <summary>
		/// Retrieves the column header area that contains the specified Point.
		/// </summary>
		/// <param name="x">The horizontal coordinate, in pixels.</param>
		/// <param name="y">The vertical coordinate, in pixels.</param>
		/// <returns>Returns the iGColHdr where the Point is, or null if the Point is outside column header area.</returns>
		public iGColHdr FromPoint(int x, int y) {
			// Only the row and column indices are used; the range outputs of the hit test are
			// discarded.
			int rowIndex, colIndex, rectMaxRow, rectMaxCol;
			Rectangle rect;
			if (fGrid.GetColHdrFromPoint(x, y, out rowIndex, out rectMaxRow, out colIndex, out rectMaxCol, out rect))
				return new iGColHdr(fGrid, rowIndex, colIndex);
			return null;
		}

		/// <summary>
		/// Retrieves the column header area that contains the specified Point and returns its bounds.
		/// </summary>
		/// <param name="x">The horizontal coordinate, in pixels.</param>
		/// <param name="y">The vertical coordinate, in pixels.</param>
		/// <param name="bounds">After the method returns, contains the bounds of the column header area.</param>
		/// <returns>Returns the iGColHdr where the Point is, or null if the Point is outside any column header area.</returns>
		public iGColHdr FromPoint(int x, int y, out Rectangle bounds) {
			// Only the row and column indices are used; the range outputs of the hit test are
			// discarded.
			int rowIndex, colIndex, rectMaxRow, rectMaxCol;
			if (fGrid.GetColHdrFromPoint(x, y, out rowIndex, out rectMaxRow, out colIndex, out rectMaxCol, out bounds))
				return new iGColHdr(fGrid, rowIndex, colIndex);
			return null;
		}

		/// <summary>
		/// Retrieves the specific column header area by its row and column indices.
		/// </summary>
		/// <value>Returns iGColHdr.</value>
		public iGColHdr this[int rowIndex, int colIndex] {
			get {
				// The public column index is converted to the grid's internal numbering, which
				// starts at 1. For example, public column 0 becomes internal column 1. No range
				// check is made here.
				colIndex++;
				return new iGColHdr(fGrid, rowIndex, colIndex);
			}
		}

		/// <summary>
		/// Retrieves the specific column header area by the row index and column key.
		/// </summary>
		/// <value>Returns iGColHdr.</value>
		public iGColHdr this[int rowIndex, string colKey] {
			get {
				// The key lookup already returns an internal index, so no shift is applied;
				// anything below 1 means the key is unknown.
				int colIndex = fGrid.ColKeyToIndex(colKey, true);
				if (colIndex < 1)
					throw new ArgumentException("The specified key was not found");
				return new iGColHdr(fGrid, rowIndex, colIndex);
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the column header areas.
		/// </summary>
		/// <returns>Returns IEnumerator.</returns>
		public IEnumerator<iGColHdr> GetEnumerator() {
			// Header rows run from 0, and columns run from internal index 1 to fColCount minus 1,
			// which skips slot 0. For example, with 2 header rows and fColCount of 4, six headers
			// are produced. With no header rows, nothing is produced. Each step creates a new
			// iGColHdr.
			for (int iRow = 0; iRow < fGrid.fHeaderRowCount; iRow++)
				for (int iCol = 1; iCol < fGrid.fColCount; iCol++)
					yield return new iGColHdr(fGrid, iRow, iCol);
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
