using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace GCMSTranslator
{
    /// <summary>
    /// This class represents the contents of a target compound list.
    /// A target compound list is an export format of the Target Compound List
    /// which has been integrated into MassHunter Quant software.
    /// It defines what compounds the Quant software is supposed to look for in the
    /// sample data file and some additional information.
    /// </summary>
    class CompoundExchangeFormatFile
    {
        /// <summary>
        /// Both values are fixed at 1 and have no setter, so every instance reports an m/z of 1 and
        /// a relative response of 1.
        /// </summary>
        internal class Qualifier
        {
            internal double MassToCharge
            {
                get { return this.massToCharge; }
            }
            internal double RelativeResponse
            {
                get { return this.relativeResponse; }
            }
            private double massToCharge = 1;
            private double relativeResponse = 1;
        }

        internal class Compound
        {
            internal string Name
            {
                get { return this.name; }
            }
            internal double TargetSignalMassToCharge
            {
                get { return this.targetSignalMassToCharge; }
            }
            internal double TargetRetentionTimeInMinutes
            {
                get { return this.targetRetentionTimeInMinutes; }
            }
            internal List<Qualifier> Qualifiers
            {
                get { return this.qualifiers; }
            }
            private string name = string.Empty;
            private double targetSignalMassToCharge = 1;
            private double targetRetentionTimeInMinutes = 1;
            private List<Qualifier> qualifiers = new List<Qualifier>();
        }

        /// <summary>
        /// Load has an empty body and reads nothing from fileName.
        /// </summary>
        internal void Load(string fileName)
        {
        }

        internal Compound GetNextCompound()
        {
            // Always returns null, so a caller loop that reads until null stops at once.
            return null;
        }

    }
}
