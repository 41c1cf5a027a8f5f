/*
 * Declares just one member, a settable ion polarity, for implementers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetTofCalibration
    {
        IonPolarity IonPolarity { get; set; }

    }
}
