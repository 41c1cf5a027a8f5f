/*
 * Converts an acquisition compound's triggered MRM transitions to and from a text list such as
 * "100.5-50.2,200-80". GetTriggeredTransitions writes each transition as its first and second m/z
 * joined by '-', with ',' between transitions. ParseTriggeredTransitions splits that text back
 * into Transition objects using the invariant culture, matching how the text was written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class TriggeredTransitions
    {
        private static char[] TRANSITION_LIST_SEPARATOR = new char[] { ',' };
        private static char[] MZ_SEPARATOR = new char[] { '-' };

        public static string GetTriggeredTransitions(IAcquisitionCompound compound)
        {
            // Returns null, not an empty string, when the time segment has no triggered MRMs for
            // this compound name.
            List<MRMScanElement> scanElementList = compound.TimeSegment.GetTriggeredMRMs(compound.Name);
            if (scanElementList.Count == 0)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            bool isFirst = true;
            foreach (MRMScanElement scanElement in scanElementList)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    // The flag puts the separator before every element except the first, so the
                    // list has no leading or trailing comma.
                    sb.Append(TRANSITION_LIST_SEPARATOR);
                }
                // The numbers are formatted with the invariant culture, so the decimal
                // separator is always '.' and the list can be split back apart correctly.
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", scanElement.Ms1mz);
                sb.Append(MZ_SEPARATOR);
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", scanElement.Ms2mz);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Entries that don't split into exactly two parts, or whose parts fail to parse, are
        /// dropped silently: "100-50,abc,200-80-1" yields one transition, and an empty string
        /// yields an empty list.
        /// </summary>
        internal static List<Transition> ParseTriggeredTransitions(string triggeredTransitions)
        {
            List<Transition> transitionList = new List<Transition>();

            string[] transitionAnnotationArray = triggeredTransitions.Split(TRANSITION_LIST_SEPARATOR);

            foreach (string transitionAnnotation in transitionAnnotationArray)
            {
                string[] mzArray = transitionAnnotation.Split(MZ_SEPARATOR);
                double mz1;
                double mz2;
                if (mzArray.Length == 2
                    && Double.TryParse(mzArray[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mz1)
                    && Double.TryParse(mzArray[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mz2))
                {
                    transitionList.Add(new Transition(mz1, mz2));
                }
            }
            return transitionList;
        }
    }
}
