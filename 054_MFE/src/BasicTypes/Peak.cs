/*
 * Holds a peak's location, height and a byte of flag bits describing its quality. Saturated and
 * Overlapping each read one bit from QualityCode, which subclasses may override.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
	public class Peak
	{
		protected float _height;
		protected double _locationInSpectrum;
		protected Tag m_qualityCode;
		public Peak()
		{
		}
		public Peak(double loc, float height, Tag qualityCode)
		{
			_locationInSpectrum = loc;
			_height = height;
			m_qualityCode = qualityCode;
		}

		public virtual Peak.Tag QualityCode { get { return m_qualityCode; } }

		/// <summary>
		/// Sets the given bits and keeps the others; RemoveTag clears only the given bits.
		/// </summary>
		public void PutTag(Tag tag)
		{
			m_qualityCode = (Tag)(byte)((byte)m_qualityCode | (byte)tag);
		}
		public void RemoveTag(Tag tag)
		{
			m_qualityCode = (Tag)(byte)((byte)m_qualityCode & ~(byte)tag);
		}
		internal static bool CodeForSaturated(Tag code) { return ((byte)code & (byte)Tag.Saturated) != 0; }
		internal static bool CodeForOverlapping(Tag code) { return ((byte)code & (byte)Tag.MzOverlapping) != 0; }

		public bool Saturated { get { return CodeForSaturated(QualityCode); } }
		public bool Overlapping { get { return CodeForOverlapping(QualityCode); } }

		public virtual double Location { get { return _locationInSpectrum; } }
		public virtual float Height { get { return _height; } set { _height = value; } }
		public virtual double Intensity { get { return Height; } }


		/// <summary>
		/// Bits combine. Saturation and InterferencedByOverlappingIsobarics are aliases of
		/// Saturated and MzOverlapping, and Forbiden has all eight bits set.
		/// </summary>
		[Flags]
		public enum Tag : byte
		{
			Normal = 0,
			StatisticsOnConstituentNeeded = 0x80,
			Saturated = 0x01,
			MzOverlapping = 0x02,
			PotentialDetectorRing = 0x4,
			Reserved = 0x08,
			Fitted = 0x10,
			ConstituentsChanged = 0x20,
			Saturation = Saturated,
			InterferencedByOverlappingIsobarics = MzOverlapping,
			Forbiden = 0xff
		}

	}
}
