using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
	#region Generic CustomFields
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="CustomFieldType", Namespace="urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class CustomFieldType : ICustomFieldType
	{
		private List<object> itemsField;
		private string nameField;
		private string descriptionField;
		private bool mandatoryField;
		private bool mandatoryFieldSpecified;


		[System.Xml.Serialization.XmlElementAttribute("CustomField", typeof(CustomFieldType))]
		[System.Xml.Serialization.XmlElementAttribute("Value", typeof(CustomFieldValueType))]
		[System.Xml.Serialization.XmlElementAttribute("Xml", typeof(XmlAnyType))]
		public List<object> Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}


		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Mandatory
		{
			get
			{
				return this.mandatoryField;
			}
			set
			{
				this.mandatoryField = value;
				this.mandatoryFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MandatorySpecified
		{
			get
			{
				return this.mandatoryFieldSpecified;
			}
			set
			{
				this.mandatoryFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class CustomFieldValueType : ICustomFieldValueType
	{
		private DataTypeEnum typeField;
		private bool typeFieldSpecified;
		private string unitField;
		private string valueField;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
		public DataTypeEnum Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
				this.typeFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "typeSpecified")]
		public bool TypeSpecified
		{
			get { return typeFieldSpecified; }
			set { typeFieldSpecified = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "unit")]
		public string Unit
		{
			get
			{
				return this.unitField;
			}
			set
			{
				this.unitField = value;
			}
		}

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class XmlAnyType
	{

		private List<System.Xml.XmlElement> anyField;


		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public List<System.Xml.XmlElement> Anys
		{
			get
			{
				return this.anyField;
			}
			set
			{
				this.anyField = value;
			}
		}
	}
	#endregion

	#region Simple CustomFields
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = "SimpleCustomFieldsType", Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class SimpleCustomFieldsType
	{
		private SimpleCustomFieldType customField01Field;

		private SimpleCustomFieldType customField02Field;

		private SimpleCustomFieldType customField03Field;

		private SimpleCustomFieldType customField04Field;

		private SimpleCustomFieldType customField05Field;

		private SimpleCustomFieldType customField06Field;

		private SimpleCustomFieldType customField07Field;

		private SimpleCustomFieldType customField08Field;

		private SimpleCustomFieldType customField09Field;

		private SimpleCustomFieldType customField10Field;


		public SimpleCustomFieldType CustomField01
		{
			get
			{
				return this.customField01Field;
			}
			set
			{
				this.customField01Field = value;
			}
		}

		public SimpleCustomFieldType CustomField02
		{
			get
			{
				return this.customField02Field;
			}
			set
			{
				this.customField02Field = value;
			}
		}

		public SimpleCustomFieldType CustomField03
		{
			get
			{
				return this.customField03Field;
			}
			set
			{
				this.customField03Field = value;
			}
		}

		public SimpleCustomFieldType CustomField04
		{
			get
			{
				return this.customField04Field;
			}
			set
			{
				this.customField04Field = value;
			}
		}

		public SimpleCustomFieldType CustomField05
		{
			get
			{
				return this.customField05Field;
			}
			set
			{
				this.customField05Field = value;
			}
		}

		public SimpleCustomFieldType CustomField06
		{
			get
			{
				return this.customField06Field;
			}
			set
			{
				this.customField06Field = value;
			}
		}

		public SimpleCustomFieldType CustomField07
		{
			get
			{
				return this.customField07Field;
			}
			set
			{
				this.customField07Field = value;
			}
		}

		public SimpleCustomFieldType CustomField08
		{
			get
			{
				return this.customField08Field;
			}
			set
			{
				this.customField08Field = value;
			}
		}

		public SimpleCustomFieldType CustomField09
		{
			get
			{
				return this.customField09Field;
			}
			set
			{
				this.customField09Field = value;
			}
		}

		public SimpleCustomFieldType CustomField10
		{
			get
			{
				return this.customField10Field;
			}
			set
			{
				this.customField10Field = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class SimpleCustomFieldType
	{

		private string nameField;

		private string valueField;

		private string descriptionField;

		private bool mandatoryField;

		private bool mandatoryFieldSpecified;


		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this.valueField;
			}
			set
			{
				this.valueField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Mandatory
		{
			get
			{
				return this.mandatoryField;
			}
			set
			{
				this.mandatoryField = value;
				this.mandatoryFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MandatorySpecified
		{
			get
			{
				return this.mandatoryFieldSpecified;
			}
			set
			{
				this.mandatoryFieldSpecified = value;
			}
		}
	}
	#endregion
}
