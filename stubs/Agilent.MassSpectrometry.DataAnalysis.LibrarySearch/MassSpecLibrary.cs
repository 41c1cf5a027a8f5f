// Stands in for the data-system NIST-style library search contract and the mass spectral library over it: an open
// XML library (MSLibrary) whose spectra are looked up by id, with the Spectrum row's acquisition columns as a
// typed LibraryDataSet row.
using System;
using System.Data;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Identifies a library spectrum.</summary>
    public interface ISpectrumId
    {
    }

    public class LibraryCompoundInfo
    {
        public string CompoundName { get; set; }
    }

    public interface INistLibrarySearch
    {
        void GetSpectrum(ISpectrumId spectrumId, ref double[] mzs, ref double[] abundances);

        LibraryCompoundInfo GetCompoundInfo(ISpectrumId spectrumId);
    }

    public class MassSpecLibrary : MSLibrary, INistLibrarySearch
    {
        void INistLibrarySearch.GetSpectrum(ISpectrumId spectrumId, ref double[] mzs, ref double[] abundances)
        {
            GetSpectrum((object)spectrumId, ref mzs, ref abundances);
        }

        LibraryCompoundInfo INistLibrarySearch.GetCompoundInfo(ISpectrumId spectrumId)
        {
            return new LibraryCompoundInfo { CompoundName = GetCompoundInfo((object)spectrumId).CompoundName };
        }

        /// <summary>The spectrum's row with its acquisition columns (those the library holds, the others null).</summary>
        public LibraryDataSet.SpectrumRow GetSpectrumById(ISpectrumId spectrumId)
        {
            DataRow raw = FindSpectrumRow((SpectrumRowId)spectrumId);
            if (raw == null)
            {
                throw new ArgumentException("No such spectrum in " + LibraryPath, "spectrumId");
            }
            var set = new LibraryDataSet();
            LibraryDataSet.SpectrumRow row = (LibraryDataSet.SpectrumRow)set.Spectrum.NewRow();
            foreach (DataColumn column in set.Spectrum.Columns)
            {
                object value = raw.Table.Columns.Contains(column.ColumnName) ? raw[column.ColumnName] : DBNull.Value;
                if (value != DBNull.Value && !(value is string && ((string)value).Length == 0 && column.DataType != typeof(string)))
                {
                    row[column] = Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
                }
            }
            set.Spectrum.Rows.Add(row);
            return row;
        }
    }

    public class LibraryDataSet : DataSet
    {
        public LibraryDataSet()
        {
            DataSetName = "LibraryDataSet";
            Tables.Add(new SpectrumDataTable());
        }

        public SpectrumDataTable Spectrum
        {
            get { return (SpectrumDataTable)Tables["Spectrum"]; }
        }

        public class SpectrumDataTable : DataTable
        {
            public SpectrumDataTable() : base("Spectrum")
            {
                foreach (string name in new[] { "AcqRetentionTime", "CollisionEnergy", "IonizationEnergy", "SelectedMZ" })
                    Columns.Add(name, typeof(double));
                foreach (string name in new[] { "InstrumentType", "IonPolarity", "IonizationType", "Origin", "Owner", "SampleID", "ScanType", "SeparationType" })
                    Columns.Add(name, typeof(string));
            }

            protected override Type GetRowType() { return typeof(SpectrumRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SpectrumRow(builder); }
        }

        public class SpectrumRow : DataRow
        {
            internal SpectrumRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Reading a column that holds DBNull, which GetSpectrumById leaves for every column
            /// the library lacks, throws InvalidCastException from the cast here; a
            /// designer-generated typed DataSet row throws StrongTypingException instead, so in
            /// either case call the matching Is...Null method first.
            /// </summary>
            public double AcqRetentionTime { get { return (double)this["AcqRetentionTime"]; } }
            public double CollisionEnergy { get { return (double)this["CollisionEnergy"]; } }
            public double IonizationEnergy { get { return (double)this["IonizationEnergy"]; } }
            public double SelectedMZ { get { return (double)this["SelectedMZ"]; } }
            public string InstrumentType { get { return (string)this["InstrumentType"]; } }
            public string IonPolarity { get { return (string)this["IonPolarity"]; } }
            public string IonizationType { get { return (string)this["IonizationType"]; } }
            public string Origin { get { return (string)this["Origin"]; } }
            public string Owner { get { return (string)this["Owner"]; } }
            public string SampleID { get { return (string)this["SampleID"]; } }
            public string ScanType { get { return (string)this["ScanType"]; } }
            public string SeparationType { get { return (string)this["SeparationType"]; } }

            public bool IsAcqRetentionTimeNull() { return IsNull("AcqRetentionTime"); }
            public bool IsCollisionEnergyNull() { return IsNull("CollisionEnergy"); }
            public bool IsIonizationEnergyNull() { return IsNull("IonizationEnergy"); }
            public bool IsSelectedMZNull() { return IsNull("SelectedMZ"); }
            public bool IsInstrumentTypeNull() { return IsNull("InstrumentType"); }
            public bool IsIonPolarityNull() { return IsNull("IonPolarity"); }
            public bool IsIonizationTypeNull() { return IsNull("IonizationType"); }
            public bool IsOriginNull() { return IsNull("Origin"); }
            public bool IsOwnerNull() { return IsNull("Owner"); }
            public bool IsSampleIDNull() { return IsNull("SampleID"); }
            public bool IsScanTypeNull() { return IsNull("ScanType"); }
            public bool IsSeparationTypeNull() { return IsNull("SeparationType"); }
        }
    }
}
