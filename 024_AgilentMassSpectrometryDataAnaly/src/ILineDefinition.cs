/*
 * Describes how a line is drawn: color, weight and pattern; Clone and Equals are typed to this
 * interface so copies and comparisons need no cast.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Base;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.XmlHandling;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ILineDefinition : ICloneable
    {
        System.Drawing.Color Color { get; set; }
        double Weight { get; set; }
        LinePattern Pattern { get; set; }
        new ILineDefinition Clone();
        Boolean Equals(ILineDefinition other);
    }
}
