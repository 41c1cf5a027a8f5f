using System.Collections.Generic;
using Biochemistry;
using Mathematics;

namespace Agilent.MassSpectrometry.DataAnalysis {
  /// <summary>
  /// INTERNAL.
  /// </summary>
  /// <remarks>Borrowed from "Identification of Peptides from Tandem Mass Spectra using
  /// Charge Remote Fragmentation", December 2004.</remarks>
  public class Averagine : Biochemistry.CompositionModel 
  {

    /// <summary>
    /// The number of constant uncertainty ("noise") peaks which may appear in an experimental spectrum before it is
    /// no longer possible to reliably identify the correct A2 peak. Absolute intensity needed to interpret the isotopic
    /// pattern confidently thus equals the relative intensity of "just smallest isotopic peak that could be identified"
    /// times this amount.
    /// </summary>
    public static float MassWithOneIsotopeUncertainty {
      get {
        // Fixed at 8000 and not derived from the other model constants.
        return 8000f;
      }
    }

    #region internal

    private const double MassSlope = 0.00048;
    private const double Window0 = 0.20;
    private const double Window1 = 0.00013;

    /// <summary>
    /// The defect window grows with mass: 0.20 plus 0.00013 per unit mass, applied the same way on
    /// both sides.
    /// </summary>
    private static MassDefectModel m_massDefectModel = new MassDefectModel(0.0, MassSlope, Window0, Window1, Window0, Window1);
    private static Dictionary<byte, float> m_elementCountsPerMass = null;

    static Averagine() {
      // Keys are atomic numbers (6 C, 1 H, 7 N, 8 O, 16 S), and values are atoms per unit mass.
      // For example, a mass of 1000 gives about 44 C and 70 H.
      m_elementCountsPerMass = new Dictionary<byte, float>(5);
      m_elementCountsPerMass.Add(6, 0.044468f);
      m_elementCountsPerMass.Add(1, 0.069860f);
      m_elementCountsPerMass.Add(7, .012226f);
      m_elementCountsPerMass.Add(8, 0.013303f);
      m_elementCountsPerMass.Add(16, 0.0003754900f);
    }

    protected override MassDefectModel DefectModel {
      get {
        return m_massDefectModel;
      }
    }

    /// <summary>
    /// Returns the expected mass increase between the MO isotopic peak and the M+n peak, for valid isotopic
    /// pattern peaks of molecules similar to those described by this model. Although the positions of the peaks of
    /// the experimental isotopic pattern are related to the actual composition of the molecule, including isotope
    /// abundance, rather than averagine, the model relies on known special cases which are relevant.
    /// </summary>
    /// <remarks>Note the m0 argument can be a maximum of about 4000 (Da) before the negative
    /// m0 argument to the first isotope's correction is more important than the equation by which the second and
    /// subsequent positive isotope mass offsets are determined, specifically Peak3 &lt; Peak2 at that point.</remarks>
    /// <param name="isotopeIndex">Evaluates to an expected offset in mass of the peak with index isotopeIndex, where index
    /// zero corresponds to molecules with no isotopes other than their most abundant isotope eligible for selection by the peak picker,
    /// index 1 corresponds to molecules with just one isotope of non-minimal atomic mass, and so forth.
    /// Thus the mass of the Mn isotopic peak is the offset indicated for index n, and so forth.
    /// </param>
    /// <param name="m0">Not known to be the M0 mass of any molecule on the M0 peak, but close enough for numerical stability,
    /// since we are dealing with long polymers here.</param>
    public override float GetIsotopeMassOffset(int isotopeIndex, float m0) {
      double delta = 0.0;
      switch (isotopeIndex) {
        case 0:
          delta = 0.0000;
          break;
        case 1:
          // Each offset shrinks slightly with mass. For example, at m0 = 2000 the M+1 offset is
          // 1.0029 − 0.00008 = 1.00282.
          delta = 1.002900 - 4e-8 * (double)m0;
          break;
        case 2:
          delta = 2.005200 - 4e-8 * (double)m0;
          break;
        case 3:
          delta = 3.007700 - 7e-8 * (double)m0;
          break;
        case 4:
          delta = 4.010000 - 1e-7 * (double)m0;
          break;
        case 5:
          delta = 5.012400 - 1e-7 * (double)m0;
          break;
        default:
          // Beyond index 5, each further peak adds a flat 1.0024. For example, index 7 at m0 = 0
          // gives 5.0124 + 2 × 1.0024 = 7.0172.
          delta = 5.012400 - 1e-7 * (double)m0 + (double)(isotopeIndex - 5) * 1.002400;
          break;
      }
      return (float)delta;
    }

    protected override Dictionary<byte, float> ElementCountsPerMass {
      get {
        return m_elementCountsPerMass;
      }
    }

    protected override float SquaredMassSDPerDa {
      get {
        return 0.000704f;
      }
    }

    /// <summary>
    /// The range of mass fractions of Carbon thought to be reasonable for any valid Averagine molecule.
    /// </summary>
    public override RangeDouble CarbonMassFractionRange {
      get {
        return new RangeDouble(EmpiricalConstants.MinCarbonWeightContentAveragine, 0.9f);
      }
    }

    /// <summary>
    /// The average mass of a molecule composed of the stipulated mass of averagine. M = average mass of molecule.
    /// The list is increasing order and is parallel to the maximum mass list.
    /// </summary>
    /// <remarks>If M indicates the mass of one of these values, then the molecule is likely to contain at least
    /// the number of C isotopes indicated in the pairwise list as well.</remarks>
    protected override IList<float> MaxMissingPeakCounts {
      get {
        // These thresholds must stay in increasing order, since the list is parallel to the
        // maximum mass list.
        return new float[] { 3000f, 10000f, 16000f, 18000f };
      }
    }
    #endregion //internal

    public override float A2DominatingMass {
      get {
        return 2000f;
      }
    }

  }
}
