using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public partial class MSInjectionCompoundType : IMSInjectionCompoundType
    {
        
        private string molFormulaField;
        
        private DoubleType monoIsotopicMassField;
        
        private MSFoundEnum foundField;
        
        private bool foundFieldSpecified;
        
        private MSFoundPolarityEnum foundPolarityField;
        
        private bool foundPolarityFieldSpecified;
        
        private string foundDescriptionField;
        
        private DoubleType purityField;
        
        private string purityBaseSignalDescriptionField;
        
        private SpectraConfirmResultEnum spectraConfirmResultField;
        
        private bool spectraConfirmResultFieldSpecified;
        
        private DoubleType spectraConfirmMatchFactorField;
        
        public string MolFormula
        {
            get
            {
                return this.molFormulaField;
            }
            set
            {
                this.molFormulaField = value;
            }
        }
        
        public DoubleType MonoIsotopicMass
        {
            get
            {
                if (this.monoIsotopicMassField != null)
                {
                    this.monoIsotopicMassField.SetResourceContext(this.GetType(), "MonoIsotopicMass");
                }
                return this.monoIsotopicMassField;
            }
            set
            {
                this.monoIsotopicMassField = value;
            }
        }
        
        public MSFoundEnum Found
        {
            get
            {
                return this.foundField;
            }
            set
            {
                this.foundField = value;
                this.foundFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FoundSpecified
        {
            get
            {
                return this.foundFieldSpecified;
            }
            set
            {
                this.foundFieldSpecified = value;
            }
        }
        
        public MSFoundPolarityEnum FoundPolarity
        {
            get
            {
                return this.foundPolarityField;
            }
            set
            {
                this.foundPolarityField = value;
                this.foundPolarityFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FoundPolaritySpecified
        {
            get
            {
                return this.foundPolarityFieldSpecified;
            }
            set
            {
                this.foundPolarityFieldSpecified = value;
            }
        }
        
        public string FoundDescription
        {
            get
            {
                return this.foundDescriptionField;
            }
            set
            {
                this.foundDescriptionField = value;
            }
        }
        
        public DoubleType Purity
        {
            get
            {
                if (this.purityField != null)
                {
                    this.purityField.SetResourceContext(this.GetType(), "Purity");
                }
                return this.purityField;
            }
            set
            {
                this.purityField = value;
            }
        }
        
        public string PurityBaseSignalDescription
        {
            get
            {
                return this.purityBaseSignalDescriptionField;
            }
            set
            {
                this.purityBaseSignalDescriptionField = value;
            }
        }
        
        public SpectraConfirmResultEnum SpectraConfirmResult
        {
            get
            {
                return this.spectraConfirmResultField;
            }
            set
            {
                this.spectraConfirmResultField = value;
                this.spectraConfirmResultFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpectraConfirmResultSpecified
        {
            get
            {
                return this.spectraConfirmResultFieldSpecified;
            }
            set
            {
                this.spectraConfirmResultFieldSpecified = value;
            }
        }
        
        public DoubleType SpectraConfirmMatchFactor
        {
            get
            {
                if (this.spectraConfirmMatchFactorField != null)
                {
                    this.spectraConfirmMatchFactorField.SetResourceContext(this.GetType(), "SpectraConfirmMatchFactor");
                }
                return this.spectraConfirmMatchFactorField;
            }
            set
            {
                this.spectraConfirmMatchFactorField = value;
            }
        }
    }
}
