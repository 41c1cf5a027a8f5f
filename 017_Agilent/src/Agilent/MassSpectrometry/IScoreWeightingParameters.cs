/*
 * Holds float weights for the mass, ion abundance, ion spacing and retention time scores, plus
 * Clone.
 */
namespace Agilent.MassSpectrometry
{
    public interface IScoreWeightingParameters
    {
       float MassScoreWeight { set; get; }
       float IonAbundanceScoreWeight { set; get; }
       float IonSpacingScoreWeight { set; get; }
       float RtScoreWeight { set; get; }
       IScoreWeightingParameters Clone();
    }
}
