/*
 * Base for elemental composition models. Subclasses supply per-dalton element counts, a peak-width
 * factor, a mass-defect model and missing-peak limits, and these methods turn them into isotope
 * patterns, carbon count ranges and mass checks for a given mass. CreateModel picks the subclass
 * from an IsotopeCharacter.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using IsotopePatternCalculator;
using Mathematics;
using Mfe;

namespace Biochemistry
{
    public abstract class CompositionModel
    {
        protected abstract IList<float> MaxMissingPeakCounts { get; }
        public abstract float A2DominatingMass { get; }
        public abstract RangeDouble CarbonMassFractionRange { get; }
        public abstract float GetIsotopeMassOffset(int isotopeIndex, float m0);
        protected abstract MassDefectModel DefectModel { get; }
        protected abstract Dictionary<byte, float> ElementCountsPerMass { get; }
        protected abstract float SquaredMassSDPerDa { get; }

        public static CompositionModel CreateModel(IsotopeCharacter isotopeCharacter)
        {
            CompositionModel compositionModel = null;
            // Characters other than Averagine and Glycan yield null.
            switch(isotopeCharacter)
            {
                case IsotopeCharacter.Averagine: compositionModel = new Averagine(); break;
                case IsotopeCharacter.Glycan:    compositionModel = new GlycanModel(); break;
            }
            return compositionModel;
        }
        public int GetMaxMissingLeadingPeakAllowrance(double mass)
        {
            IList<float> allowances = MaxMissingPeakCounts;
            int result = -1;
            int n, opCount = allowances.Count;
            // Returns the index of the first threshold above the mass, and beyond the last
            // threshold adds one per A2DominatingMass. With Averagine's 3000/10000/16000/18000 and
            // 2000, mass 5000 gives 1 and mass 20000 gives 4 + 2000/2000 = 5. An empty threshold
            // list would throw on the last-element read.
            for(n = 0; n < opCount; n++)
            {
                if(mass < allowances[n])
                {
                    result = n;
                    break;
                }
            }
            if(result < 0)
            {
                float dom = allowances[opCount-1];
                result = opCount + (int)((mass - dom) / A2DominatingMass);
            }
            return result;
        }

        public RangeInt GetCarbonRange(double mass)
        {
            RangeDouble carbonRange = CarbonMassFractionRange;
            // Divides the carbon mass by 12 Da per atom and truncates: 1200 Da with an upper
            // fraction of 0.9 allows at most 90 carbons.
            int min = (int)((mass * carbonRange.Min) / 12d);
            int max = (int)((mass * carbonRange.Max) / 12d);
            return new RangeInt(min, max);
        }
        public bool AllowsMass(double mass)
        {
            double massDefect;
            return DefectModel.AllowsMass(mass, out massDefect);
        }

        public SpectralPeak[] CalculateIsotopePattern(double m0)
        {
            var elementCount = GetElementCounts(m0);
            var peakCount = GetPeakCount(m0);
            return IsotopePatternCalculatorAlgebra.CalculateIsotopePattern(elementCount, peakCount, m0);
        }

        private int GetPeakCount(double m0)
        {
            // Pattern length grows with the square root of mass: Averagine at 1000 Da gives 10 *
            // sqrt(1.704) = 13.05, so 14 peaks.
            double peakWidth = 10*Math.Sqrt(1d + m0 * this.SquaredMassSDPerDa);
            return 1+(int)peakWidth;
        }
        private Dictionary<byte, float> GetElementCounts(double m0)
        {
            Dictionary<byte, float> perMass = this.ElementCountsPerMass;
            Dictionary<byte, float> elementCount = new Dictionary<byte, float>(perMass.Count);
            byte[] elements = new byte[perMass.Count];
            // Keys are copied to an array first, and each count scales linearly with m0.
            perMass.Keys.CopyTo(elements, 0);
            foreach(byte element in elements)
                elementCount.Add(element, perMass[element] * (float)m0);
            return elementCount;
        }

        public IIsotopePattern GetIsotopePattern(double m0,
            IsotopePatternCalculatorParameters userParameter)
        {
            Dictionary<byte, float> elementCount = GetElementCounts(m0);
            int peakCount = GetPeakCount(m0);
            return new IsotopePatternCalculatorAlgebra(elementCount, peakCount, m0, userParameter);
        }

        public double GetAverageMassFromLowestMass(double lowestMass)
        {
            SpectralPeak[] peaks = this.CalculateIsotopePattern(lowestMass);
            double sum = 0, mom = 0;
            float sig;
            foreach(SpectralPeak peak in peaks)
            {
                sig = peak.Height;
                mom += sig * peak.CentroidMZ;
                sum += sig;
            }
            // Returns the height-weighted mean m/z of the pattern computed from the lowest mass; a
            // zero total height gives NaN.
            return mom / sum;
        }

        public float CarbonMassFraction
        { get 
            {
                Dictionary<byte, float> elementCount = this.ElementCountsPerMass;
                // Multiplies carbon atoms per dalton by 12 Da per atom; models without carbon
                // report 0.
                if(elementCount.ContainsKey(6))
                    return elementCount[6] * 12;
                return 0;
            }
        }
    }
}
