namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Defines an IUVSpectrum instance.
    /// </summary>
    public interface IUVSpectrum
        : ISpectrum
	{
		/// <summary>
		/// Hides ISpectrum.Description with the UV specific description type, so callers holding an
		/// IUVSpectrum get the UV fields without a cast.
		/// </summary>
		IUVSpecDescription Description { get; }

		/// <summary>
		/// Determines whether the candidate fxData is compatible.
		/// </summary>
		/// <param name="candidate">Candidate fx data to test.</param>
		void AssertIsCompatible(IUVSpectrum candidate);

		/// <summary>
		/// Creates a new spectrum the same as this one. 
		/// </summary>
		/// <returns>A copy.</returns>
		IUVSpectrum Clone();

		/// <summary>
		/// Returns a spectrum from the candidates that is compatible with this one, in the sense of
		/// AssertIsCompatible.
		/// </summary>
		IUVSpectrum CompatibleSpectrum(IUVSpectrum[] candidates); 
	}
}
