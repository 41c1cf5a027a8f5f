namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SeparationMediumType : NamedGenericVersionedObjectType, ISeparationMediumType, INamedGenericVersionedObjectType, IGenericVersionedObjectType, IVersionedObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectBaseType, Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IObjectRoot  {
        
        private SpecificSeparationMediumType typeField;

        private SeparationMediumAppSpecType appSpecField;

        public SpecificSeparationMediumType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public SeparationMediumAppSpecType AppSpec {
            get {
                return this.appSpecField;
            }
            set {
                this.appSpecField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SpecificSeparationMediumType  {
        
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("Chip", typeof(SeparationMediumChipType))]
        [System.Xml.Serialization.XmlElementAttribute("Column", typeof(SeparationMediumColumnType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SeparationMediumChipType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SeparationMediumColumnType : ISeparationMediumColumnType  {
        
        private string serialNoField;

        private string prodNoField;

        private string batchNoField;

        private bool bubbleCapField;

        private bool bubbleCapFieldSpecified;

        private DoubleUnitType deadVolumeField;

        private DoubleUnitType diameterField;

        private DoubleUnitType lengthField;

        private DoubleUnitType effLengthField;

        private DoubleUnitType particleSizeField;

        private DoubleUnitType maxTempField;

        private DoubleUnitType maxPressureField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType maxPHField;

        private string userTextField;

        private TimePeriodType voidTimeField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType filmThicknessField;

        public string SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        public string ProdNo {
            get {
                return this.prodNoField;
            }
            set {
                this.prodNoField = value;
            }
        }
        
        public string BatchNo {
            get {
                return this.batchNoField;
            }
            set {
                this.batchNoField = value;
            }
        }
        
        public bool BubbleCap {
            get {
                return this.bubbleCapField;
            }
            set {
                this.bubbleCapField = value;
                this.bubbleCapFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BubbleCapSpecified {
            get {
                return this.bubbleCapFieldSpecified;
            }
            set {
                this.bubbleCapFieldSpecified = value;
            }
        }
        
        public DoubleUnitType DeadVolume {
            get {
                if ((this.deadVolumeField != null)) {
                    this.deadVolumeField.SetResourceContext(this.GetType(), "DeadVolume");
                }
                return this.deadVolumeField;
            }
            set {
                this.deadVolumeField = value;
            }
        }
        
        public DoubleUnitType Diameter {
            get {
                if ((this.diameterField != null)) {
                    this.diameterField.SetResourceContext(this.GetType(), "Diameter");
                }
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        public DoubleUnitType Length {
            get {
                if ((this.lengthField != null)) {
                    this.lengthField.SetResourceContext(this.GetType(), "Length");
                }
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        public DoubleUnitType EffLength {
            get {
                if ((this.effLengthField != null)) {
                    this.effLengthField.SetResourceContext(this.GetType(), "EffLength");
                }
                return this.effLengthField;
            }
            set {
                this.effLengthField = value;
            }
        }
        
        public DoubleUnitType ParticleSize {
            get {
                if ((this.particleSizeField != null)) {
                    this.particleSizeField.SetResourceContext(this.GetType(), "ParticleSize");
                }
                return this.particleSizeField;
            }
            set {
                this.particleSizeField = value;
            }
        }
        
        public DoubleUnitType MaxTemp {
            get {
                if ((this.maxTempField != null)) {
                    this.maxTempField.SetResourceContext(this.GetType(), "MaxTemp");
                }
                return this.maxTempField;
            }
            set {
                this.maxTempField = value;
            }
        }
        
        public DoubleUnitType MaxPressure {
            get {
                if ((this.maxPressureField != null)) {
                    this.maxPressureField.SetResourceContext(this.GetType(), "MaxPressure");
                }
                return this.maxPressureField;
            }
            set {
                this.maxPressureField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType MaxPH {
            get {
                if ((this.maxPHField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)this.maxPHField).SetResourceContext(this.GetType(), "MaxPH");
                }
                return this.maxPHField;
            }
            set {
                this.maxPHField = value;
            }
        }
        
        public string UserText {
            get {
                return this.userTextField;
            }
            set {
                this.userTextField = value;
            }
        }
        
        public TimePeriodType VoidTime {
            get {
                if ((this.voidTimeField != null)) {
                    this.voidTimeField.SetResourceContext(this.GetType(), "VoidTime");
                }
                return this.voidTimeField;
            }
            set {
                this.voidTimeField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType FilmThickness {
            get {
                if ((this.filmThicknessField != null)) {
                    ((Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ValueBaseType)this.filmThicknessField).SetResourceContext(this.GetType(), "FilmThickness");
                }
                return this.filmThicknessField;
            }
            set {
                this.filmThicknessField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class SeparationMediumAppSpecType {
        
        private TallalorChemStoreSeparationMediumType itemField;

        [System.Xml.Serialization.XmlElementAttribute("TallalorChemStore")]
        public TallalorChemStoreSeparationMediumType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class TallalorChemStoreSeparationMediumType {
        
        private byte[] hashValueField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] HashValue {
            get {
                return this.hashValueField;
            }
            set {
                this.hashValueField = value;
            }
        }
    }
}
