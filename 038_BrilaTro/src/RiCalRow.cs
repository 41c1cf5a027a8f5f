/*
 * One row of a retention index calibration table: a compound name and CAS number with its index
 * and its retention times on the MS and FID chromatograms, shown in a grid. Rows travel as
 * tab-separated text in the column order given by Headers; ToString writes them and TryParse reads
 * them back. GetRt and SetRt pick the time that matches a chromatogram type.
 */
using EvteRio.Windows.iGridLib;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class RiCalRow
    {
        [GridColumn("Name")]
        [GridToolTip("Compound name")]
        public string Name { get; set; }

        [GridColumn("CAS")]
        [GridToolTip("Chemical abstracts service number")]
        [GridContentAlign(iGContentAlignment.MiddleRight)]
        public string Cas { get; set; }

        /// <summary>
        /// The format sections show a zero value as empty text, so an unset index leaves its cell
        /// blank; the two times below do the same.
        /// </summary>
        [GridColumn("RI")]
        [GridToolTip("Retention index")]
        [GridFormat("0;#;#")]
        public double Ri { get; set; }

        [GridColumn("RT MS")]
        [GridToolTip("MS retention time")]
        [GridFormat("0.000;#;#")]
        public double RtMs { get; set; }

        [GridColumn("RT FID")]
        [GridToolTip("FID retention time")]
        [GridFormat("0.000;#;#")]
        public double RtFid { get; set; }

        public RiCalRow(string name, string cas, double ri, double rtMs, double rtFid)
        {
            // A null name or CAS number stays null.
            Name = name?.NoBreakNoTab()?.Trim();
            Cas = cas?.NoBreakNoTab()?.Trim();
            Ri = ri;
            RtMs = rtMs;
            RtFid = rtFid;
        }

        public static string Headers => "Name\tCAS\tRI\tRTMS\tRTFID";

        public override string ToString()
        {
            return $"{Name}\t{Cas}\t{Ri:F0}\t{RtMs:F3}\t{RtFid:F3}";
        }

        /// <summary>
        /// Missing or unparsable fields default to null or 0. A row is always built, but the result
        /// is true only for a positive integer index, so a decimal text such as 1200.5 gives 0 and
        /// false.
        /// </summary>
        public static bool TryParse(string line, out RiCalRow riCalRow)
        {
            var splits = line.Split('\t');
            string name = null;
            string cas = null;
            int ri = 0;
            double rtMs = 0;
            double rtFid = 0;
            if (splits.Length > 0)
            {
                name = splits[0];
            }

            if (splits.Length > 1)
            {
                cas = splits[1];
            }

            if (splits.Length > 2)
            {
                ri = int.TryParse(splits[2], out var i) ? i : 0;
            }

            if (splits.Length > 3)
            {
                rtMs = double.TryParse(splits[3], out var d) ? d : 0;
            }

            if (splits.Length > 4)
            {
                rtFid = double.TryParse(splits[4], out var d) ? d : 0;
            }

            riCalRow = new RiCalRow(name, cas, ri, rtMs, rtFid);
            return ri > 0;
        }

        /// <summary>
        /// Any other chromatogram type gives 0, and SetRt ignores it.
        /// </summary>
        public double GetRt(ChromatogramType chromatogramType)
        {
            switch (chromatogramType)
            {
                case ChromatogramType.FID: return RtFid;
                case ChromatogramType.TIC: return RtMs;
                default: return 0;
            }
        }

        public void SetRt(ChromatogramType chromatogramType, double peakRt)
        {
            switch (chromatogramType)
            {
                case ChromatogramType.FID: RtFid = peakRt; break;
                case ChromatogramType.TIC: RtMs = peakRt; break;
            }
        }
    }
}
