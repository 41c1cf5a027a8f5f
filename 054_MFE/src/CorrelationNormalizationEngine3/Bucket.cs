/*
 * Pairs a list of normalized objects with the standard usage that applies to them and exposes both
 * through the IBucket properties.
 */
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using static Agilent.MassSpectrometry.DataAnalysis.CnEngine;

namespace CorrelationNormalizationEngine3
{
	internal class Bucket : IBucket
	{
		public IList<INormalizedObject> ObjectList
		{
			get { return m_objects; }
		}

		public StandardUsage StandardType
		{
			get { return m_standardType; }
		}

		internal Bucket(IList<INormalizedObject> objects, StandardUsage standardType)
		{
			m_objects = objects;
			m_standardType = standardType;
		}

		internal Bucket(IList<INormalizedObject> objects)
		{
			// The standard type keeps its default value here. The list is held by reference, so
			// changes made through ObjectList reach the caller's list.
			m_objects = objects;
		}

		IList<INormalizedObject> m_objects;
		StandardUsage m_standardType;
	}
}
