// Stands in for the quantitative compliance assembly's IImpersonationContext contract, written from its local implementer (066 ImpersonateContext) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Scope of an impersonated user; Dispose ends it.</summary>
    public interface IImpersonationContext : System.IDisposable
    {

    }
}
