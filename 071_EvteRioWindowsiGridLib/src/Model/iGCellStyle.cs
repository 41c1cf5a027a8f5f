using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellStyle : iGStyleBase {
		public iGCellStyle(bool p0) { }
		internal iGCellStyle Clone() { throw new NotImplementedException(); }
		internal System.Type ValueType;
		internal iGEmptyStringAs EmptyStringAs;
		internal iGCellEditorBase CustomEditor;
		internal int MaxInputLength;
		internal iGCellFitContentsInViewport FitContentsInViewport;
		internal iGBool Enabled;
		internal iGBool ReadOnly;
		internal iGBool SingleClickEdit;
		internal iGBool Selectable;
		internal iGCellType Type;
	}
}
