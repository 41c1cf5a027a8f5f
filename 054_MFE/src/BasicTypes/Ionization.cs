/*
 * Maps an ion source type and polarity to a base charge unit. The default constructor and the
 * property setters let both values be set after construction. BaseChargeUnit reads them on every
 * get, so later changes take effect at once.
 */
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using MSSourceType = Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSSourceType;
using MSPolarity = Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity;

namespace BasicTypes
{
    public class Ionization
    {
        public enum ChargeType
        {
            Unkonwn,
            Proton,
            Electron
        }

        private MSSourceType _sourceType;

        private MSPolarity _polarity;

        public Ionization(MSSourceType type, MSPolarity polarity)
        {
            _sourceType = type;
            _polarity = polarity;
        }

        /// <summary>
        /// Leaves both fields at their enum default values.
        /// </summary>
        public Ionization()
        {
        }

        /// <summary>
        /// Only MALDI or ESI with Positive or Negative polarity give a unit (proton gain or loss,
        /// marked as anchor); every other combination returns null.
        /// </summary>
        public ChargeUnit BaseChargeUnit
        {
            get
            {
                ChargeUnit c = null;
                switch (_sourceType)
                {
                    case MSSourceType.MALDI:
                    case MSSourceType.ESI:
                        switch (_polarity)
                        {
                            case MSPolarity.Positive:
                                c = ChargeUnit.ProtonGain;
                                c.IsAnchor = true;
                                break;
                            case MSPolarity.Negative:
                                c = ChargeUnit.ProtonLoss;
                                c.IsAnchor = true;
                                break;
                        }
                        break;
                }
                return c;
            }
        }

        public MSSourceType TheSourceType
        {
            get
            {
                return _sourceType;
            }
            set
            {
                _sourceType = value;
            }
        }

        public MSPolarity ThePolarity
        {
            get
            {
                return _polarity;
            }
            set
            {
                _polarity = value;
            }
        }

    }
}
