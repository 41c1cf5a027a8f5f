/*
 * Exposes a settable smoothing function choice with two settable widths, FunctionWidth and
 * GaussianWidth.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetSmoothing
    {
        SmoothingFunctionType SmoothingFunction { get; set; }
        int FunctionWidth { get; set; }
        double GaussianWidth { get; set; }
    }
}
