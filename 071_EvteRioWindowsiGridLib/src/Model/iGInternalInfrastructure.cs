using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGInternalInfrastructure {
		internal static bool ResetProperty(object obj, System.Reflection.PropertyInfo propInfo) { throw new NotImplementedException(); }
		internal static bool CanResetProperty(System.Reflection.PropertyInfo p0) { throw new NotImplementedException(); }
		internal static bool? IsPropertyModified(object obj, System.Reflection.PropertyInfo propInfo) { throw new NotImplementedException(); }
		internal static void GetDefaultGroupRowStyle() { throw new NotImplementedException(); }
		internal static bool IsComplexPropertyModified(iGRowHeader rowHeader) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGRowHeader rowHeader) { throw new NotImplementedException(); }
		internal static bool IsComplexPropertyModified(iGTreeLines treeLines) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGTreeLines treeLines) { throw new NotImplementedException(); }
		internal static bool IsComplexPropertyModified(iGHeader header) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGHeader header) { throw new NotImplementedException(); }
		internal static bool IsComplexPropertyModified(object groupTitleOptions) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(object groupTitleOptions) { throw new NotImplementedException(); }
		internal static bool IsComplexPropertyModified(iGFooter footer) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGFooter footer) { throw new NotImplementedException(); }
		internal static void ClearNonUsedDesignCellStyles(System.ComponentModel.Design.IReferenceService referenceService) { throw new NotImplementedException(); }
		internal static void ClearNonUsedDesignColHdrStyles(System.ComponentModel.Design.IReferenceService referenceService) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGFrozenArea frozenArea) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGScrollBar hScrollBar) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGScrollBarSettings scrollBarSettings) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGGridLines gridLines) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGUIStrings uIStrings) { throw new NotImplementedException(); }
		internal static void ResetComplexProperty(iGLayout layoutObject) { throw new NotImplementedException(); }
	}
}
