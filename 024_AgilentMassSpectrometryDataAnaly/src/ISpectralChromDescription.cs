/*
 * Declares a description with settable signal ranges and one settable reference range.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISpectralChromDescription
    {
        RangeCollection SignalRanges { get; set; }
        IRange ReferenceRange { get; set; }

    }
}
