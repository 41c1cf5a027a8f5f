namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
	/// <summary>
	/// The Vector element of a binary data item's content: the values as text.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BinaryDataItemTypeBinaryContentVector
	{
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get; set; }
	}
}
