/*
 * Holds the in-memory data for CEF peaks, spectra and fragment-ion confirmations as mutable
 * property bags that implement the ICef interfaces. Each container's constructor starts its
 * collection as an empty list, so readers can append to it without a null check. Both peak classes
 * order themselves by m/z through IComparable, so a list of them can be sorted ascending by the
 * default comparer.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    internal class CefFragmentIonConfirmation : ICefFragmentIonConfirmation
    {
        public CefFragmentIonConfirmation()
        {
            FragmentIonPeaks = new List<ICefFragmentIonPeak>();
        }
        #region IFragmentIonConfirmation Members

        public IonPolarity IonPolarity { get; set; }

        public List<ICefFragmentIonPeak> FragmentIonPeaks { get; set; }

        #endregion
    }

    internal class CefPeak : CefFileIO.ICefPeak, IComparable
    {
        public CefPeak(double mz)
        {
            MZ = mz;
        }

        public CefPeak()
        {
        }

        #region ICefPeak Members

        public double MZ { get; set; }

        public double Intensity { get; set; }

        #endregion

        #region IComparable Members
        /// <summary>
        /// A null argument counts as smaller, so this peak sorts after null. Any ICefPeak,
        /// including a CefFragmentIonPeak, is compared by MZ alone, so 150.0 comes before 200.1,
        /// and Intensity never breaks a tie.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            ICefPeak other = obj as ICefPeak;
            if (other != null)
                return MZ.CompareTo(other.MZ);
            else
                throw new ArgumentException("Object is not a Peak");
        }
        #endregion
    }

    internal class CefSpectrum : ICefSpectrum
    {
        public CefSpectrum()
        {
            Peaks = new List<ICefPeak>();
            // Only ScanType gets a default. Type stays null and the two nullable voltages stay
            // unset until a reader fills them.
            ScanType = "Scan";
        }

        #region ICefSpectrum Members

        public string Type { get; set; }

        public IonPolarity IonPolarity { get; set; }

        public double MzOfInterest { get; set; }

        public List<ICefPeak> Peaks { get; set; }

        public string ScanType { get; set; }

        public double? CollisionEnergy { get; set; }

        public double? FragmentorVoltage { get; set; }

        #endregion
    }

    internal class CefFragmentIonPeak : CefFileIO.ICefFragmentIonPeak, CefFileIO.ICefPeak, IComparable
    {
        public CefFragmentIonPeak(double mz)
        {
            MZ = mz;
        }

        public CefFragmentIonPeak()
        {
        }

        #region ICefFragmentIonPeak Members

        public double MZ { get; set; }

        public double Intensity { get; set; }

        public double? FragmentorVoltage { get; set; }

        public double? CollisionEnergy { get; set; }

        public double? CoelutionScore { get; set; }

        public double? LibraryAbundance { get; set; }

        #endregion

        #region IComparable Members
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            // Only an ICefFragmentIonPeak is accepted, so comparing against a plain CefPeak throws
            // ArgumentException even though both share ICefPeak.
            ICefFragmentIonPeak other = obj as ICefFragmentIonPeak;
            if (other != null)
                return MZ.CompareTo(other.MZ);
            else
                throw new ArgumentException("Object is not a Peak");
        }
        #endregion
    }
}
