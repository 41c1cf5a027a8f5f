/*
 * Provides helpers for ion species and theoretical spectra: a cached list of default species in
 * shorthand form, species validation by parsing, and synthesis of an isotope pattern into a
 * SpectrumTransfer of m/z and height arrays. Parsing and the isotope calculation are done by
 * SpeciesDefinition, Molecule and MSCalculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIModel;

using Agilent.MassSpectrometry.DataAnalysis;

using Tracing = System.Diagnostics.Trace;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class SpectrumUtils
    {  
        const string CatError   = "[ERROR] SpectrumUtils";
        const string CatWarning = "[WARNING] SpectrumUtils";

        /// <summary>
        /// Filled on the first call to GetDefaultAvailableSpecies; later calls return this same
        /// array instance.
        /// </summary>
        static string[] _defaultAvailableSpecies = null;

        private SpectrumUtils()
        {
        }

        public static string[] GetDefaultAvailableSpecies()
        {
            if (null != _defaultAvailableSpecies)
            {
                return _defaultAvailableSpecies;
            }
            
            // Positive-mode species come first, then negative-mode ones; each is parsed and stored
            // in shorthand form, so this order is the order of the returned array.
            string[] speciesFormulas = new string[]
            {
                "M*+", "(M+H)+", "(M+Na)+", "(M+K)+", "(M+NH4)+",
                "M*-", "(M-H)-", "(M+Cl)-", "(M+Br)-", "(M+HCOO)-", "(M+CH3COO)-", "(M+CF3COO)-",
            };

            List<string> result = new List<string>();
            for (int i = 0; i < speciesFormulas.Length; ++i)
            {
                var def = SpeciesDefinition.Parse(speciesFormulas[i]);
                result.Add(def.ShorthandSpeciesFormula);
            }
            
            _defaultAvailableSpecies = result.ToArray();
            return _defaultAvailableSpecies;
        }

        public static string[] GetDefaultUsedSpecies()
        {
            return new string[] { "M+H" };
        }

        public static void ValidateSpecies(string species)
        {
            // Nothing is returned; an invalid species shows only through any exception Parse
            // raises.
            SpeciesDefinition.Parse(species);
        }

        /// <summary>
        /// Calculate theoretic isotope pattern.
        /// </summary>
        public static SpectrumTransfer SynthesizeSpectrum( string informula, string speciesFormula )
        {
            Molecule molec = Molecule.Parse(informula);
            if (null == molec)
            {
                Tracing.WriteLineIf(ts.TraceWarning, "Invalid formula: " + informula, CatWarning);
                return null;
            }
            
            string compactFormula = Molecule.CompactFormula(molec.Formula);
            // An empty compact formula yields null, just as a formula that Molecule.Parse rejects
            // does.
            if ( string.IsNullOrEmpty(compactFormula) )
            {
                return null;
            }

            ISpeciesDefinition speciesDefinition = null;
            // A null or empty species uses a default-constructed SpeciesDefinition instead of
            // being parsed.
            if ( string.IsNullOrEmpty(speciesFormula) )
            {
                speciesDefinition = new SpeciesDefinition();
            }
            else
            {
                speciesDefinition = SpeciesDefinition.Parse(speciesFormula);
            }

            var isoPattern = MSCalculator.CalculateIsotopePattern(compactFormula, speciesDefinition, null);

            int pointCount = isoPattern.Peaks.Count();
            double[] xs = new double[pointCount];
            double[] ys = new double[pointCount];
            // Each peak becomes one point, with its centroid m/z as x and its height as y, kept in
            // the pattern's peak order.
            for (int i = 0; i < pointCount; ++i)
            {
                xs[i] = isoPattern.Peaks[i].CentroidMZ;
                ys[i] = isoPattern.Peaks[i].Height;
            }

            return new SpectrumTransfer(xs, ys, null);
        }
    }
}
