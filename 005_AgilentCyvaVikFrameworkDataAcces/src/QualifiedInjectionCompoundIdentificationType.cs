namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class QualifiedInjectionCompoundIdentificationType : IQualifiedInjectionCompoundIdentificationType
    {
        
        private System.Collections.Generic.List<PeakRefType> peaksField;
        
        private System.Collections.Generic.List<VirtualPeakRefType> virtualPeaksField;
        
        private System.Collections.Generic.List<SpectrumRefType> spectraField;

        private System.Collections.Generic.List<InjectionCompoundRefType> injectionCompoundsField;
        
        private System.Collections.Generic.List<MissingQualifierType> missingQualifiersField;

        #region XmlSerialization Helpers

        public bool ShouldSerializePeaks()
        {
            return this.peaksField != null 
                && this.peaksField.Count > 0;
        }
        
        public bool ShouldSerializeVirtualPeaks()
        {
            return this.virtualPeaksField != null 
                && this.virtualPeaksField.Count > 0;
        }
        
        public bool ShouldSerializeSpectra()
        {
            return this.spectraField != null 
                && this.spectraField.Count > 0;
        }
        
        public bool ShouldSerializeInjectionCompounds()
        {
            return this.injectionCompoundsField != null 
                && this.injectionCompoundsField.Count > 0;
        }

        public bool ShouldSerializeMissingQualifiersFields()
        {
            return this.missingQualifiersField != null 
                && this.missingQualifiersField.Count > 0;
        }

        #endregion

        [System.Xml.Serialization.XmlArrayItemAttribute("Peak_ID", IsNullable=false)]
        public System.Collections.Generic.List<PeakRefType> Peaks
        {
            get
            {
                return this.peaksField;
            }
            set
            {
                this.peaksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("VirtualPeak_ID", IsNullable=false)]
        public System.Collections.Generic.List<VirtualPeakRefType> VirtualPeaks
        {
            get
            {
                return this.virtualPeaksField;
            }
            set
            {
                this.virtualPeaksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Spectrum_ID", IsNullable=false)]
        public System.Collections.Generic.List<SpectrumRefType> Spectra
        {
            get
            {
                return this.spectraField;
            }
            set
            {
                this.spectraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("InjectionCompound_ID", IsNullable=false)]
        public System.Collections.Generic.List<InjectionCompoundRefType> InjectionCompounds
        {
            get
            {
                return this.injectionCompoundsField;
            }
            set
            {
                this.injectionCompoundsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MissingQualifier", IsNullable=false)]
        public System.Collections.Generic.List<MissingQualifierType> MissingQualifiers
        {
            get
            {
                return this.missingQualifiersField;
            }
            set
            {
                this.missingQualifiersField = value;
            }
        }
    }
}
