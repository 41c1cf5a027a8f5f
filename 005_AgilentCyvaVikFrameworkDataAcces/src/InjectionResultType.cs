using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
	#region Named Extensions
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = "InjectionResultType", Namespace = "urn:schemas-agilent-com:acaml21")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:schemas-agilent-com:acaml21", ElementName = "InjectionResult")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class InjectionResultType : GenericVersionedObjectType, IInjectionResultType
	{
		private InjectionDataAnalysisParamType dAParamField;
		private InjectionMeasDataRefType injectionMeasData_IDField;
		private List<InjectionSignalResultType> signalResultField;
		private List<InjectionCompoundType> injectionCompoundField;
		private List<VirtualPeakType> virtualPeakField;

		private CreatedByApplicationType dataAnalysisApplicationField;

		private string dataAnalysisSoftwareField;

		private string dataAnalysisMethodVersionField;

		private string referencedInjectionInfoField;

		private string labelField;

		private InjectionModificationEnum manualModificationField;

		private bool manualModificationFieldSpecified;

		private ProcessingStatusType processingStatusField;

		private NoiseTypeEnum noiseTypeField;

		private bool noiseTypeFieldSpecified;

		private bool reprocessingRequiredField;

		private bool reprocessingRequiredFieldSpecified;

		private InjectionResultTechSpecType techSpecField;

		private InjectionResultAppSpecType appSpecField;


		public InjectionDataAnalysisParamType DAParam
		{
			get
			{
				return this.dAParamField;
			}
			set
			{
				this.dAParamField = value;
			}
		}

		public InjectionMeasDataRefType InjectionMeasData_ID
		{
			get
			{
				return this.injectionMeasData_IDField;
			}
			set
			{
				this.injectionMeasData_IDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("SignalResult")]
		public List<InjectionSignalResultType> SignalResults
		{
			get
			{
				return this.signalResultField;
			}
			set
			{
				this.signalResultField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("InjectionCompound")]
		public List<InjectionCompoundType> InjectionCompounds
		{
			get
			{
				return this.injectionCompoundField;
			}
			set
			{
				this.injectionCompoundField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("VirtualPeak")]
		public List<VirtualPeakType> VirtualPeaks
		{
			get
			{
				return this.virtualPeakField;
			}
			set
			{
				this.virtualPeakField = value;
			}
		}

		public CreatedByApplicationType DataAnalysisApplication
		{
			get
			{
				return this.dataAnalysisApplicationField;
			}
			set
			{
				this.dataAnalysisApplicationField = value;
			}
		}

		public string DataAnalysisSoftware
		{
			get
			{
				return this.dataAnalysisSoftwareField;
			}
			set
			{
				this.dataAnalysisSoftwareField = value;
			}
		}

		public string DataAnalysisMethodVersion
		{
			get
			{
				return this.dataAnalysisMethodVersionField;
			}
			set
			{
				this.dataAnalysisMethodVersionField = value;
			}
		}

		public string ReferencedInjectionInfo
		{
			get
			{
				return this.referencedInjectionInfoField;
			}
			set
			{
				this.referencedInjectionInfoField = value;
			}
		}


		public string Label
		{
			get
			{
				return this.labelField;
			}
			set
			{
				this.labelField = value;
			}
		}

		public InjectionModificationEnum ManualModification
		{
			get
			{
				return this.manualModificationField;
			}
			set
			{
				this.manualModificationField = value;
				this.manualModificationFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ManualModificationSpecified
		{
			get
			{
				return this.manualModificationFieldSpecified;
			}
			set
			{
				this.manualModificationFieldSpecified = value;
			}
		}

		public ProcessingStatusType ProcessingStatus
		{
			get
			{
				return this.processingStatusField;
			}
			set
			{
				this.processingStatusField = value;
			}
		}

		public NoiseTypeEnum NoiseType
		{
			get
			{
				return this.noiseTypeField;
			}
			set
			{
				this.noiseTypeField = value;
				this.noiseTypeFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool NoiseTypeSpecified
		{
			get
			{
				return this.noiseTypeFieldSpecified;
			}
			set
			{
				this.noiseTypeFieldSpecified = value;
			}
		}

		public bool ReprocessingRequired
		{
			get
			{
				return this.reprocessingRequiredField;
			}
			set
			{
				this.reprocessingRequiredField = value;
				this.reprocessingRequiredFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReprocessingRequiredSpecified
		{
			get
			{
				return this.reprocessingRequiredFieldSpecified;
			}
			set
			{
				this.reprocessingRequiredFieldSpecified = value;
			}
		}

		public InjectionResultTechSpecType TechSpec
		{
			get
			{
				return this.techSpecField;
			}
			set
			{
				this.techSpecField = value;
			}
		}

		public InjectionResultAppSpecType AppSpec
		{
			get
			{
				return this.appSpecField;
			}
			set
			{
				this.appSpecField = value;
			}
		}
	}
	#endregion
}
