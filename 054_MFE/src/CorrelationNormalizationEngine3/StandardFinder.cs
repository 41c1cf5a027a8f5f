/*
 * Locates each user calibrant in every sample. For each standard in turn, FindStandard searches
 * each sample's objects inside the mass and time windows given by the error functions and returns
 * the most intense match. Find succeeds only if every standard is found in every sample, and for
 * each standard it records an array of matches indexed by sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CorrelationNormalizationEngine3
{
    class StandardFinder
    {
        /// <summary>
        /// Throws on a null or empty standard list. At the first standard missing from some sample
        /// it stops and returns false, and the output then holds only the standards completed
        /// before that one. A calibrant that appears twice makes Dictionary.Add throw.
        /// </summary>
        public static Boolean Find(IList<ICollection<ICorrelatableObject>> data, ICollection<Calibrant> userStandards, IFunction timeError, IFunction massError,
                                    out IDictionary<Calibrant, IList<ICorrelatableObject>> standards)
        {
            Int32 standardCount = (userStandards == null) ? 0 : userStandards.Count;

            if (standardCount == 0)
            {
                throw new Exception();
            }

            Int32 sampleCount = data.Count;

            standards = new Dictionary<Calibrant, IList<ICorrelatableObject>>(standardCount);

            
            Boolean result = true;
            foreach (Calibrant standard in userStandards)
            {
                ICorrelatableObject[] theSamples = new ICorrelatableObject[sampleCount];
                for (Int32 sample = 0; sample < sampleCount; sample++)
                {
                    ICorrelatableObject anObject = FindStandard(data[sample], timeError, massError, standard);

                    if (anObject == null)
                    {
                        result = false; 
                        break;
                    }

                    theSamples[sample] = anObject;
                }

                if (result == false)
                {
                    break;
                }


                standards.Add(standard, theSamples);
            }

            return result;
        }


        private static ICorrelatableObject FindStandard(
                                    ICollection<ICorrelatableObject> compounds, IFunction timeError, IFunction massError, Calibrant standard)
        {
            Single deltaT = (Single)timeError.Y(standard.Time);
            Double deltaM = massError.Y(standard.Mass);

            // Windows are centred on the standard. For example, Time 10 with timeError.Y(10) = 0.2
            // accepts 9.8 to 10.2 inclusive, and Mass 300 with massError.Y(300) = 0.01 accepts
            // 299.99 to 300.01.
            Single minTime = standard.Time - deltaT;
            Single maxTime = standard.Time + deltaT;

            Double minMass = standard.Mass - deltaM;
            Double maxMass = standard.Mass + deltaM;
            String standardName = standard.IdName;

            Int32 compoundCount = compounds.Count;

            Double max = 0.0;
            ICorrelatableObject winner = null;
            HashSet<ICorrelatableObject> matches = new HashSet<ICorrelatableObject>();

            foreach (ICorrelatableObject compound in compounds)
            {
                // The set holds each winner so far, so an object listed twice in compounds is not
                // reconsidered.
                if (matches.Contains(compound))
                {
                    continue;
                }

                // A non-empty IdName requires an exact name match besides the windows; an empty
                // name matches on mass and time alone.
                if (standardName != String.Empty)
                {
                    if (compound.IdName != standardName)
                    {
                        continue;
                    }
                }

                if (compound.Mass < minMass)
                    continue;

                if (compound.Mass > maxMass)
                    continue;

                if (compound.Time < minTime)
                    continue;

                if (compound.Time > maxTime)
                    continue;

                // max starts at 0, so an object with negative intensity never wins; among equal
                // intensities the later one wins because only a strictly smaller value is skipped.
                if (compound.Intensity < max)
                    continue;

                max = compound.Intensity;
                winner = compound;
                matches.Add(compound);

            }

            return winner;
        }
    }
}
