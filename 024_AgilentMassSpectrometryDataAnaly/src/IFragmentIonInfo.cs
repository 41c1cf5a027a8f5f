using System;
using Agilent.MassSpectrometry.DataAnalysis.Preferences;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.MassSpectrometry.TroubleShooting;
using Agilent.MassSpectrometry.DataAnalysis.Messaging;
using Agilent.MassSpectrometry.XmlHandling;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One fragment ion seen in an MS2 scan, with its confirmation state and any reference library
    /// values.
    /// </summary>
    public interface IFragmentIonInfo : ICloneable
    {
        // The precursor m/z of the fragment ion
        double MZ { get; set; }

        double Height { get; set; }

        // In reality it is the scan time at which the MS2 scan with this fragment ion was collected.
        // Currently time is rounded to 1/100th of a minute since this is the precision we
        // store in our Findpeaks results wellfare file
        double RetentionTime { get; set; }

        /// <summary>
        /// Kept separate from RetentionTime, so code can check coelution without the precursor
        /// time.
        /// </summary>
        double RetentionTimeDiff { get; set; }

        double SignalToNoise { get; set; }

        double CollisionEnergy { get; set; }

        double FragmentorVoltage { get; set; }

        // "Coelution Score" used by the fragment ion confirmation algorithms that uses a nomalized error
        // rather than retention time difference --- in minutes.
        double CoeultionScore { get; set; }

        string FragmentIonsNotes { get; set; }

        // Informs if this fragmentIon was confirmed by the fragmetn ion confirmation algorihm
        bool IonConfirmed { get; set; }



        // In some cases we don't know if the FragmentIonParentRT matches retention time of the precursor.
        // For instance when we optimize the result from find fragment ion we do not store the precursorCpd RT.
        // become there are several candidate precursors with different RTs.
        // We also don't know if the precursorCpd is confirmed till we re-calculate precursor-cpd height
        // and these MS1 heights are anyway not stored on disk...
        string FragIonParentCpdName { get; set; }

        // Called to add an note about this fragment's disqualification.  This note should be short.
        void DisqualifyFragIon(string note);

        // Previously there was find fragment ion native against find fragment ion optimized against conventioanl DB analysis.
        FragmentIonSource FragIonSource { get; set; }

        // Annotation from compound/lib reference spectrum if the fragment ion was provided by the reference library
        string DbCpdName { get; set; }

        // Library (ref-spec) information about a fragment ion presently provided only for
        // Optimize-FindFra=agmentIons against a reference spectrum; null if unavaliable
        double LibY { get; set; }
        /// <summary>
        /// Paired with LibY; both come from a reference spectrum only when one was used.
        /// </summary>
        double LibMZ { get; set; }

        // The observed (exper. spectrum) intensity of a recognized fragment ion if provided by Optimize-FindFragmentIons;
        // NaN if unavailable
        double ObservedPkHeight { get; set; }
    }
}
