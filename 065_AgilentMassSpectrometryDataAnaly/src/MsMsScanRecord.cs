/*
 * Holds the fragmentor voltage, collision energy and selected m/z of an MS/MS scan record. The
 * base class fills these through the protected setters, and the overridden read-only properties
 * expose them. Chromatogram and spectrum filters accept the record only when their m/z-of-interest
 * filter contains the stored value.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  internal class MsMsScanRecord : ScanRecord
  {
    private double fragmentor;
    private double collisionEnergy;
    private double mzOfInterest;

    internal MsMsScanRecord(int versionNumber) : base(versionNumber) {}

    public override double FragmentorVoltage
    {
      get { return fragmentor; }
    }

    public override double CollisionEnergy
    {
      get { return collisionEnergy; }
    }

    public override double MzOfInterest
    {
      get { return mzOfInterest; }
    }


    protected override void SetCollisionEnergy(double collisionEnergy)
    {
      this.collisionEnergy = collisionEnergy;
    }

    protected override void SetFragmentor(double fragmentor)
    {
      this.fragmentor = fragmentor;
    }

    protected override void SetMzOfInterest(double mzOfInterest)
    {
      this.mzOfInterest = mzOfInterest;
    }
    
    /// <summary>
    /// Acceptance depends only on mzOfInterest; the fragmentor and collision energy values play no
    /// part in either filter check.
    /// </summary>
    internal override bool IsAcceptedBy(ChromatogramFilter filter)
    {
      return filter.MzOfinterestFilter.Contains(mzOfInterest);
    }

    internal override bool IsAcceptedBy(SpectrumFilter filter)
    {
      return filter.MzOfInterestFilter.Contains(mzOfInterest);
    }
  }
}
