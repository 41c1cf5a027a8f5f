using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
	#region named extenstions
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = "BinaryDataType", Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataType : IBinaryDataType
	{
		private List<BinaryDataDirectoryType> dirItemField;

		private List<BinaryDataItemType> dataItemField;


		[System.Xml.Serialization.XmlElementAttribute("DirItem")]
		public List<BinaryDataDirectoryType> DirItems
		{
			get
			{
				return this.dirItemField;
			}
			set
			{
				this.dirItemField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("DataItem")]
		public List<BinaryDataItemType> DataItems
		{
			get
			{
				return this.dataItemField;
			}
			set
			{
				this.dataItemField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataDirectoryType : IBinaryDataDirectoryType
	{
		private string nameField;

		private string descriptionField;

		private List<BinaryDataDirectoryType> dirItemField;

		private string originalFilePathField;

		private List<BinaryDataItemType> dataItemField;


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

		[System.Xml.Serialization.XmlElementAttribute("DirItem")]
		public List<BinaryDataDirectoryType> DirItems
		{
			get
			{
				return this.dirItemField;
			}
			set
			{
				this.dirItemField = value;
			}
		}

		public string OriginalFilePath
		{
			get
			{
				return this.originalFilePathField;
			}
			set
			{
				this.originalFilePathField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("DataItem")]
		public List<BinaryDataItemType> DataItems
		{
			get
			{
				return this.dataItemField;
			}
			set
			{
				this.dataItemField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataItemType : IBinaryDataItemType
	{
		private string nameField;

		private string descriptionField;

		private DataTypeEnum typeField;

		private bool typeFieldSpecified;

		private BinaryDataItemTypeBinaryContent binaryContentField;

		private LongType lengthField;

		private string originalFilePathField;

		private BinaryDataStorageType dataField;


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
		public bool TypeSpecified
		{
			get { return typeFieldSpecified; }
			set { typeFieldSpecified = value; }
		}

		public BinaryDataItemTypeBinaryContent BinaryContent
		{
			get
			{
				return this.binaryContentField;
			}
			set
			{
				this.binaryContentField = value;
			}
		}

		public LongType Length
		{
			get
			{
				if (lengthField != null)
					lengthField.SetResourceContext(GetType(), "Length");

				return this.lengthField;
			}
			set
			{
				this.lengthField = value;
			}
		}

		public string OriginalFilePath
		{
			get
			{
				return this.originalFilePathField;
			}
			set
			{
				this.originalFilePathField = value;
			}
		}

		public BinaryDataStorageType Data
		{
			get
			{
				return this.dataField;
			}
			set
			{
				this.dataField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataItemTypeBinaryContent
	{
		private object itemField;


		[System.Xml.Serialization.XmlElementAttribute("DataFormat", typeof(DataFormatType))]
		[System.Xml.Serialization.XmlElementAttribute("Vector", typeof(BinaryDataItemTypeBinaryContentVector))]
		public object Item
		{
			get
			{
				return this.itemField;
			}
			set
			{
				this.itemField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class DataFormatType
	{

		private BinaryDataItemTypeEnum typeField;


		[System.Xml.Serialization.XmlAttributeAttribute()]
		public BinaryDataItemTypeEnum Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class DataVectorType
	{
		private VectoreItemTypeEnum itemTypeField;

		private int countField;

		private bool countFieldSpecified;


		[System.Xml.Serialization.XmlAttributeAttribute()]
		public VectoreItemTypeEnum ItemType
		{
			get
			{
				return this.itemTypeField;
			}
			set
			{
				this.itemTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Count
		{
			get
			{
				return this.countField;
			}
			set
			{
				this.countField = value;
				this.countFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CountSpecified
		{
			get
			{
				return this.countFieldSpecified;
			}
			set
			{
				this.countFieldSpecified = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class LongType : ValueBaseType, ILongType
	{

		private long valField;


		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "val")]
		public long Val
		{
			get
			{
				return this.valField;
			}
			set
			{
				this.valField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataStorageType
	{
		private object itemField;


		[System.Xml.Serialization.XmlElementAttribute("DataBlob", typeof(DataBlobType))]
		[System.Xml.Serialization.XmlElementAttribute("DataFileReference", typeof(DataFileRefType))]
		public object Item
		{
			get
			{
				return this.itemField;
			}
			set
			{
				this.itemField = value;
			}
		}

	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class DataBlobType
	{

		private byte[] blobField;


		[System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
		public byte[] Blob
		{
			get
			{
				return this.blobField;
			}
			set
			{
				this.blobField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class DataFileRefType : IDataFileRefType
	{

		private string pathField;

		private LongType sizeField;

		private System.DateTime createdDateField;

		private bool createdDateFieldSpecified;

		private System.DateTime modifiedDateField;

		private bool modifiedDateFieldSpecified;

		private byte[] checksumField;


		public string Path
		{
			get
			{
				return this.pathField;
			}
			set
			{
				this.pathField = value;
			}
		}

		public LongType Size
		{
			get
			{
				if (sizeField != null)
					sizeField.SetResourceContext(GetType(), "Size");

				return this.sizeField;
			}
			set
			{
				this.sizeField = value;
			}
		}

		public System.DateTime CreatedDate
		{
			get
			{
				return this.createdDateField;
			}
			set
			{
				this.createdDateField = value;
				this.createdDateFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CreatedDateSpecified
		{
			get
			{
				return this.createdDateFieldSpecified;
			}
			set
			{
				this.createdDateFieldSpecified = value;
			}
		}

		public System.DateTime ModifiedDate
		{
			get
			{
				return this.modifiedDateField;
			}
			set
			{
				this.modifiedDateField = value;
				this.modifiedDateFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ModifiedDateSpecified
		{
			get
			{
				return this.modifiedDateFieldSpecified;
			}
			set
			{
				this.modifiedDateFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
		public byte[] Checksum
		{
			get
			{
				return this.checksumField;
			}
			set
			{
				this.checksumField = value;
			}
		}
	}
	#endregion
}
