/*
 * Runs compound lists through a two-step filter pipeline, and saves or loads the filter settings
 * as XML. Each pipeline class builds, once in its constructor, a list of only those filters whose
 * IsApplied is true. It keeps a compound only when every filter in that list passes it, then hands
 * the survivors to an abundance filter whose output becomes the returned array. CompoundFilters
 * uses the full parameter set on MfeCompound items, and GenericCompoundFilters uses the reduced
 * set on GenericCompound items. CompoundFilterXml writes all twelve parameter objects under a
 * versioned header and reads them back by element name.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace CompoundFilters
{
    public class CompoundFilters 
    {
        //1st step, commutative filter
        private List<CommutableFilter> m_communitableFilters;
        //2nd step, Abundance filter
        private AbundanceFilter m_abundanceFilter;

        public static readonly double LargeRT = 30000;
        public static readonly double LargeMZ = 100000;

        /// <summary>
        /// A null parameters object leaves both steps null, which makes FilterCompounds return null
        /// even for a non-null list. Otherwise each of eleven filters is built from its parameter
        /// object and kept only if IsApplied. The order of the list set here is the order in which
        /// Pass is evaluated. The abundance filter is always created, with no IsApplied check.
        /// </summary>
        public CompoundFilters(ICompoundFilterParameters parameters)
        {
            if (parameters == null)
            {
                m_communitableFilters = null;
                m_abundanceFilter = null;
                return;
            }

            m_communitableFilters = new List<CommutableFilter>();

            CommutableFilter filter = new ChargeStateFilter(parameters.ChargeStateParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new MinIonCountFilter(parameters.MinIonCountParamters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new UnknownMassFilter(parameters.UunknownMassParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new LocationRangeFilter(parameters.LocationRangeParameters);
            if(filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new IsotopePatternFilter(parameters.IsotopePatternParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new SpecialMassFilter(parameters.SpecialMassParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new SpecialTimeFilter(parameters.SpecialTimeParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new MassDefectFilter(parameters.MassDefectParameters);
            if(filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new NeutralModificationFilter(parameters.NeutralModificationParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new QualityScoreFilter(parameters.QualityScoreParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new PeakRtWidthFilter(parameters.TimePeakWidthParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            m_abundanceFilter = new AbundanceFilter(parameters.AbundanceParameters);

        }

        /// <summary>
        /// Apply compound filters to compounds, return the compounds pass the filters as an array
        /// of MfeCompound types for the consistency with findcpd.dll.  
        /// 
        /// <param name="compounds">Compound list before filtering</param>
        /// <returns>Input compounds passed the filters</returns>
        /// </summary>
        public IList<MfeCompound> FilterCompounds(IList<MfeCompound> compounds)
        {
            // Only a null input returns null at this point; an empty list still goes through both
            // steps.
            if (compounds == null)
            {
                return null;
            }

            List<MfeCompound> passed = ApplyCommunitableFilters(compounds);
            MfeCompound[] finalresult = null;
            if (m_abundanceFilter != null)
            {
                // The abundance filter sees only the compounds that survived the first step, never
                // the full input.
                IList<IFilterable> result = m_abundanceFilter.Filter(passed);
                int count = result.Count;
                finalresult = new MfeCompound[count];
                // Copying into the MfeCompound array relies on array covariance. Every item the
                // abundance filter returns must be an MfeCompound, or CopyTo throws
                // ArrayTypeMismatchException.
                result.CopyTo(finalresult, 0);
            }

            return finalresult;
        }

        /// <summary>
        /// Non-generic overload: the foreach casts each element to MfeCompound, so any other item
        /// type throws InvalidCastException. FilterCompounds passes an IList&lt;MfeCompound&gt;,
        /// which binds to the generic overload below.
        /// </summary>
        private List<MfeCompound> ApplyCommunitableFilters(System.Collections.IList compounds)
        {
            List<MfeCompound> passed = new List<MfeCompound>();
            foreach (MfeCompound c in compounds)
            {
                AddPassedToResult(c, passed);
            }

            return passed;
        }

        private List<MfeCompound> ApplyCommunitableFilters(IList<MfeCompound> compounds)
        {
            List<MfeCompound> passed = new List<MfeCompound>();
            foreach (MfeCompound c in compounds)
            {
                AddPassedToResult(c, passed);
            }

            return passed;
        }

        /// <summary>
        /// Stops at the first filter that rejects the compound, so later filters in the list are
        /// never called for it. With a null or empty filter list every compound passes. Example: if
        /// the first applied filter rejects c, no other filter sees c.
        /// </summary>
        private void AddPassedToResult(MfeCompound c, List<MfeCompound> passed)
        {
            bool pass = true;
            if (m_communitableFilters != null)
            {
                foreach (CommutableFilter f in m_communitableFilters)
                {
                    if (!f.Pass(c))
                    {
                        pass = false;
                        break;
                    }
                }
            }

            if (pass)
            {
                passed.Add(c);
            }
        }
    }

    /// <summary>
    /// Serializes a CompoundFilterParameters as an element named CompoundFilterParameters. That
    /// element carries a FormatVersion attribute and one DataBlock child holding every filter's
    /// element. Format version 0 is the only one written or accepted.
    /// </summary>
    public class CompoundFilterXml
    {
        private const String Name = "CompoundFilterParameters";
        private const String anVersion = "FormatVersion";
        private const int CurrentVersion = 0;
        private const String enDataBlock = "DataBlock";

        public static XmlElement ToXml(XmlDocument document, CompoundFilterParameters data)
        {
            XmlElement header = document.CreateElement(Name);
            header.Attributes.Append(CreateVersionFormat(document));
            header.AppendChild(CreateDataBlock(document, data));
            return header;
        }

        /// <summary>
        /// Finds the header among the given siblings and throws for any version other than 0. It
        /// then fills data in place from the DataBlock's children. Fields whose elements are
        /// optional in ParseData keep whatever data held before.
        /// </summary>
        public static void FromXml(XmlNodeList siblings, CompoundFilterParameters data)
        {
            int version;
            XmlElement dataBlock = FindDataBlock(siblings, out version);
            if (version != 0)
            {
                throw new Exception();
            }
            ParseData(dataBlock.ChildNodes, data);
        }

        /// <summary>
        /// Parses the text as a byte and maps it to one of three statuses. Any byte that matches
        /// none of the three cases yields NotApplied rather than an error. Non-numeric text, or a
        /// value above 255, throws from byte.Parse.
        /// </summary>
        internal static FilterStatus ParseStatus(String data)
        {
            byte value = byte.Parse(data);
            FilterStatus status = FilterStatus.NotApplied;
            switch (value)
            {
                case (byte)FilterStatus.NotApplied:
                    status = FilterStatus.NotApplied;
                    break;

                case (byte)FilterStatus.Block:
                    status = FilterStatus.Block;
                    break;

                case (byte)FilterStatus.PassOnlyThese:
                    status = FilterStatus.PassOnlyThese;
                    break;
            }
            return status;
        }

        private static XmlAttribute CreateVersionFormat(XmlDocument doc)
        {
            XmlAttribute verFormat = doc.CreateAttribute(anVersion);
            verFormat.Value = CurrentVersion.ToString();
            return verFormat;
        }

        /// <summary>
        /// The write order here differs from the read order in ParseData. That is harmless because
        /// reading looks each element up by name, not by position.
        /// </summary>
        private static XmlElement CreateDataBlock(XmlDocument doc, CompoundFilterParameters data)
        {
            XmlElement dataBlock = doc.CreateElement(enDataBlock);
            dataBlock.AppendChild(data.ChargeStateParameters.ToXml(doc));
            dataBlock.AppendChild(data.MinIonCountParamters.ToXml(doc));
            dataBlock.AppendChild(data.UunknownMassParameters.ToXml(doc));
            dataBlock.AppendChild(data.LocationRangeParameters.ToXml(doc));
            dataBlock.AppendChild(data.IsotopePatternParameters.ToXml(doc));
            dataBlock.AppendChild(data.SpecialMassParameters.ToXml(doc));
            dataBlock.AppendChild(data.SpecialTimeParameters.ToXml(doc));
            dataBlock.AppendChild(data.MassDefectParameters.ToXml(doc));
            dataBlock.AppendChild(data.NeutralModificationParameters.ToXml(doc));
            dataBlock.AppendChild(data.QualityScoreParameters.ToXml(doc));
            dataBlock.AppendChild(data.TimePeakWidthParameters.ToXml(doc));
            dataBlock.AppendChild(data.AbundanceParameters.ToXml(doc));
            return dataBlock;
        }

        private static void ParseData(XmlNodeList dataBlock, CompoundFilterParameters data)
        {
            // These elements are required. A missing one throws from FindElement and aborts the
            // load, leaving the earlier ones already applied to data.
            data.ChargeStateParameters.FromXml(FindElement(dataBlock, data.ChargeStateParameters.Name));
            data.MinIonCountParamters.FromXml(FindElement(dataBlock, data.MinIonCountParamters.Name));
            data.UunknownMassParameters.FromXml(FindElement(dataBlock, data.UunknownMassParameters.Name));
            data.LocationRangeParameters.FromXml(FindElement(dataBlock, data.LocationRangeParameters.Name));
            data.IsotopePatternParameters.FromXml(FindElement(dataBlock, data.IsotopePatternParameters.Name));
            data.SpecialMassParameters.FromXml(FindElement(dataBlock, data.SpecialMassParameters.Name));
            data.MassDefectParameters.FromXml(FindElement(dataBlock, data.MassDefectParameters.Name));
            // Neutral modification and quality score elements are optional on load: if either is
            // missing, the exception is swallowed and the old values stay. If the neutral
            // modification element is missing, quality score is not read either, even when it is
            // present. Special time and peak width follow them in the same way, so files saved
            // without those two elements still load.
            try
            {
                data.NeutralModificationParameters.FromXml(FindElement(dataBlock, data.NeutralModificationParameters.Name));
                data.QualityScoreParameters.FromXml(FindElement(dataBlock, data.QualityScoreParameters.Name));
                data.SpecialTimeParameters.FromXml(FindElement(dataBlock, data.SpecialTimeParameters.Name));
                data.TimePeakWidthParameters.FromXml(FindElement(dataBlock, data.TimePeakWidthParameters.Name));
            }
            catch
            {
            }
            // Abundance is read after the optional block and is required.
            data.AbundanceParameters.FromXml(FindElement(dataBlock, data.AbundanceParameters.Name));
        }

        /// <summary>
        /// Returns the first sibling with a matching name, so any later duplicate is ignored. The
        /// foreach casts every node it meets to XmlElement, so a text or comment node that comes
        /// before the match throws InvalidCastException.
        /// </summary>
        private static XmlElement FindElement(XmlNodeList siblings, String name)
        {
            XmlElement node = null;
            foreach(XmlElement n in siblings)
            {
                if(n.Name == name)
                {
                    node = n;
                    break;
                }
            }
            if(node == null)
            {
                throw new Exception();
            }
            return node;
        }

        /// <summary>
        /// Version starts at -1 and is replaced only from the FormatVersion attribute, whose text
        /// int.Parse requires to be numeric. The header's first child must be the DataBlock
        /// element. A first child that is not an element, such as whitespace or a comment, makes
        /// the load throw.
        /// </summary>
        private static XmlElement FindDataBlock(XmlNodeList siblings, out int version)
        {
            version = -1;
            XmlElement header = null;
            foreach(XmlElement n in siblings)
            {
                if(n.Name == Name)
                {
                    header = n;
                    break;
                }
            }
            if (header == null)
            {
                throw new Exception();
            }

            {
                XmlAttribute ver = (XmlAttribute)header.Attributes.GetNamedItem(anVersion);
                version = int.Parse(ver.Value);
            }

            {
                XmlElement node = header.FirstChild as XmlElement;
                if (node.Name != enDataBlock)
                {
                    throw new Exception();
                }
                return node;
            }
        }
    }

    /// <summary>
    /// Same two-step pipeline as CompoundFilters, but for GenericCompound items. Its first step
    /// holds only the location range, special mass, special time and mass defect filters, and
    /// abundance follows as the second step.
    /// </summary>
    public class GenericCompoundFilters
    {
        //1st step, commutative filter
        private List<CommutableFilter> m_communitableFilters;
        //2nd step, Abundance filter
        private AbundanceFilter m_abundanceFilter;

        /// <summary>
        /// A null parameters object has the same effect as in CompoundFilters: FilterCompounds then
        /// returns null for any non-null list.
        /// </summary>
        public GenericCompoundFilters(IGenericCompoundFilterParameters parameters)
        {
            if (parameters == null)
            {
                m_communitableFilters = null;
                m_abundanceFilter = null;
                return;
            }

            m_communitableFilters = new List<CommutableFilter>();

            CommutableFilter filter = new LocationRangeFilter(parameters.LocationRangeParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new SpecialMassFilter(parameters.SpecialMassParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new SpecialTimeFilter(parameters.SpecialTimeParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            filter = new MassDefectFilter(parameters.MassDefectParameters);
            if (filter.IsApplied)
            {
                m_communitableFilters.Add(filter);
            }

            m_abundanceFilter = new AbundanceFilter(parameters.AbundanceParameters);
        }

        /// <summary>
        /// Apply compound filters to compounds, return the compounds pass the filters as an array
        /// of GenericCompound types.
        /// 
        /// <param name="compounds">Compound list before filtering</param>
        /// <returns>Input compounds passed the filters</returns>
        /// </summary>
        public IList<GenericCompound> FilterCompounds(IList<GenericCompound> compounds)
        {
            if (compounds == null)
            {
                return null;
            }

            List<GenericCompound> passed = ApplyCommunitableFilters(compounds);
            GenericCompound[] finalresult = null;
            if (m_abundanceFilter != null)
            {
                IList<IFilterable> result = m_abundanceFilter.Filter(passed);
                int count = result.Count;
                finalresult = new GenericCompound[count];
                // Copies with an explicit cast per item, so a returned item that is not a
                // GenericCompound throws InvalidCastException at that index.
                for (int i = 0; i < count; i++)
                {
                    finalresult[i] = (GenericCompound)result[i];
                }
            }

            return finalresult;
        }

        /// <summary>
        /// Non-generic overload: the foreach casts each element to GenericCompound. FilterCompounds
        /// binds to the generic overload below.
        /// </summary>
        private List<GenericCompound> ApplyCommunitableFilters(System.Collections.IList compounds)
        {
            List<GenericCompound> passed = new List<GenericCompound>();
            foreach (GenericCompound c in compounds)
            {
                AddPassedToResult(c, passed);
            }

            return passed;
        }

        private List<GenericCompound> ApplyCommunitableFilters(IList<GenericCompound> compounds)
        {
            List<GenericCompound> passed = new List<GenericCompound>();
            foreach (GenericCompound c in compounds)
            {
                AddPassedToResult(c, passed);
            }

            return passed;
        }

        /// <summary>
        /// Same first-rejection rule as CompoundFilters.AddPassedToResult: evaluation stops at the
        /// first failing filter, and a compound passes when no filter is applied.
        /// </summary>
        private void AddPassedToResult(GenericCompound c, List<GenericCompound> passed)
        {
            bool pass = true;
            if (m_communitableFilters != null)
            {
                foreach (CommutableFilter f in m_communitableFilters)
                {
                    if (!f.Pass(c))
                    {
                        pass = false;
                        break;
                    }
                }
            }

            if (pass)
            {
                passed.Add(c);
            }
        }
    }

}
