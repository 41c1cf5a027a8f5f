/*
 * Orders identification results by merged overall score, ascending, so sorting puts the
 * lowest-scoring hit first.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Compare two aligned top-hits by their overall scores
    /// </summary>
    public class IdentificationResultsComparer : IComparer<IIdentificationResults>
    {
        #region IComparer<IIdentificationResults> Members

        public int Compare(IIdentificationResults x, IIdentificationResults y)
        {
            IMergedIDHitPlus hitX = x as IMergedIDHitPlus;
            IMergedIDHitPlus hitY = y as IMergedIDHitPlus;
            // If either result is not an IMergedIDHitPlus, the pair counts as equal rather than
            // throwing.
            if (hitX == null || hitY == null)
            {
                return 0;
            }
            double xScore = hitX.MergedIDHitOverallScore;
            double yScore = hitY.MergedIDHitOverallScore;
            // For example, 0.8 against 0.95 gives a negative result; double.CompareTo ranks NaN
            // below every number.
            return xScore.CompareTo(yScore);
        }
        #endregion
    }
}
