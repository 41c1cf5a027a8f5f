namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using Agilent.CyvaVik.Framework.Common;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using static Agilent.CyvaVik.Framework.Diagnostics.Trace;

    
    /// <summary>
    /// Item that describes information for a specific signal.
    /// </summary>
    [GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    public class InjectionSignalResultType : GenericNonVersionedObjectType, IInjectionSignalResultType
    {
        
        private SignalRefType signal_IDField;
        
        private List<PeakType> peakField;
        
        private List<NoisePeriodType> noisePeriodField;
        
        private List<SpectrumType> spectrumField;

        public SignalRefType Signal_ID {
            get {
                return this.signal_IDField;
            }
            set {
                this.signal_IDField = value;
            }
        }

        [XmlElementAttribute("Peak")]
        public List<PeakType> Peaks {
            get {
                return this.peakField;
            }
            set {
                this.peakField = value;
            }
        }

        [XmlElementAttribute("NoisePeriod")]
        public List<NoisePeriodType> NoisePeriods {
            get {
                return this.noisePeriodField;
            }
            set {
                this.noisePeriodField = value;
            }
        }

        [XmlElementAttribute("Spectrum")]
        public List<SpectrumType> Spectra {
            get {
                return this.spectrumField;
            }
            set {
                this.spectrumField = value;
            }
        }
    }
}
