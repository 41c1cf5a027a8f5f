/*
 * Section lookup for an opened file: list all section names, find names matching a string, or
 * resolve a name to module type and address.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    public interface IPeltetecFile
    {
        string[] GetSectionNames();
        [return : MarshalAs(UnmanagedType.U1)]
        unsafe bool GetModuleInfoFromSectionName(string aSectionName, int* oModuleType, int* oModuleAddress);
        string[] FindSections(string aStringToFind);
    }
}
