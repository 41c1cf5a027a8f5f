/*
 * A table entry that records only the client passed to its constructor, which cannot be changed
 * afterwards.
 */
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.MSDChem
{
    internal class CP_CLASSTBLENTRY
    {
        internal CP_CLASSTBLENTRY(CCpClient cpClient)
        {
            CPClient = cpClient;
        }
        internal CCpClient CPClient { get; private set; }
    } 
}
