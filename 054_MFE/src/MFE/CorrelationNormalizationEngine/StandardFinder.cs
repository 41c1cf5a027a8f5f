/*
 * Locates, in every sample, the compound that matches each user calibration standard and flags it
 * as a standard. FinderAndMarkStandards builds one Bucket per standard, sized to the number of
 * samples, then for each sample asks FindAndMarkStandard to pick a compound within a time and mass
 * window around that standard. Because matches are flagged as they are found and flagged compounds
 * are skipped, a compound is assigned to at most one standard, and standards earlier in the array
 * get first pick.
 */
using System;
using System.Collections.Generic;

namespace MFE.CorrelationNormalizationEngine
{
    /// <summary>
    /// Class <c>StandardFinder Class</c> finds the standards in the data samples and marks them.
    /// </summary>
    /// <remarks>
    /// Standards can be specified including only time correction or time correction
    /// and abundance correction.
    /// </remarks>
    /// 
    class StandardFinder
    {
        public struct CalibrationStandard
        {
            public Mfe.ObjectCorrelator.StandardUsage StandardUsage;
            public double Mass;
            public float Time;
        }

        public static bool FinderAndMarkStandards(
            System.Collections.IList[] data,
            CalibrationStandard[] userStandards,
            Agilent.MassSpectrometry.DataAnalysis.IFunction timeError,
            Agilent.MassSpectrometry.DataAnalysis.IFunction massError,
            out Mfe.Bucket [] standards)
        {
            int numStandards = ( userStandards == null ? 0 : userStandards.Length );

            // An empty or null standards array throws rather than returning false.
            if ( numStandards == 0 )
                throw new Exception();

            standards = new Mfe.Bucket[numStandards];
            int numberOfDataSets = data.Length;
            for ( int nn = 0; nn < numStandards; nn++ )
            {
                CalibrationStandard u = userStandards[nn];
                standards[nn] = new Mfe.Bucket( numberOfDataSets, u.StandardUsage, u.Time );
            }

            bool success = true;
            for ( int rr = 0; rr < numberOfDataSets; rr++ )
            {
                IWorkObject[] compounds = ((IWorkObject[])data[rr]);
                for ( int cc = 0; cc < numStandards; cc++ )
                {
                    IWorkObject found = FindAndMarkStandard( compounds, timeError, massError, userStandards[cc] );
                    // A missing match makes the result false but the loop continues, and that
                    // sample's bucket slot is set from the null result.
                    if ( found == null )
                        success = false;
                    standards[cc].SetObject( rr, (Adapter)found );
                }
            }

            return success;
        }

        private static IWorkObject FindAndMarkStandard( 
            IList<IWorkObject> compounds,
            Agilent.MassSpectrometry.DataAnalysis.IFunction timeError,
            Agilent.MassSpectrometry.DataAnalysis.IFunction massError,
            CalibrationStandard standard ) 
        {
            // Each window is the standard's position plus or minus the error function evaluated
            // there; for example, time 5.0 with timeError.Y(5.0) = 0.2 accepts times 4.8 through
            // 5.2, bounds included.
            float timeWidth = (float)timeError.Y( standard.Time );
            double massWidth = massError.Y( standard.Mass  );
            float t1 = standard.Time  - timeWidth;
            float t2 = standard.Time  + timeWidth;
            double m1 = standard.Mass  - massWidth;
            double m2 = standard.Mass  + massWidth;
            int count = compounds.Count;
            double maxArea = 0;
            int iMax = -1;
            for ( int ii = 0; ii < count; ii++ ) 
            {
                IWorkObject compound = compounds[ii];
                if ( compound.IsStandard )
                    continue;
                if ( compound.YLocation < m1 || compound.YLocation > m2 )
                    continue;
                if ( compound.XLocation < t1 || compound.XLocation > t2 )
                    continue;
                // Among compounds inside both windows the most intense wins; since only smaller
                // values are skipped, a tie goes to the later compound, and a zero intensity still
                // qualifies.
                if ( compound.Intensity < maxArea )
                    continue;
                maxArea = compound.Intensity ;
                iMax = ii;
            }

            if ( iMax < 0 )
                return null;

            IWorkObject standardObject = (IWorkObject ) compounds[iMax];
            standardObject.IsStandard = true;
            return standardObject;
        }


    }
}
