/*
 * Holds one set of lineup switches and thresholds, exposed as grid columns and tab-separated
 * fields through attributes. Each instance points back to its owning LineupParametersList so that
 * an edit can flag the list for rewriting. The two SetDefaultValues methods fill the starter rows
 * that the list adds when its file is empty.
 */
using System.Collections.Generic;
using BrilaTro.Grid;

namespace BrilaTro
{
    /// <summary>
    /// Stores a list of parameters used in Lineup. 
    /// This particular class also supports Grid attributes.
    /// </summary>
    public class LineupParameters
    {
        /// <summary>
        /// Back-reference that the list sets on load and in AddNewItem; the parameterless
        /// constructor leaves it null, so it must be assigned before SetModified is called.
        /// </summary>
        public LineupParametersList List;

        public LineupParameters() {}

        public LineupParameters(LineupParametersList list)
        {
            List = list;
        }

        public object LockObj = new object();

        /// <summary>
        /// Setting Modified on the list also raises the list's OnModified event.
        /// </summary>
        public void SetModified()
        {
            List.Modified = true;
        }
        [GridColumn("On")]
        [GridToolTip("Enabled")]
        [Tsv]
        public bool Enabled { get; set; } = true;

        [GridColumn("Phase")]
        [GridToolTip("Column phase must be equal")]
        [Tsv]
        public bool EqualColumnPhase { get; set; } = true;

        [GridColumn("Signal")]
        [GridToolTip("FID only will only lineup with FID only peaks. All other peaks will lineup.")]
        [Tsv]
        public bool Signal { get; set; } = true;

        /// <summary>
        /// The format has sections for positive, negative and zero values, so 0 shows as an empty
        /// cell and 0.034 shows as 0.03.
        /// </summary>
        [GridColumn("DRT")]
        [GridFormat("0.00;#;#")]
        [GridToolTip("Minimum absolute delta RT")]
        [Tsv]
        public double MinDeltaRetentionTime { get; set; } = 0.03;

        [GridColumn("DRI")]
        [GridFormat("0.0;#;#")]
        [GridToolTip("Minimum absolute delta RI")]
        [Tsv]
        public double MinDeltaRetentionIndex { get; set; } = 0.5;

        [GridColumn("Match")]
        [GridFormat("0;#;#")]
        [GridToolTip("Minimum spectrum match")]
        [Tsv]
        public int MinSpectrumMatch { get; set; } = 80;

        [GridColumn("Hit list")]
        [GridFormat("0;#;#")]
        [GridToolTip("Minimum hit list match")]
        [Tsv]
        public int MinHitListMatch { get; set; } = 80;

        /// <summary>
        /// Defaults to 0, which the zero section of the format shows as blank.
        /// </summary>
        [GridColumn("Main hit")]
        [GridFormat("0;#;#")]
        [GridToolTip("Minimum main hit match")]
        [Tsv]
        public int MinMainHitMatch { get; set; }


        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [Tsv]
        public string Comment { get; set; }

        /// <summary>
        /// Left empty, so the first default row keeps the initializer values: DRT 0.03, DRI 0.5,
        /// and 80 for both match thresholds.
        /// </summary>
        public void SetDefaultValues1()
        {
        }
        /// <summary>
        /// Assigns every property, so the second default row comes out the same whatever values the
        /// item held before.
        /// </summary>
        public void SetDefaultValues2()
        {
            // isomers
            Enabled = true;
            EqualColumnPhase = true;
            Signal = true;
            MinDeltaRetentionTime = 0.1;
            MinDeltaRetentionIndex = 5;
            MinSpectrumMatch = 60;
            MinMainHitMatch = 0;
            MinHitListMatch = 50;
            Comment = null;
        }
    }
}
