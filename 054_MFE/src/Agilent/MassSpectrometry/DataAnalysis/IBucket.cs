/*
 * Groups normalized objects in a list and reports their CnEngine.StandardUsage type.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBucket
    {
        IList<INormalizedObject> ObjectList { get; }

        CnEngine.StandardUsage StandardType { get; }
    }

}
