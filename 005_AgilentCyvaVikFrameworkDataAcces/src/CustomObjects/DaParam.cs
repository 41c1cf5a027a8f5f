/*
 * Holds a set of data-analysis parameters that XmlSerializer can read and write. Each getter for
 * an IntegerType, DoubleType or DoubleUnitType value tags that value through SetResourceContext
 * with this object's runtime type and the property name before returning it. The two enum
 * properties each pair with a Specified flag, which XmlSerializer uses to decide whether the enum
 * is written. The list properties are plain auto-properties that start as null, so callers must
 * assign a list before adding items.
 */
using System;
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using System.Xml.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
	public class DaParam : NonIdentParamBaseType, IDaParam
	{
		private IntegerType calibrationLevelField;
		private IntegerType orderNoField;
		private ResponseFactorUpdateEnum responseFactorUpdateField;
		/// <summary>
		/// Set to true by the ResponseFactorUpdate setter and otherwise changed only through
		/// ResponseFactorUpdateSpecified.
		/// </summary>
		private Boolean responseFactorUpdateFieldSpecified;
		private DoubleType responseFactorUpdateWeightField;
		private RetentionTimeUpdateEnum retentionTimeUpdateField;
		private Boolean retentionTimeUpdateFieldSpecified;
		private DoubleType retentionTimeUpdateWeightField;
		private DoubleUnitType sampleAmountField;

		public IntegerType CalibrationLevel
		{
			get
			{
				// The context is attached on every read, not on assignment. GetType() returns the
				// most derived type, so a subclass tags the value with its own type.
				if (this.calibrationLevelField != null)
					((ValueBaseType)this.calibrationLevelField).SetResourceContext(this.GetType(), "CalibrationLevel");
				return this.calibrationLevelField;
			}
			set
			{
				this.calibrationLevelField = value;
			}
		}

		/// <summary>
		/// Items are written as repeated CalibrationStandard elements directly under the parent,
		/// with no wrapping list element. A null list writes nothing.
		/// </summary>
		[XmlElement("CalibrationStandard")]
		public List<StandardCompoundAmountType> CalibrationStandards
        {
            get;
            set;
		}

		[XmlElement("DilutionFactor")]
		public List<CorrectionFactorType> DilutionFactors
        {
			get;
			set;
		}

		[XmlElement("InternalStandard")]
		public List<StandardCompoundAmountType> InternalStandards
        {
			get;
			set;
		}

		[XmlElement("Multiplier")]
		public List<CorrectionFactorType> Multipliers
        {
			get;
			set;
		}

		public IntegerType OrderNo
		{
			get
			{
				if (this.orderNoField != null)
					((ValueBaseType)this.orderNoField).SetResourceContext(this.GetType(), "OrderNo");
				return this.orderNoField;
			}
			set
			{
				this.orderNoField = value;
			}
		}

		public ResponseFactorUpdateEnum ResponseFactorUpdate
		{
			get
			{
				return this.responseFactorUpdateField;
			}
			set
			{
				// Any assignment marks the value as specified, even the enum's default value, so
				// the element is then written.
				this.responseFactorUpdateField = value;
				this.responseFactorUpdateFieldSpecified = true;
			}
		}

		/// <summary>
		/// Follows XmlSerializer's Specified convention: while this is false, ResponseFactorUpdate
		/// is left out of the XML even if it holds a value. XmlIgnore keeps the flag itself out of
		/// the output.
		/// </summary>
		[XmlIgnore()]
		public Boolean ResponseFactorUpdateSpecified
		{
			get
			{
				return this.responseFactorUpdateFieldSpecified;
			}
			set
			{
				this.responseFactorUpdateFieldSpecified = value;
			}
		}

		public DoubleType ResponseFactorUpdateWeight
		{
			get
			{
				if (this.responseFactorUpdateWeightField != null)
					((ValueBaseType)this.responseFactorUpdateWeightField).SetResourceContext(this.GetType(), "ResponseFactorUpdateWeight");
				return this.responseFactorUpdateWeightField;
			}
			set
			{
				this.responseFactorUpdateWeightField = value;
			}
		}

		public RetentionTimeUpdateEnum RetentionTimeUpdate
		{
			get
			{
				return this.retentionTimeUpdateField;
			}
			set
			{
				// Uses the same specified-flag handling as ResponseFactorUpdate, paired with
				// RetentionTimeUpdateSpecified.
				this.retentionTimeUpdateField = value;
				this.retentionTimeUpdateFieldSpecified = true;
			}
		}

		[XmlIgnore()]
		public Boolean RetentionTimeUpdateSpecified
		{
			get
			{
				return this.retentionTimeUpdateFieldSpecified;
			}
			set
			{
				this.retentionTimeUpdateFieldSpecified = value;
			}
		}

		public DoubleType RetentionTimeUpdateWeight
		{
			get
			{
				if (this.retentionTimeUpdateWeightField != null)
					((ValueBaseType)this.retentionTimeUpdateWeightField).SetResourceContext(this.GetType(), "RetentionTimeUpdateWeight");
				return this.retentionTimeUpdateWeightField;
			}
			set
			{
				this.retentionTimeUpdateWeightField = value;
			}
		}

		[XmlElement("RunType")]
		public List<RunTypeAndReplicationType> RunTypes
        {
			get;
			set;
		}

		public DoubleUnitType SampleAmount
		{
			get
			{
				// Uses the same tagging as the other value getters. This call goes through the
				// DoubleUnitType reference directly rather than through a cast to ValueBaseType.
				if (this.sampleAmountField != null)
					this.sampleAmountField.SetResourceContext(this.GetType(), "SampleAmount");
				return this.sampleAmountField;
			}
			set
			{
				this.sampleAmountField = value;
			}
		}
	}
}
