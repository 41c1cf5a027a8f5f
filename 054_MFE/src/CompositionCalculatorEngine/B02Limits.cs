/*
 * Supplies per-element count and weight-fraction limits for formula generation as functions of
 * neutral mass. MaxCount converts the weight fraction from MaxWtFraction into an atom count using
 * a cached element mass, and MinCount sets floors for carbon and hydrogen only. The m_original
 * flag selects between two sets of thresholds in the carbon, fluorine and hydrogen rules.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CompositionCalculatorEngine
{
    internal class B0201Limits : IChemicalElementLimits
    {
        public B0201Limits(MassIsotopeChoice massChoice)
        {
            m_istotopeChoice = massChoice;
        }

        private const double SufficientLarge = 200.0;
        private const double ExtremeLarge = 600.0;

        /// <summary>
        /// Never assigned in this class, so it keeps its default of false and each rule takes its
        /// second branch.
        /// </summary>
        private bool m_original;
        private MassIsotopeChoice m_istotopeChoice;
        private Dictionary<string, double> m_elementMass = new Dictionary<string, double>();

        #region IChemicalElementLimits Members

        int IChemicalElementLimits.MinCount(string elementSymbol, double neutralMass)
        {
            switch(elementSymbol)
            {
                case "C": return this.MinCCount(neutralMass);
                case "H": return this.MinHCount(neutralMass);
            }
            // Elements other than C and H have no minimum.
            return 0;
        }

        int IChemicalElementLimits.MaxCount(string elementSymbol, double neutralMass)
        {
            float weightFraction = 
                ((IChemicalElementLimits)this).MaxWtFraction(elementSymbol,neutralMass);
            // With the default fractions, carbon at 500 Da allows 0.96 * 500 / 12 = 40 atoms if
            // the carbon mass is 12. Unlisted elements use a fraction of 1, the whole mass.
            double maxCount = weightFraction * neutralMass / this.AtomMass(elementSymbol);
            return (int)maxCount;
        }

        float IChemicalElementLimits.MaxWtFraction(string elementSymbol, double neutralMass)
        {
            switch(elementSymbol)
            {
                case "C" :  return MaxC(neutralMass);
                case "H":   return MaxH(neutralMass);
                case "Br":  return MaxBr(neutralMass);
                case "F" :  return MaxF(neutralMass);
                case "N" :  return MaxN(neutralMass);
                case "Na":  return MaxNa(neutralMass);
                case "O" :  return MaxO(neutralMass);
                case "S" :  return MaxS(neutralMass);
            }
            return 1.0f; //Indicating no limit
        }

        #endregion

        private double AtomMass(string elementSymbol)
        {
            // Each symbol's mass is looked up once and then cached; a failed lookup rethrows and
            // caches nothing.
            if(! m_elementMass.ContainsKey(elementSymbol))
            {
                try
                {
                    double mass = 0.0;
                    // Bracketed symbols other than [2H] and [13C] use the mass of their base element.
                    if(elementSymbol == "[2H]")
                        mass = PeriodicTable.GetMass("H", 1);
                    else if(elementSymbol == "[13C]")
                        mass = PeriodicTable.GetMass("C", 1);
                    else if(! elementSymbol.Contains("["))
                    {
                        if(m_istotopeChoice == MassIsotopeChoice.Monoisotopic)
                            mass = PeriodicTable.GetMass(elementSymbol, 0);
                        else
                            mass = PeriodicTable.GetMass(elementSymbol, 1);
                    }
                    else
                    {
                        // Strips the brackets and then any leading digits, so [15N] becomes N and
                        // takes index 0.
                        string baseSymbol = elementSymbol.Trim('[', ']').TrimStart("0123456789".ToCharArray());
                        mass = PeriodicTable.GetMass(baseSymbol, 0);
                    }
                    m_elementMass.Add(elementSymbol, mass);
                }
                catch
                { throw;
                }
            }
            return m_elementMass[elementSymbol];
        }

        private float MaxC(double compoundMass)
        {
            if(m_original)
            {
                float result = 0.90f;
                if(compoundMass < 100.0f) result = 0.93f;
                return result;
            }
            return 0.96f;
        }

        private float MaxBr(double compoundMass)
        { return 0.9f; }

        private float MaxH(double compoundMass)
        {
            double massC12 = PeriodicTable.GetMass((byte)1, (byte)0);
            double massC13 = PeriodicTable.GetMass("C", 0);
            double massH1 = 2.0 * massC12;

            double numItems1 = 2.0* massC12;

            // The fraction tends to 2a / (2a + b) for large masses, where a is massC12 and b is
            // massC13 as read above.
            double numItems2 = massH1 + (compoundMass - numItems1) *
                              (2.0 * massC12) / (2.0 * massC12 + massC13);

            return (float)(numItems2 / compoundMass);
        }

        /// <summary>
        /// Masses up to and including SufficientLarge (200 Da) get the looser cap, and heavier ones
        /// the tighter cap.
        /// </summary>
        private float MaxO(double compoundMass)
        { return (compoundMass <= SufficientLarge) ? 0.90f : 0.58f; }

        private float MaxNa(double compoundMass)
        { return (compoundMass <= SufficientLarge) ? 0.30f : 0.15f; }

        private float MaxN(double compoundMass)
        { return (compoundMass <= SufficientLarge) ? 0.90f : 0.54f; }

        private float MaxS(double compoundMass)
        { return (compoundMass <= SufficientLarge) ? 0.70f : 0.55f; }

        private float MaxF(double compoundMass)
        {
            if(m_original)
                return (compoundMass <= SufficientLarge) ? 0.70f : 0.52f;
            return (compoundMass <= ExtremeLarge) ? 0.70f : 0.52f;
        }

        private int MinCCount(double compoundMass)
        {
            int count = 0;
            // The ranges overlap between 340 and 350, where the first branch wins with 2. From 350
            // to below 375 the count is 3, exactly 375 gives 0, and above 375 the floor is about
            // 1% of the mass in carbons, so 500 Da needs 5.
            if(compoundMass > 300.0 && compoundMass < 350.0)
                count = 2;
            else if(compoundMass > 340.0 && compoundMass < 375.0)
                count = 3;
            else if(compoundMass > 375.0)
                { count = (int)Math.Ceiling(0.12f * compoundMass / 12.0); }
            return count;
        }

        private int MinHCount(double compoundMass)
        {
            int count = 0;
            if(m_original)
            {
                if(compoundMass > 300.0 && compoundMass < 350.0)
                    count = 2;
                else if(compoundMass > 340.0 && compoundMass < 375.0)
                    count = 3;
                else if(compoundMass > 375.0)
                    { count = (int)Math.Ceiling(0.008f * compoundMass / 1.008); }
            }
            else if(compoundMass > ExtremeLarge)
            { count = (int)Math.Ceiling(0.008f * compoundMass / 1.008); }
            return count;
        }
    }
}
