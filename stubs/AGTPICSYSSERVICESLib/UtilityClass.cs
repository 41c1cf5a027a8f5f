// Stand-in for the COM class of the instrument-control system services utility. The COM server is not
// registered on this machine, so creating it fails as COM does ("class not registered").
using System.Runtime.InteropServices;

namespace AGTPICSYSSERVICESLib
{
    public class UtilityClass : Utility
    {
        public UtilityClass()
        {
            throw new COMException("Class not registered", unchecked((int)0x80040154));
        }

        public string GetSchemasDefaultFolder() { return null; }
    }
}
