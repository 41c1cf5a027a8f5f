using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MSPeakType {
        
        private DoubleType automassLowField;
        
        private DoubleType automassHighField;
        
        private DoubleType crossSignalAreaPercentField;
        
        private MSPurityReportValueEnum purityReportValueMSField;
        
        private bool purityReportValueMSFieldSpecified;
        
        private MSPurityReportValueEnum purityReportValueLCField;
        
        private bool purityReportValueLCFieldSpecified;
        
        private DoubleType totalIonCurrentField;
        
        public DoubleType AutomassLow {
            get {
                if ((this.automassLowField != null)) {
                    this.automassLowField.SetResourceContext(this.GetType(), "AutomassLow");
                }
                return this.automassLowField;
            }
            set {
                this.automassLowField = value;
            }
        }
        
        public DoubleType AutomassHigh {
            get {
                if ((this.automassHighField != null)) {
                    this.automassHighField.SetResourceContext(this.GetType(), "AutomassHigh");
                }
                return this.automassHighField;
            }
            set {
                this.automassHighField = value;
            }
        }
        
        public DoubleType CrossSignalAreaPercent {
            get {
                if ((this.crossSignalAreaPercentField != null)) {
                    this.crossSignalAreaPercentField.SetResourceContext(this.GetType(), "CrossSignalAreaPercent");
                }
                return this.crossSignalAreaPercentField;
            }
            set {
                this.crossSignalAreaPercentField = value;
            }
        }
        
        public MSPurityReportValueEnum PurityReportValueMS {
            get {
                return this.purityReportValueMSField;
            }
            set {
                this.purityReportValueMSField = value;
                this.purityReportValueMSFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurityReportValueMSSpecified {
            get {
                return this.purityReportValueMSFieldSpecified;
            }
            set {
                this.purityReportValueMSFieldSpecified = value;
            }
        }
        
        public MSPurityReportValueEnum PurityReportValueLC {
            get {
                return this.purityReportValueLCField;
            }
            set {
                this.purityReportValueLCField = value;
                this.purityReportValueLCFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurityReportValueLCSpecified {
            get {
                return this.purityReportValueLCFieldSpecified;
            }
            set {
                this.purityReportValueLCFieldSpecified = value;
            }
        }
        
        public DoubleType TotalIonCurrent {
            get {
                if ((this.totalIonCurrentField != null)) {
                    this.totalIonCurrentField.SetResourceContext(this.GetType(), "TotalIonCurrent");
                }
                return this.totalIonCurrentField;
            }
            set {
                this.totalIonCurrentField = value;
            }
        }
    }
}
