/*
 * Pairs an intact-protein modification name with a settable integer MaxLimit.
 */
using Agilent.CyvaVik.Framework.Common;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIntactProteinModification
    {
        String ModName { get; set; }
        Int32 MaxLimit { get; set; }
    }
}
