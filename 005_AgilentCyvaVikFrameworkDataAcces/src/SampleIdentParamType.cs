namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-agilent-com:acaml21")]
    public class SampleIdentParamType : ISampleIdentParamType
    {
        private string nameField;

        private string descriptionField;

        private LabSampleRefType labSample_IDField;

        private System.Collections.Generic.List<LimsIDType> limsIDField;

        private string projectIDField;

        private string barcodeField;

        private string expectedBarcodeField;

        private string plateIDField;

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

        public LabSampleRefType LabSample_ID
        {
            get
            {
                return this.labSample_IDField;
            }
            set
            {
                this.labSample_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("LimsID")]
        public System.Collections.Generic.List<LimsIDType> LimsIDs
        {
            get
            {
                return this.limsIDField;
            }
            set
            {
                this.limsIDField = value;
            }
        }

        public string ProjectID
        {
            get
            {
                return this.projectIDField;
            }
            set
            {
                this.projectIDField = value;
            }
        }

        public string ExpectedBarcode
        {
            get
            {
                return this.expectedBarcodeField;
            }
            set
            {
                this.expectedBarcodeField = value;
            }
        }

        public string Barcode
        {
            get
            {
                return this.barcodeField;
            }
            set
            {
                this.barcodeField = value;
            }
        }

        public string PlateID
        {
            get
            {
                return this.plateIDField;
            }
            set
            {
                this.plateIDField = value;
            }
        }
    }
}
