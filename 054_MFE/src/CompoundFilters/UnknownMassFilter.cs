/*
 * Selects compounds with no known mass: a compound passes when its lowest isotope mass is zero or
 * negative and is blocked otherwise. The nested Parameter holds the status to apply to such
 * compounds and reads and writes it as one XML attribute.
 */
using System;
using System.Xml;

using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
	public class UnknownMassFilter : CommutableFilter
	{
		private Parameter m_parameter;

		public UnknownMassFilter(Parameter p)
			: base(p)
		{
			m_parameter = p;
		}

		protected override Decision RunFilter(IFilterable obj)
		{
			// Interpret obj as a compound. Pass compounds that have an unknown mass.
			MfeCompound compound = obj as MfeCompound;

			// Only MfeCompound inputs are supported; any other filterable object raises an
			// exception instead of getting a decision.
			if (compound == null)
				throw new System.Exception("bug");

			if (compound.LowestIsotopeMass <= 0.0)
				return Decision.Pass;

			return Decision.Block;
		}

		public class Parameter : IFilterParameter
		{
			#region members

			// the status to apply to unknown mass compounds
			public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus m_status;

			// xml strings
			private const string Title = "UnknownMassFilter";
			private const string anStatus = "Status";

			#endregion	// members

			#region xml and bdb

			public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
			{
				get { return m_status; }
			}

			public XmlElement ToXml(XmlDocument doc)
			{
				XmlElement element = doc.CreateElement(Title);

				XmlAttribute ats = null;
				ats = doc.CreateAttribute(anStatus);
				// The status is written as its underlying byte value in decimal text, which
				// FromXml hands back to CompoundFilterXml.ParseStatus.
				ats.Value = ((byte)m_status).ToString();
				element.Attributes.Append(ats);

				return element;
			}

			public string Name
			{
				get { return Title; }
			}

			public void FromXml(XmlElement element)
			{
				XmlAttribute ats = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;

				// If the Status attribute is missing, the current status stays unchanged.
				if (ats != null)
					m_status = CompoundFilterXml.ParseStatus(ats.Value);
			}

			#endregion	// xml and bdb
		}
	}
}
