// Stands in for the data-system base DisplayEffectType (shared BaseCommon assembly): the display-effect
// codes stored in MSActualDef.DisplayEffects, which is an int, so the codes are int constants.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class DisplayEffectType
    {
        public const int None = 0;
    }
}
