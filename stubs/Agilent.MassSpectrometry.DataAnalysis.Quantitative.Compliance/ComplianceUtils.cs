// Stands in for the quantitative compliance assembly's helpers for credentials.
using System.Security;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public static class ComplianceUtils
    {
        public static SecureString ToSecureString(string text)
        {
            var secure = new SecureString();
            if (text != null)
            {
                foreach (char ch in text)
                {
                    secure.AppendChar(ch);
                }
            }
            secure.MakeReadOnly();
            return secure;
        }
    }
}
