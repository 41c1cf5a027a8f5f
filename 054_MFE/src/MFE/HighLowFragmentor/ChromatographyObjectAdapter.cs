/*
 * Presents one MfeCompound together with a channel index as an IChromatographyObject, so
 * chromatography code can read the compound's retention time and channel without knowing the
 * compound type. RT is read from the compound on every access.
 */
using CompoundFilters;
using Chromatography;
using BasicTypes;
using Util;
using Agilent.MassSpectrometry.DataAnalysis;
using Mfe;

namespace MFE.HighLowFragmentor
{
    internal class ChromatographyObjectAdapter : IChromatographyObject
    {
        private BasicTypes.MfeCompound m_compound;
        private int m_channelID;

        public ChromatographyObjectAdapter(MfeCompound compound, int channelID)
        {
            m_compound = compound;
            m_channelID = channelID;
        }

        #region IChromatographyObject Members

        public float RT
        {
            get { return m_compound.RT; }
        }

        public int ChannelID
        {
            get { return m_channelID; }
        }

        public MfeCompound Compound
        {
            get { return m_compound; }
        }
        #endregion
    }
}
