/*
 * Holds the fields of one library spectrum, and the constructor calls Clear so each field starts
 * at its unset value.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  public class LibSpectrumInfo {
    public int SpectrumId;
    public double CE;
    public int CpdId;
    public double PrecursorIon;
    public IonPolarity SpecPolarity;
    public double[] XValues;
    public double[] YValues;
    public string IonSpecies;
        public LibSpectrumInfo() {
      Clear();
    }

    public void Clear() {
      // Unset markers: -1 for both ids, NaN for the doubles, null arrays and an empty IonSpecies.
      SpectrumId = -1;
      CE = Double.NaN;
      CpdId = -1;
      PrecursorIon = Double.NaN;
      SpecPolarity = IonPolarity.Unspecified;
      XValues = null;
      YValues = null;
      IonSpecies = string.Empty;
        }
  }
}
