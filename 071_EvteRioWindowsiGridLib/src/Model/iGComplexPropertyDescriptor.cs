/*
 * Presents a property of iGrid, found by name through TypeDescriptor, as its own descriptor. Type,
 * read-only state, get and set pass straight to that inner descriptor. Reset and serialization
 * instead ask iGInternalInfrastructure whether the named property is modified, so a designer
 * offers reset and persists the value only when that check is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGComplexPropertyDescriptor : System.ComponentModel.PropertyDescriptor {
		private readonly iGrid fGrid;
		private readonly System.ComponentModel.PropertyDescriptor fInner;
		/// <summary>Wraps the grid's own property of this name; reset and serialization go through iGInternalInfrastructure.</summary>
		public iGComplexPropertyDescriptor(iGrid grid, string name, Attribute[] attributes) : base(name, attributes) {
			fGrid = grid;
			// If iGrid has no property of this name, the collection lookup yields null, and the
			// members that use fInner then throw NullReferenceException.
			fInner = System.ComponentModel.TypeDescriptor.GetProperties(typeof(iGrid))[name];
		}
		public override Type ComponentType { get { return typeof(iGrid); } }
		public override bool IsReadOnly { get { return fInner.IsReadOnly; } }
		public override Type PropertyType { get { return fInner.PropertyType; } }
		public override object GetValue(object component) { return fInner.GetValue(component); }
		public override void SetValue(object component, object value) { fInner.SetValue(component, value); }
		public override bool CanResetValue(object component) { return iGInternalInfrastructure.IsComplexPropertyModified(component, Name); }
		public override void ResetValue(object component) { iGInternalInfrastructure.ResetComplexProperty(component, Name); }
		public override bool ShouldSerializeValue(object component) { return iGInternalInfrastructure.IsComplexPropertyModified(component, Name); }
	}
}
