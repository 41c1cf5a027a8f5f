/*
 * Declares a source that hands out text lines one call at a time and can restart from its first
 * line.
 */
namespace Agilent.MassSpectrometry.MSDChem
{
    public interface ITextLineServer
    {
        bool GetLine( out string strTextLine );

        void ResetToBeginning();
    }
}
