/*
 * A cloneable result list of fragment-ion records carrying parent confirmation, read-only
 * evaluated and confirmed counts, and a settable average coelution score.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IFragAllIonsResultList : IList<IFragmentIonInfo>, ICloneable, IResult
    {
        bool ParentCpdConfirmed { get; set; }

        int NumFragIonEvaluated { get;  }
        int NumFragConfirmed { get;  }
        double AvgFragCoelutionScore { get; set; }
    }
}
