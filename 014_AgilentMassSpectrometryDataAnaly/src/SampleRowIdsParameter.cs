/*
 * Holds a list of sample row ids and turns it into a CodeDom expression that recreates them as an
 * array of SampleRowId, each built from its batch and sample numbers.
 */
using Agilent.MassSpectrometry.CommandModel.Model;
using System.CodeDom;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SampleRowIdsParameter : ICodeDomParameter
    {
        private List<SampleRowId> m_sampleIds;

        /// <summary>
        /// Constructor
        /// </summary>
        public SampleRowIdsParameter()
        {
            m_sampleIds = new List<SampleRowId>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sampleIds"></param>
        public SampleRowIdsParameter(IEnumerable<SampleRowId> sampleIds)
        {
            // The ids are copied into a new list, so later changes to the passed collection do not
            // affect it; null gives an empty list.
            m_sampleIds = new List<SampleRowId>();
            if (sampleIds != null)
            {
                foreach (SampleRowId sampleId in sampleIds)
                {
                    m_sampleIds.Add(sampleId);
                }
            }
        }

        /// <summary>
        /// Get a expression representation of this object
        /// </summary>
        /// <returns></returns>
        CodeExpression ICodeDomParameter.GetExpression()
        {
            // Reachable only through ICodeDomParameter. Example: ids (1,2) and (1,3) yield new
            // SampleRowId[] { new SampleRowId(1, 2), new SampleRowId(1, 3) }, and an empty list
            // yields an empty array.
            List<CodeExpression> csrts = new List<CodeExpression>();
            foreach (SampleRowId sid in m_sampleIds)
            {
                List<CodeExpression> csrExprs = new List<CodeExpression>();
                csrExprs.Add(new CodePrimitiveExpression(sid.BatchId));
                csrExprs.Add(new CodePrimitiveExpression(sid.SampleId));
                CodeObjectCreateExpression sridExpr = new CodeObjectCreateExpression(typeof(SampleRowId), csrExprs.ToArray());
                csrts.Add(sridExpr);
            }

            return new CodeArrayCreateExpression(typeof(SampleRowId), csrts.ToArray());
        }
    }
}
