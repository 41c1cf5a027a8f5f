/*
 * Shows a batch's attributes in a PropertyGrid with instrument-specific captions. Initialize wraps
 * the BatchAttributes, instrument type and numeric format in an _Attributes object and hands it to
 * the grid. The grid asks _AttributesConverter for properties, which builds one
 * _BatchPropertyDescriptor per BatchAttributes property, skipping two names. Each descriptor reads
 * its value from the wrapped BatchAttributes, and DateTime properties are turned into text through
 * _DateTimeConverter using the numeric format. Initialize must run before the dialog is shown, or
 * the grid has no object to display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public class BatchAttributesDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PropertyGrid m_propertyGrid;
		private System.Windows.Forms.Button m_buttonOk;
	
		private _Attributes m_attributes;
		private INumericFormat m_numericFormat;
	
		public BatchAttributesDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the format and points the grid at a new wrapper, so calling it again replaces
		/// what the grid shows.
		/// </summary>
		public void Initialize (InstrumentType instrument, BatchAttributes attrs, INumericFormat numericFormat)
		{
			m_numericFormat = numericFormat;
			m_attributes = new _Attributes (instrument, attrs, numericFormat);
			m_propertyGrid.SelectedObject = m_attributes;
		}

		/// <summary>
		/// The attribute makes the PropertyGrid take this wrapper's property list from
		/// _AttributesConverter instead of reflecting the wrapper's own internal members.
		/// </summary>
		[TypeConverter(typeof(_AttributesConverter))]
		private class _Attributes
		{
			private InstrumentType m_instrument;
			private BatchAttributes m_attrs;
			private INumericFormat m_numericFormat;

			internal _Attributes (InstrumentType instrument, BatchAttributes attrs, INumericFormat numericFormat)
			{
				m_instrument = instrument;
				m_attrs = attrs;
				m_numericFormat = numericFormat;
			}

			internal BatchAttributes BatchAttributes
			{
				get { return m_attrs; }
			}

			internal InstrumentType InstrumentType
			{
				get	{return m_instrument;}
			}

			internal INumericFormat NumericFormat
			{
				get { return m_numericFormat; }
			}
		}

		internal class _AttributesConverter : TypeConverter
		{
			/// <summary>
			/// Holds the cached property list. It is built on the first GetProperties call and
			/// returned unchanged afterwards, so the instrument type of the first value passed is
			/// baked into every descriptor of this converter instance.
			/// </summary>
			private PropertyDescriptorCollection m_properties;

			public _AttributesConverter()
			{
			}	

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				if (null == m_properties)
				{
					m_properties = new PropertyDescriptorCollection (new PropertyDescriptor[0]);
					
					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties (typeof(BatchAttributes));
					_Attributes attrs = (_Attributes) value;
					foreach (PropertyDescriptor descriptor in properties)
					{
						// These two BatchAttributes properties are left out of the grid entirely.
						if (descriptor.Name == "LibraryPathFileName" ||
							descriptor.Name == "ReportGenerationStartedTimeStamp")
						{
							continue;
						}

						// DateTime properties get an extra TypeConverterAttribute so their text
						// goes through _DateTimeConverter. All other properties keep the
						// attributes of the original descriptor.
						if (typeof (DateTime) == descriptor.PropertyType)
						{
							m_properties.Add (new _BatchPropertyDescriptor (attrs.InstrumentType, descriptor, new Attribute[]{ new TypeConverterAttribute (typeof(_DateTimeConverter)) }));
						}
						else
						{
							m_properties.Add (new _BatchPropertyDescriptor (attrs.InstrumentType, descriptor));
						}
					}
				}
				return m_properties;
			}
		}

		/// <summary>
		/// Exposes one BatchAttributes property on the _Attributes wrapper. The grid passes the
		/// wrapper as the component, and GetValue unwraps it before delegating to the original
		/// descriptor.
		/// </summary>
		private class _BatchPropertyDescriptor : PropertyDescriptor
		{
			private InstrumentType m_instrument;
			private PropertyDescriptor m_descriptor;

			internal _BatchPropertyDescriptor (InstrumentType instrument, PropertyDescriptor descriptor) : this (instrument, descriptor, null)
			{
			}

			internal _BatchPropertyDescriptor (InstrumentType instrument, PropertyDescriptor descriptor, Attribute[] attrs) : base (descriptor, attrs)
			{
				m_instrument = instrument;
				m_descriptor = descriptor;
			}

			public override string DisplayName
			{
				get
				{
					// The caption is looked up in the Globals method-table column settings by
					// property name and instrument, so labels follow the instrument chosen in
					// Initialize.
					return MethodTableConfiguration.GetColumnCaption ("Globals", m_descriptor.Name, m_instrument);
				}
			}

			/// <summary>
			/// Returning false here and from ShouldSerializeValue keeps the grid from offering
			/// Reset or showing values as modified.
			/// </summary>
			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override Type ComponentType
			{
				get
				{
					return typeof(_Attributes);
				}
			}

			public override object GetValue(object component)
			{
				_Attributes c = (_Attributes) component;
				return m_descriptor.GetValue (c.BatchAttributes);
			}

			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public override Type PropertyType
			{
				get
				{
					return m_descriptor.PropertyType;
				}
			}

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}

		private class _DateTimeConverter : DateTimeConverter
		{
			internal _DateTimeConverter()
			{
			}	

			/// <summary>
			/// Only string output is customised, and only when the grid's instance is the
			/// _Attributes wrapper and a custom format is registered under the property's name. In
			/// any other case the standard DateTimeConverter text is used.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (typeof(string) == destinationType)
				{
					_Attributes attrs = context.Instance as _Attributes;
					if (null != attrs)
					{
						INumericCustomFormat format = attrs.NumericFormat.GetFormat (context.PropertyDescriptor.Name);
						if (null != format)
						{
							return NumericFormatUtils.ToString ((DateTime)value, format);
						}
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}

		
		/// <summary>
		/// Only closes the dialog with an OK result; nothing is written here.
		/// </summary>
		private void ButtonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchAttributesDialog));
			this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_propertyGrid
			// 
			resources.ApplyResources(this.m_propertyGrid, "m_propertyGrid");
			this.m_propertyGrid.CommandsVisibleIfAvailable = false;
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.m_propertyGrid.ToolbarVisible = false;
			// 
			// m_buttonOk
			// 
			resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.UseVisualStyleBackColor = true;
			this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// BatchAttributesDialog
			// 
			this.AcceptButton = this.m_buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_propertyGrid);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BatchAttributesDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
