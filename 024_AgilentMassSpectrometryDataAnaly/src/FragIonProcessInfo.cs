using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A host class that keeps track of info for generating fragment ions.
    /// </summary>
    [Serializable]
    public class FragIonProcessInfo
    {
        public FragIonProcessInfo()
        {
            // NaN marks values not yet measured; -1 for targetPkIndex means no peak chosen.
            mz = Double.NaN;
            notes = String.Empty;
            abundanceList = null;
            msOverallScanRecordInfo = null;
            chromFilter = null;
            optimalCE = Double.NaN;
            optimalFV = Double.NaN;
            height = Double.NaN;
            targetPkRT = Double.NaN;
            retentionTimeDiff = Double.NaN;
            signalToNoise = Double.NaN;
            coelutionScore = Double.NaN;
            ionConfirmed = false;
            chromPkList = null;
            parentCpdName = String.Empty;
            fragIonSource = FragmentIonSource.Unknown;
            fragCoreEic = null;
            targetPk = null;
            referenceIon = false;
            targetPkIndex = (-1);
            LibY = Double.NaN;
            observedMZ = Double.NaN;
            observedHeight = Double.NaN;
            evidencePks = null;
        }
        [System.Runtime.Serialization.OnDeserialized()]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            // Older data lacks referenceIon, so it is inferred from notes containing "reference
            // ion", ignoring case.
            if (!referenceIon && !String.IsNullOrWhiteSpace(notes))
            {
                string lowerCaseNote = notes.ToLower().Trim();
                if (lowerCaseNote.IndexOf("reference ion") >= 0)
                    referenceIon = true;
            }
        }

        public FragIonProcessInfo(FragIonProcessInfo source)
        {
            // A null source leaves every field at its type default, not the NaN defaults of the
            // parameterless constructor.
            if (source == null) return;

            mz = source.mz;
            notes = source.notes;

            optimalFV = source.optimalFV;
            optimalCE = source.optimalCE;
            height = source.height;
            targetPkRT = source.targetPkRT;
            retentionTimeDiff = source.retentionTimeDiff;
            signalToNoise = source.signalToNoise;
            coelutionScore = source.coelutionScore;
            ionConfirmed = source.ionConfirmed;
            parentCpdName = source.parentCpdName;

            fragIonSource = source.fragIonSource;

            LibY = source.LibY;
            observedHeight = source.observedHeight;
            observedMZ = source.observedMZ;

            if (source.abundanceList != null)
            {
                // Arrays and objects are cloned so the copy does not share mutable state with the
                // source.
                abundanceList = new float[source.abundanceList.Length];
                Array.Copy(source.abundanceList, abundanceList, source.abundanceList.Length);
            }

            if (source.msOverallScanRecordInfo != null)
                msOverallScanRecordInfo = source.msOverallScanRecordInfo.Clone();

            if (source.chromFilter != null)
                chromFilter = source.chromFilter.Clone() as BDAChromFilter;

            if (source.chromPkList != null)
                chromPkList = source.chromPkList.Clone();
            if (source.fragCoreEic != null)
                fragCoreEic = source.fragCoreEic.Clone();

            if (source.targetPk != null)
                targetPk = source.targetPk.Clone() as IChromPeak;

            referenceIon = source.referenceIon;
            targetPkIndex = source.targetPkIndex;
            // An empty list in the source becomes null in the copy.
            if (source.evidencePks != null && source.evidencePks.Count > 0)
            {
                evidencePks = new System.Collections.Generic.List<MSPoint>();
                foreach (var point in source.evidencePks)
                {
                    var newPoint = new MSPoint();
                    newPoint.xValue = point.xValue;
                    newPoint.yValue = point.yValue;
                    evidencePks.Add(newPoint);
                }
            }
        }

        /// <summary>
        /// How many spectra are averaged to get the abundance value of a target fragment ion.
        /// </summary>
        public MSOverallScanRecordInfo msOverallScanRecordInfo;

        /// <summary>
        /// Average fragment's abundance. Actually it is never used now.
        /// </summary>
        public float[] abundanceList;

        /// <summary>
        /// To extract fragment's EIC used by specific fragmentor & collision energy
        /// and then create calc spectra. It is important for QQQ, not for QTOF meth.
        /// </summary>
        public BDAChromFilter chromFilter;

        /// <summary>
        /// Optimized CE and FV by iteratively run a customized MRM method (variable length, 4s cycle, all fragments,
        /// same CE & FV for all ions).
        /// </summary>
        public double optimalCE;
        public double optimalFV;
        public double height;
        public double targetPkRT;

        public double mz;
        public double retentionTimeDiff;
        public double signalToNoise;
        public double coelutionScore;
        public bool ionConfirmed;
        /// <summary>
        /// Not serialized; after deserializing, fragCoreEic and targetPk are null and targetPkIndex
        /// is 0 rather than -1.
        /// </summary>
        [NonSerialized]
        public IChromatogram fragCoreEic;
        public IPeakList chromPkList;
        [NonSerialized]
        public IChromPeak targetPk;
        [NonSerialized]
        public int targetPkIndex; //由iontarget、cpd_pk_rt算出来的index。默认为-1.

        /// <summary>
        /// to save the reason and other information, like what energy forms the fragment.
        /// </summary>
        public string notes;
        public string parentCpdName;
        /// <summary>
        /// Lets streams written without this field load; OnDeserializedMethod then fills it in.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public bool referenceIon;
        public FragmentIonSource fragIonSource;
        public double LibY;
        /// <summary>
        /// In case the mz a little deviate from mz, so save the accurate mz.
        /// </summary>
        public double observedMZ;
        public double observedHeight;

        public System.Collections.Generic.List<MSPoint> evidencePks;

        #region Public Methods

        public void DisqualifyFragProcessIon(string disQnote)
        {
            // Only a confirmed ion is changed; calling this on an unconfirmed ion leaves notes as
            // they are.
            if (ionConfirmed)
            {
                ionConfirmed = false;
                if (notes != null && notes.Length > 0)
                    notes = String.Empty;
                // The old notes are replaced by the disqualification note.
                notes = disQnote;
            }
        }
        #endregion
    }
}
