namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class LabSampleType : NamedGenericVersionedObjectType, ILabSampleType
    {        
        private List<LimsIDType> limsIDField;
        
        private string barcodeField;

        [System.Xml.Serialization.XmlElementAttribute("LimsID")]
        public List<LimsIDType> LimsIDs {
            get {
                return this.limsIDField;
            }
            set {
                this.limsIDField = value;
            }
        }
        
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
    }
}
