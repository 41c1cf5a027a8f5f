using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// Helpers for the designer and the add-ons: whether a property or a complex property object
	/// (header, footer, scroll bar settings ...) differs from its default, and resetting it. A property
	/// is modified when its ShouldSerializeX method says so, else when it differs from its
	/// [DefaultValue]; it is reset by its ResetX method, else to its [DefaultValue].
	/// </summary>
	public static class iGInternalInfrastructure {
		public static bool CanResetProperty(PropertyInfo propInfo) {
			return propInfo.CanWrite || propInfo.DeclaringType.GetMethod("Reset" + propInfo.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		public static bool? IsPropertyModified(object obj, PropertyInfo propInfo) {
			MethodInfo should = obj.GetType().GetMethod("ShouldSerialize" + propInfo.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (should != null)
				return (bool)should.Invoke(obj, null);
			DefaultValueAttribute def = (DefaultValueAttribute)Attribute.GetCustomAttribute(propInfo, typeof(DefaultValueAttribute));
			if (def == null || !propInfo.CanRead || propInfo.GetIndexParameters().Length > 0)
				return null;
			return !object.Equals(propInfo.GetValue(obj, null), def.Value);
		}

		public static bool ResetProperty(object obj, PropertyInfo propInfo) {
			MethodInfo reset = obj.GetType().GetMethod("Reset" + propInfo.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (reset != null) {
				reset.Invoke(obj, null);
				return true;
			}
			DefaultValueAttribute def = (DefaultValueAttribute)Attribute.GetCustomAttribute(propInfo, typeof(DefaultValueAttribute));
			if (def == null || !propInfo.CanWrite)
				return false;
			propInfo.SetValue(obj, def.Value, null);
			return true;
		}

		private static PropertyInfo[] GetBrowsableProperties(object obj) {
			return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
		}

		/// <summary>True when any property of the complex object is modified.</summary>
		public static bool IsComplexPropertyModified(object obj) {
			if (obj == null)
				return false;
			foreach (PropertyInfo p in GetBrowsableProperties(obj))
				if (p.GetIndexParameters().Length == 0 && IsPropertyModified(obj, p) == true)
					return true;
			return false;
		}

		/// <summary>The property named propName of obj: modified as a whole object.</summary>
		public static bool IsComplexPropertyModified(object obj, string propName) {
			PropertyInfo p = obj.GetType().GetProperty(propName);
			bool? modified = IsPropertyModified(obj, p);
			return modified ?? IsComplexPropertyModified(p.GetValue(obj, null));
		}

		/// <summary>Resets every property of the complex object that can be reset.</summary>
		public static void ResetComplexProperty(object obj) {
			if (obj == null)
				return;
			foreach (PropertyInfo p in GetBrowsableProperties(obj))
				if (p.GetIndexParameters().Length == 0)
					ResetProperty(obj, p);
		}

		public static void ResetComplexProperty(object obj, string propName) {
			PropertyInfo p = obj.GetType().GetProperty(propName);
			if (!ResetProperty(obj, p))
				ResetComplexProperty(p.GetValue(obj, null));
		}

		public static iGCellStyle GetDefaultGroupRowStyle() {
			return new iGCellStyle(false) { BackColor = SystemColors.Control };
		}

		/// <summary>Design time only: the designer removes the cell styles no component refers to.</summary>
		public static void ClearNonUsedDesignCellStyles(IReferenceService referenceService) { }

		/// <summary>Design time only: the designer removes the header styles no component refers to.</summary>
		public static void ClearNonUsedDesignColHdrStyles(IReferenceService referenceService) { }
	}
}
