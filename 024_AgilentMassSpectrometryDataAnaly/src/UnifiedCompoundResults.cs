/*
 * Data holders for comparing a reference compound with a sample compound. Each AttributeComparison
 * pairs one attribute's reference and sample values as strings, and the collection types group
 * these by compound result, by compound details and by identification hits.
 * CompoundCompareParameters chooses what to compare, and CompoundDifferences gathers the outcome
 * for one compound pair.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Core;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class AttributeComparison
    {
        public string Attribute { get; set; }
        public string RefValue { get; set; }
        public string SampleValue { get; set; }   
    }

    public class AttributeComparisonCollection:List<AttributeComparison>
    {
        
    }
    public class CompoundComparisonCollection : AttributeComparisonCollection
    {
        
    }
    public class CpdDetailsComparisonCollection : AttributeComparisonCollection
    {
        /// <summary>
        /// Nests further detail comparisons under this one. The list starts null, so readers must
        /// check before iterating.
        /// </summary>
        public List<CpdDetailsComparisonCollection> AdditionalComparisonInfo { get; set; }
    }
    public class IdHitComparisonCollection : AttributeComparisonCollection
    {
        public string RefResultAttribute { get; set; }
        public string SampleResultAttribute { get; set; }

        public int Level { get; set; }
        /// <summary>
        /// Child comparisons form a tree of hit comparisons. Level is whatever the builder sets,
        /// and the list starts null.
        /// </summary>
        public List<IdHitComparisonCollection> NextLevelIdComparison { get; set; }
    }

    public class CompoundCompareParameters
    {
        /// <summary>
        /// By default the comparison is one-to-one, skips compound details, includes ID results and
        /// checks retention time and significant ion m/z.
        /// </summary>
        public CompoundCompareParameters()
        {
            CompareMode = CompoundCompareMode.OneToOne;
            CompareCpdDetails = false;
            CompareIDResults = true;
            CompareResultAttributes = new ResultAttribute[] { ResultAttribute.RetentionTime, ResultAttribute.SignificantIonMz };
        }
        public CompoundCompareMode CompareMode { get; set; }
        public bool CompareCpdDetails { get; set; }
        public bool CompareIDResults { get; set; }
        public string CSVOutputFile { get; set; }
        public ResultAttribute[] CompareResultAttributes { get; set; }
    }

    public class CompoundDifferences
    {
        public  ICompound RefCpd { get; set; }
        public ICompound SampleCpd { get; set; }
        public CompoundComparisonCollection CpdResultDifferences { get; set; }
        public bool HasCpdDetailsDifferences { get; set; }
        public List<CpdDetailsComparisonCollection> CpdDetailsDifferences { get; set; }
        public bool HasIDDifferences { get; set; }
        public IdHitComparisonCollection CpdIdDifferences { get; set; }
    }
} 
