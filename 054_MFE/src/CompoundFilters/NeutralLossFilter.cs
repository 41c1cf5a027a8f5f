/*
 * Pairs compounds within a group whose lowest-isotope masses differ by one of a configured list of
 * neutral-loss values, within a mass tolerance. The nested Parameter holds the status, the loss
 * list and the tolerance, and reads and writes them as attributes of one XML element. The
 * constructor sorts the loss list ascending, which NeutralLossIs relies on to stop early. Filter
 * splits the group through FindNeutralLosses and returns either the paired or the unpaired
 * compounds, according to the status. While pairing, it writes nulls into the list it is given.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    // Filtering method for pairing up compounds (within a group) whose
    // masses differ by one of the user specified neutral losses, within
    // the given mass tolerance.
    //
    // The paired compounds are returned in one collection and the
    // remaining compounds in another; the filter status decides which
    // of the two is passed on.
    //
    internal class NeutralLossFilter
    {
        public class Parameter : IFilterParameter
        {
            const string Title = "MassPairFilter";

            const string anStatus = "Status";
            const string anListLength = "ListLength";
            const string anListElement = "ListElement_";
            const string anTolerance = "Tolerance";
            public FilterStatus m_status;
            public double[] m_neutralLossList;
            /// <summary>
            /// Default tolerance, in the same units as LowestIsotopeMass, applied as a
            /// plus-or-minus window around each loss value.
            /// </summary>
            public double m_massTolerance = 0.005;

            public NeutralLossFilter.Parameter Clone()
            {
                NeutralLossFilter.Parameter clone = new NeutralLossFilter.Parameter();
                clone.m_status = m_status;
                // The array is shared, not copied, so the constructor's in-place sort reorders it
                // for both the original and the clone.
                clone.m_neutralLossList = m_neutralLossList;
                clone.m_massTolerance = m_massTolerance;
                return clone;
            }

            public FilterStatus FilterStatus
            {
                get
                {
                    return m_status;
                }
            }
            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                // Status is written as its numeric byte value and read back through
                // CompoundFilterXml.ParseStatus.
                attribute.Value = ((byte)m_status).ToString();
                element.Attributes.Append(attribute);

                int listLength = m_neutralLossList == null ? 0 : m_neutralLossList.Length;

                attribute = doc.CreateAttribute(anListLength);
                attribute.Value = listLength.ToString();
                element.Attributes.Append(attribute);

                int i;
                for (i = 0; i < listLength; i++)
                {
                    // Elements are named ListElement_0 to ListElement_{n-1}, and FromXml reads
                    // exactly ListLength of them.
                    attribute = doc.CreateAttribute(anListElement + i);
                    attribute.Value = ((double)(m_neutralLossList[i])).ToString();
                    element.Attributes.Append(attribute);
                }

                attribute = doc.CreateAttribute(anTolerance);
                attribute.Value = m_massTolerance.ToString();
                element.Attributes.Append(attribute);

                return element;
            }
            public string Name { get { return Title; } }

            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = null;

                attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                int listLength = 0;

                attribute = element.Attributes.GetNamedItem(anListLength) as XmlAttribute;
                if (attribute != null)
                    listLength = int.Parse(attribute.Value);

                // A missing or zero ListLength keeps the current list; a listed element whose
                // attribute is absent stays 0.0.
                if (listLength > 0)
                {
                    m_neutralLossList = new double[listLength];
                    int i;
                    for (i = 0; i < listLength; i++)
                    {
                        attribute = element.Attributes.GetNamedItem(anListElement + i) as XmlAttribute;
                        if( attribute != null )
                            m_neutralLossList[i] = double.Parse( attribute.Value );
                    }
                }
                attribute = element.Attributes.GetNamedItem(anTolerance) as XmlAttribute;
                if (attribute != null)
                    m_massTolerance = double.Parse(attribute.Value);
            }
        }
        private Parameter m_parameter;
        public NeutralLossFilter(Parameter p)
        {
            m_parameter = p;
            if (m_parameter.m_neutralLossList != null)
                Array.Sort<double>(m_parameter.m_neutralLossList);
           
        }
        public Boolean IsApplied { get { return m_parameter.m_status != FilterStatus.NotApplied; } }
        public System.Collections.IList Filter(System.Collections.IList compoundsInGroup)
        {
            // When the filter is not applied or has no losses, the input list is returned as it is
            // and is not modified.
            if (m_parameter.m_status == FilterStatus.NotApplied)
                return compoundsInGroup;
            if (m_parameter.m_neutralLossList == null || m_parameter.m_neutralLossList.Length < 1)
                return compoundsInGroup;
            System.Collections.IList matched;
            System.Collections.IList unMatched;
            FindNeutralLosses(compoundsInGroup, out matched, out unMatched);
            // PassOnlyThese keeps the paired compounds; any other applied status keeps the
            // unpaired ones.
            System.Collections.IList result = (m_parameter.m_status == FilterStatus.PassOnlyThese) ? matched : unMatched;
            return result;
        }
        private Boolean NeutralLossIs(Double massDiff)
        {
            Boolean found = false;
            double tol = m_parameter.m_massTolerance;
            double val;
            foreach (Object o in m_parameter.m_neutralLossList)
            {
                val = (double)o;
                // The list is ascending, so once a window's lower edge exceeds the difference, no
                // later loss can match. Example with losses {18.0, 44.0} and tolerance 0.005: a
                // difference of 18.003 lies in 17.995..18.005 and matches. A difference of 10.0
                // stops at the first entry with no match. A difference of 30.0 misses 18.0 and
                // then stops at 44.0.
                if (val - tol > massDiff)
                    break;
                if (massDiff >= val - tol && massDiff <= val + tol)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }
        // Find the neutral losses in a set of compounds and return
        // two collections, one containing te neutral losses and
        // the other containing the remaining compounds.
        private void FindNeutralLosses(System.Collections.IList inputCompounds, out System.Collections.IList matchedCompounds, out System.Collections.IList unmatchedCompounds)
        {
            matchedCompounds = new List<ICompound>();
            unmatchedCompounds = new List<ICompound>();
            int numberOfCompounds = inputCompounds.Count;
            // Each compound in turn serves as the reference and is paired with the first later
            // compound whose absolute mass difference is a neutral loss. Example with masses [100,
            // 118, 200] and loss {18}: 100 pairs with 118, and 118 is nulled. 200 finds no
            // partner. Matched is then [100, 118] and unmatched is [200].
            for (int refIndex = 0; refIndex < numberOfCompounds; refIndex ++)
            {
                MfeCompound refcpd = (MfeCompound)inputCompounds[refIndex];
                if (refcpd == null)
                    continue;
                MfeCompound matchCompound = null;
                for ( int matchIndex = refIndex + 1; matchIndex < numberOfCompounds; matchIndex ++ )
                {
                    MfeCompound mat = (MfeCompound)inputCompounds[matchIndex];
                    if (mat == null)
                        continue;
                    double massDiff = refcpd.LowestIsotopeMass - mat.LowestIsotopeMass;
                    massDiff = massDiff >= 0 ? massDiff : -massDiff;
                    if (NeutralLossIs(massDiff))
                    {
                        // Nulling the partner in the caller's list stops it from being used again
                        // as a reference or a partner. Each compound therefore appears in at most
                        // one pair, and a partnered compound never lands in the unmatched list.
                        inputCompounds[matchIndex] = null;
                        matchCompound = mat;
                        break;
                    }
                }
                if (matchCompound != null)
                {
                    // Each pair is added reference first and partner second, so matched holds two
                    // consecutive entries per pair.
                    matchedCompounds.Add(refcpd);
                    matchedCompounds.Add(matchCompound);
                }
                else
                {
                    unmatchedCompounds.Add(refcpd);
                }
            }


        }
    }
}
