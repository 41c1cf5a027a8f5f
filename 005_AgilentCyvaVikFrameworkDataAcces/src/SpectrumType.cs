using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class SpectrumType : GenericNonVersionedObjectType, ISpectrumType {
        
        private SpectrumTypeEnum typeField;
        
        private SpectrumExprTypeEnum exprTypeField;
        
        private TimePeriodType retentionTimeField;
        
        private List<DoubleUnitType> waveLengthField;
        
        private object signal_IDField;
        
        public SpectrumTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public SpectrumExprTypeEnum ExprType {
            get {
                return this.exprTypeField;
            }
            set {
                this.exprTypeField = value;
            }
        }
        
        public TimePeriodType RetentionTime {
            get {
                if ((this.retentionTimeField != null)) {
                    this.retentionTimeField.SetResourceContext(this.GetType(), "RetentionTime");
                }
                return this.retentionTimeField;
            }
            set {
                this.retentionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WaveLength")]
        public List<DoubleUnitType> WaveLengths {
            get {
                return this.waveLengthField;
            }
            set {
                this.waveLengthField = value;
            }
        }
        
        public object Signal_ID {
            get {
                return this.signal_IDField;
            }
            set {
                this.signal_IDField = value;
            }
        }
    }
}
