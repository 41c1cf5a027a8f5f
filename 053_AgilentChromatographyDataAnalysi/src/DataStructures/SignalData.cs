/*
 * Base for the signal classes: it owns the sample values and a cached minimum and maximum, with
 * default time members that the derived classes override. Assigning samples through YValues drops
 * the cached range, and the next read of SignalMin or SignalMax rebuilds it with UpdateYRange.
 * Count is the length of the value array, which the derived time calculations rely on.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
	using System;
	using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

	[Serializable]
	public class SignalData : ISignalData
	{
		private TimeUnitType m_XUnitType;
		private TimeUnitType m_SignalUnitType;
		private string m_XUnits;
		private string m_YUnits;
		private Range m_SignalRange;
		private double[] m_SignalValues;

		public SignalData()
		{
			string empty = "";
			m_XUnits = empty;
			m_YUnits = empty;
			// Starts empty, so Count is 0 until samples are set.
			m_SignalValues = new double[0];
			m_XUnitType = TimeUnitType.Unknown;
			m_SignalUnitType = TimeUnitType.Unknown;
			// The first YValues assignment clears this range so it is recomputed from real
			// samples.
			m_SignalRange = new Range();
		}

		public virtual double SignalValue
		{
			get { return -1.0; }
		}

		public virtual double XValue
		{
			get { return -1.0; }
		}

		public virtual int LeftIndex
		{
			get { return -1; }
		}

		public virtual int Count
		{
			get { return m_SignalValues.Length; }
		}

		public virtual TimeUnitType XUnitType
		{
			get { return m_XUnitType; }
			set { }
		}

		public virtual string XUnits
		{
			get { return m_XUnits; }
			set { }
		}

		public virtual string YUnits
		{
			get { return m_YUnits; }
			set { }
		}

		public virtual double SignalMin
		{
			get
			{
				// Null means the samples were replaced since the range was last computed.
				if (null == m_SignalRange)
				{
					UpdateYRange();
				}
				return m_SignalRange.Min;
			}
		}

		public virtual double SignalMax
		{
			get
			{
				if (null == m_SignalRange)
				{
					UpdateYRange();
				}
				return m_SignalRange.Max;
			}
		}

		public virtual double XMin
		{
			get { return 0.0; }
		}

		public virtual double XMax
		{
			get { return 0.0; }
		}

		public virtual double this[int Index]
		{
			get
			{
				double[] values = m_SignalValues;
				// The getter checks bounds itself and throws IndexOutOfRangeException for any
				// index outside the array.
				if (Index >= 0 && Index < values.Length)
				{
					return values[Index];
				}
				throw new IndexOutOfRangeException();
			}
			set
			{
				m_SignalValues[Index] = value;
			}
		}

		public virtual double[] SignalValues
		{
			get { return m_SignalValues; }
			set { }
		}

		public virtual double[] XValues
		{
			get { return new double[0]; }
			set { }
		}

		internal void UpdateYRange()
		{
			double[] values = m_SignalValues;
			int count = values.Length;
			// An empty signal gives a range of 0 to 0. Example: {3, 1, 5} starts at 3, lowers min
			// to 1, then raises max to 5; else-if is enough because a value below min cannot also
			// exceed max.
			double min = count > 0 ? values[0] : 0.0;
			double max = min;
			for (int i = 1; i < count; i++)
			{
				double value = values[i];
				if (value < min)
				{
					min = value;
				}
				else if (value > max)
				{
					max = value;
				}
			}
			m_SignalRange = new Range(min, max);
		}

		internal double[] YValues
		{
			get { return m_SignalValues; }
			set
			{
				m_SignalValues = value;
				// Clears the cache so the next SignalMin or SignalMax read recomputes it.
				m_SignalRange = null;
			}
		}
	}
}
