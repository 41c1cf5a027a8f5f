namespace Agilent.MassSpectrometry.MSDChem
{
    // Used to pass results across the Executive() call:
    public class CPMAIN_EXECSTATE
    {
        /// <summary>
        /// These are plain fields that carry counts and markers out of the Executive() call. Their
        /// meaning is set by that caller.
        /// </summary>
        public
        short sp_num;
        public short nLastNonNull;
        public short nArgTypeEndMarker;
        public short nArgTextEndMarker;
        public short nValidHandles;
    }
}
