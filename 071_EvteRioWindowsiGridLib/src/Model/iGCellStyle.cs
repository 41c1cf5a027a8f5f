using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellStyle : iGStyleBase {
		public iGCellStyle() { }
		/// <summary>designTime: the style is created by the designer (same settings).</summary>
		public iGCellStyle(bool designTime) { }
		public iGCellStyle Clone() { return (iGCellStyle)MemberwiseClone(); }
		public System.Type ValueType;
		public iGEmptyStringAs EmptyStringAs;
		public iGCellEditorBase CustomEditor;
		public int MaxInputLength;
		public iGCellFitContentsInViewport FitContentsInViewport;
		public iGBool Enabled;
		public iGBool ReadOnly;
		public iGBool SingleClickEdit;
		public iGBool Selectable;
		/// <summary>The cell type (text or check box); the drawing code reads it as DrawType.</summary>
		public iGCellType Type { get { return (iGCellType)DrawType; } set { DrawType = (iGCellDrawType)value; } }
		/// <summary>The drop-down list (or other drop-down control) of combo cells.</summary>
		public IiGDropDownControl DropDownControl { get { return fDropDownControl; } set { fDropDownControl = value; } }
		/// <summary>Cell options; the drawing code reads them as DrawTypeFlags.</summary>
		public iGCellTypeFlags TypeFlags { get { return (iGCellTypeFlags)DrawTypeFlags; } set { DrawTypeFlags = (iGCellDrawTypeFlags)value; } }
	}
}
