using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using Mfe;

namespace MFE.CorrelationNormalizationEngine
{
    /// <summary>
    /// This class does alignment of retention times across samples, either
    /// automatically or by using standards.
    /// </summary>
    class TimeCorrector
    {
        public TimeCorrector() { }
        /// <param name="timeRange">A collection of 2 elements, start and end default times.</param>
        /// <param name="standards">Calibrants to be used to align samples. This could also be null.</param>
        /// <param name="choice">Enumeration to define what type of alignment should be done.
        /// Choice of automatic, alignment to standards or none.</param>
        public static void Correct( System.Collections.IList[] data, RangeDouble timeRange, IFunction timeError,
                    IFunction massError, Bucket[] standards,
                    Mfe.ObjectCorrelator.TimeCorrectionChoice choice )
        {
            // Any choice other than Auto or UseStandards leaves the data unchanged.
            switch ( choice )
            {
                case ObjectCorrelator.TimeCorrectionChoice.Auto :
                    CommonAlgorithms.RTShiftCorrector.SampleAlignment(data, massError, timeRange, timeError );
                    break;
                case ObjectCorrelator.TimeCorrectionChoice.UseStandards : 
                    CorrectUsingStandards(data,standards,timeRange);
                    break;

                default : 
                    return;
            }
        }

        

        /// <summary>
        /// Always 1, so the shift model is at most linear, whatever calibrants or time range are
        /// passed in.
        /// </summary>
        private static int DetermineMaxDegreeForTimeShift(
            IList<Bucket> calibrants,
            RangeDouble timeRange)
        {
            // this is the max degree of the time shift polynomial.
            // it depends on the total time span of elution.

            return 1;
        }

        /// <summary>
        /// Keeps only buckets whose usage includes time correction, in their original order.
        /// Buckets used only for abundance are dropped.
        /// </summary>
        private static IList<Bucket> ExtractCorrectionStandards( IList<Bucket> input ) 
        {
            List<Bucket> output = new List<Bucket>();
            foreach ( Bucket bucket in input ) 
            {
                switch ( bucket.StandardType ) 
                {
                    case ObjectCorrelator.StandardUsage.TimeOnly :
                    case ObjectCorrelator.StandardUsage.TimeAndAbundance :
                        output.Add( bucket );
                        break;
                }
            }
            return output;
            
        }

        private static void CorrectUsingStandards(
            System.Collections.IList[] objectLists,
            Bucket[] standards,
            RangeDouble timeRange)
        {
            IList<Bucket> standardBuckets = ExtractCorrectionStandards( standards );

            int maxDegree = DetermineMaxDegreeForTimeShift(standardBuckets,timeRange);

			int numberOfFiles = objectLists.Length;
			// Each file gets its own regression, fitted on the deviations of its standards
			// (measured time minus standard time) against the standard time. For example, a
			// standard at 5.0 found at 5.3 adds the point (5.0, 0.3).
			for(int ol = 0; ol < numberOfFiles ; ol++)
			{	// make a orthogonal polynomial
				Mathematics.Regression.ModelSpec dSpec = Mathematics.RegressionPolynomial.ModelSpecification;
				dSpec.spec["min degree N1"] = 0;
				dSpec.spec["max degree N2"] = maxDegree;
				Regression distance = new RegressionPolynomial( dSpec );
                float baseTime;
                foreach ( Bucket stndBucket in standardBuckets ) 
                {
                    baseTime = stndBucket.StandardTime;
                    distance.AddObservation(
                        (double) baseTime,
                        stndBucket.ObjectList[ol].GetTime( false ) - baseTime );
                }

				distance.Fit(0.0);	// no subradual

                foreach ( BasicTypes.IRTShiftable obj in objectLists[ol] ) 
                    obj.ShiftRT( distance, -1f );
			}

        }
    }
}
