namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ResourcesType", Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="Resources", Namespace="urn:schemas-agilent-com:acaml21")]
    public class ResourcesType : IResourcesType, IContent, IObjectRoot
    {
        private List<LabSampleType> labSampleField;
        
        private List<InstrumentType> instrumentField;
        
        private List<SeparationMediumType> separationMediumField;

        private List<CalibrationCurveType> calibrationCurveField;

        [System.Xml.Serialization.XmlElementAttribute("LabSample")]
        public List<LabSampleType> LabSamples {
            get {
                return this.labSampleField;
            }
            set {
                this.labSampleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Instrument")]
        public List<InstrumentType> Instruments {
            get {
                return this.instrumentField;
            }
            set {
                this.instrumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SeparationMedium")]
        public List<SeparationMediumType> SeparationMedia {
            get {
                return this.separationMediumField;
            }
            set {
                this.separationMediumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CalibrationCurve")]
        public List<CalibrationCurveType> CalibrationCurves {
            get {
                return this.calibrationCurveField;
            }
            set {
                this.calibrationCurveField = value;
            }
        }
    }
}
