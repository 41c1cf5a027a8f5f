/*
 * Declares a group of compounds keyed by string, acting as a dictionary of ICompound. It adds
 * attribute definitions and values, identity fields for the group, and read-only statistics on
 * mass, retention time, area, height, volume, ion count and scores.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System.Collections.Generic;

    public interface ICompoundGroup : IDictionary<string, ICompound>, IResultAttributeDefinitions, System.ICloneable, IResultAttributes
    {
        string SequenceName { get; set; }

        string Sequence { get; set; }

        string CompoundName { get; set; }

        /// <summary>
        /// TargetMass and TargetRetentionTime are settable, while the mass and retention-time
        /// statistics that follow are read-only.
        /// </summary>
        double TargetMass { get; set; }

        double TargetRetentionTime { get; set; }

        /// <summary>
        /// Has no setter here, unlike ICompound.IonPolarity.
        /// </summary>
        IonPolarity IonPolarity { get; }

        double MassMedian { get; }

        double MassAverage { get; }

        double MassPpmRSD { get; }

        double MaxAbsDiff { get; }

        double RetentionTimeAverage { get; }

        double RetentionTimeMedian { get; }

        double RetentionTimeSpan { get; }

        double RetentionTimeDifference { get; }

        double RetentionTimeWidthAtBase { get; }

        List<IMsPeak> PeakList { get; set; }

        string CompoundGroupName { get; set; }

        string CompoundGroupFormula { get; set; }


        int FrequencyFound { get; }

        int FrequencyMissed { get; }

        /// <summary>
        /// SaturationWarning is an int here, whereas ICompound.SaturationWarning is a bool.
        /// </summary>
        int SaturationWarning { get; }

        /// <summary>
        /// The area, height and volume statistics are typed long, while ICompound holds Area,
        /// Height and Volume as double.
        /// </summary>
        long AreaMin { get; }

        long AreaAverage { get; }

        long AreaMedian { get; }

        long AreaMax { get; }

        long HeightMin { get; }

        long HeightAverage { get; }

        long HeightMedian { get; }

        long HeightMax { get; }

        long VolumeMin { get; }

        long VolumeAverage { get; }

        long VolumeMedian { get; }

        long VolumeMax { get; }

        int IonCountMin { get; }

        int IonCountMax { get; }

        int SingleIonFeatures { get; }

        double QScoreMax { get; }

        double QScorePctRSD { get; }

        double TgtScoreMax { get; }

        double TgtScorePctRSD { get; }

        int CompoundGroupNumber { get; set; }

        /// <summary>
        /// The identifiers are spelled CASID, HMPID, KEGGID and so on here, whereas ICompound uses
        /// CasId, HmpId, KeggId; code copying between the two must map each name.
        /// </summary>
        string CASID { get; set; }

        string HMPID { get; set; }
        string KEGGID { get; set; }
        string LIPIDID { get; set; }
        string METLINID { get; set; }
        string NCBIID { get; set; }

        string SwissProtID { get; set; }


        /// <summary>
        /// Targets from target list
        /// </summary>
        int TargetID { get; set; }

        double DriftTime { get; set; }

        double CCS { get; set; }
    }
}
