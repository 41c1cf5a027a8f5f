/*
 * Sample defaults: the default column phase and the limit on directory levels for data paths.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class SampleSettings
    {
        private ColumnPhaseType _defaultColumnPhase = ColumnPhaseType.Polar;

        [Browsable(true), Category("Defaults")]
        [DisplayName("Column phase")]
        [Description("Default column phase for new samples")]
        public ColumnPhaseType DefaultColumnPhase
        {
            // An Unknown phase is never returned; it reads as Polar. The setter still stores
            // Unknown as given.
            get => _defaultColumnPhase == ColumnPhaseType.Unknown ? ColumnPhaseType.Polar : _defaultColumnPhase;
            set => _defaultColumnPhase = value;
        }

        /// <summary>
        /// The directory level limit defaults to 0.
        /// </summary>
        [Browsable(true), Category("Data paths")]
        [DisplayName("Directory level limit")]
        [Description("Allow data files from higher data paths, limitted by directory levels")]
        public int DataPathLevelLimit { get; set; }
    }
}
