namespace BrilaTro
{
  /// <summary>
  /// Values are explicit ints, so renumbering breaks persisted or cast settings.
  /// </summary>
  public enum IntegratorAlgorithm
  {
    Fast =0,
    Extended=1,
    Agile = Fast, // the data system's integrator
    Genie = Extended // BrilaTro.Integrator
  }
}
