namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
  /// <summary>
  /// Contains methods that allow to use extension on the <see cref="ISignalType"/> interface.
  /// </summary>
  public static class ExtensionsISignalType
  {
    /// <summary>
    /// Determines whether the signal is a chromatogram.
    /// </summary>
    /// <param name="signal">The object on which the method is invoked.</param>
    /// <returns>Boolean value indicating whether the signal is a chromatogram or not.</returns>
    public static bool IsChromatogram(this ISignalType signal)
    {
      // Binary data is required here only; the other checks look at Type alone.
      if (signal == null || signal.Type == null || signal.BinaryData == null)
      {
        return false;
      }

      // Any type not in this exclusion list, an unknown one included, counts as a chromatogram;
      // the match is case-sensitive.
      return !signal.Type.Equals("Spectrum") && !signal.Type.Equals("ExtractedChromatogram") && !signal.Type.Equals("ExtractedSpectrum") && !signal.Type.Equals("Spectra") && !signal.Type.Equals("InstrumentCurve");
    }

    /// <summary>
    /// Determines whether the signal is a spectra matrix.
    /// </summary>
    /// <param name="signal">The object on which the method is invoked.</param>
    /// <returns>Boolean value indicating whether the signal is a spectra matrix or not.</returns>
    public static bool IsSpectraMatrix(this ISignalType signal)
    {
      if (signal == null || string.IsNullOrEmpty(signal.Type))
      {
        return false;
      }

      return signal.Type.Equals("Spectra");
    }

    /// <summary>
    /// Determines whether the signal is a extracted chromatogram.
    /// </summary>
    /// <param name="signal">The object on which the method is invoked.</param>
    /// <returns>Boolean value indicating whether the signal is a extracted chromatogram or not.</returns>
    public static bool IsExtractedChromatogram(this ISignalType signal)
    {
      if (signal == null || string.IsNullOrEmpty(signal.Type))
      {
        return false;
      }

      return signal.Type.Equals("ExtractedChromatogram");
    }

    /// <summary>
    /// Determines whether the signal is a extracted spectrum.
    /// </summary>
    /// <param name="signal">The object on which the method is invoked.</param>
    /// <returns>Boolean value indicating whether the signal is a extracted spectrum or not.</returns>
    public static bool IsExtractedSpectrum(this ISignalType signal)
    {
      if (signal == null || string.IsNullOrEmpty(signal.Type))
      {
        return false;
      }

      return signal.Type.Equals("ExtractedSpectrum");
    }

    /// <summary>
    /// Determines whether the signal is a instrument curve.
    /// </summary>
    /// <param name="signal">The object on which the method is invoked.</param>
    /// <returns>Boolean value indicating whether the signal is a instrument curve or not.</returns>
    public static bool IsInstrumentCurve(this ISignalType signal)
    {
      if (signal == null || string.IsNullOrEmpty(signal.Type))
      {
        return false;
      }

      return signal.Type.Equals("InstrumentCurve");
    }
  }
}
