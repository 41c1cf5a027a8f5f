// Stands in for the quantitative compliance assembly's ILogonService contract, written from its local implementer (066 LogonService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Logon, validation and lock.</summary>
    public interface ILogonService
    {
        bool CanLock { get; }
        string UnlockedUser { get; }
        int ApplicationTimeOut { get; }
        bool Logon(ILogonParameters parameters);
        bool Lock(IntPtr parent, string appGlyph, bool isTimeout, string applicationNameInServerCulture, double left, double top, double width, double height);
    }
}
