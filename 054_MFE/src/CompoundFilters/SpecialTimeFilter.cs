/*
 * Passes a compound only when its retention time satisfies the shared special-value check against
 * this filter's parameter. The nested Parameter supplies that check's tolerance coefficients and
 * the XML names for time lists and ranges.
 */
using BasicTypes;

namespace CompoundFilters
{
	public class SpecialTimeFilter : CommutableFilter
	{
		private Parameter m_parameter;

		public SpecialTimeFilter(Parameter parameter) : base(parameter)
		{
			m_parameter = parameter;
		}

		protected override Decision RunFilter(IFilterable compound)
		{
			if (!SpecialValueFilterParameter.RunFilter(compound.RetentionTime, m_parameter))
				return Decision.Block;

			return Decision.Pass;
		}

		public class Parameter : SpecialValueFilterParameter
		{
			#region SpecialValueFilter implementation

			protected override void Initialize()
			{
				// Sets two tolerance coefficients on the inherited field, which the base class
				// uses.
				m_toleranceCoefficients = new double[2] { 0.0, 0.3 };
			}
			protected override string Title
			{
				get { return "SpecialTimeFilter"; }
			}
			/// <summary>
			/// The member names keep the base class's mass wording, but the values they return are
			/// time-based XML names.
			/// </summary>
			protected override string anMassListLength
			{
				get
				{
					return "TimeListLength";
				}
			}
			protected override string anMassListElement
			{
				get
				{
					return "TimeListElement_";
				}
			}

			protected override string anMassRangeElement
			{
				get
				{
					return "TimeRangeElement_";
				}
			}
			#endregion
		}
	}


}
