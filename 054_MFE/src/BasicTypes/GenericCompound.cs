/*
 * A minimal compound holding time, mass and abundance and exposing them through the
 * separation-object and filter interfaces. Height and Abundance return the same value, and both
 * retention and separation time return m_time. The filter-only peak width and quality score are
 * NaN, and ID is null.
 */
using System;
using Definitions;

namespace BasicTypes
{
    public class GenericCompound : IMass_TimeSeparatedObject, CompoundFilters.IFilterable
    {
        public GenericCompound(float time, double mass, float abundance)
        {
            m_time = time;
            m_mass = mass;
            m_abundace = abundance;
        }

        public double RetentionTime
        {
            get { return m_time; }
        }

        /// <summary>
        /// Explicit implementation, so these NaN values show only through
        /// CompoundFilters.IFilterable.
        /// </summary>
        double CompoundFilters.IFilterable.RetentionTimePeakWidth
        {
            get { return Double.NaN; }
        }

        float CompoundFilters.IFilterable.QualityScore
        {
            get { return Single.NaN; }
        }

        public double Mass
        {
            get { return m_mass; }
        }

        public double SeparationTime
        {
            get { return m_time; }
        }

        public double Height
        {
            get { return m_abundace; }
        }

        public double Abundance
        {
            get { return m_abundace; }
        }

        public string ID
        {
            get { return null; }
        }

        private float m_time;
        private double m_mass;
        private float m_abundace;

        

    }
}
