/*
 * Builds a relational schema by hand from four typed tables. Foreign-key relations link library to
 * compound to spectrum, and hidden nested relations hang every table under the header row, so that
 * XML reads and writes place the elements inside the root. A caller adds the header row first,
 * then library rows, then compounds and spectra, linked through the typed parent properties.
 * Auto-increment columns supply the ids that those links copy.
 */
using System;
using System.Data;

namespace BrilaTro
{
    /// <summary>
    /// The typed DataSet of an XML MS library ("Quantitation.LibraryDatabase" schema, the file
    /// AppendLibrary writes): the LibraryDataSet header row, the library, its compounds and their
    /// spectra. Written from AppendLibrary's use of it; the element names follow 040's LibraryDataSet.
    /// </summary>
    public class NewDataSet : DataSet
    {
        /// <summary>
        /// Tables are added before any relation, because Relations.Add needs columns of tables that
        /// already belong to this DataSet.
        /// </summary>
        public NewDataSet()
        {
            // Tables with no namespace of their own inherit this one, so every element written to
            // XML shares it.
            Namespace = "Quantitation.LibraryDatabase";
            Tables.Add(LibraryDataSet = new LibraryDataSetDataTable());
            Tables.Add(Library = new LibraryDataTable());
            Tables.Add(Compound = new CompoundDataTable());
            Tables.Add(Spectrum = new SpectrumDataTable());
            // createConstraints is false, so no foreign key is created: a compound may carry a
            // LibraryID with no matching library row, and removing a library leaves its compounds
            // in place.
            Relations.Add("Library_Compound", Library.Columns["LibraryID"], Compound.Columns["LibraryID"], false);
            // The constraints created here also put a unique constraint on CompoundID, and adding
            // a spectrum whose CompoundID matches no compound is rejected.
            Relations.Add("Compound_Spectrum", Compound.Columns["CompoundID"], Spectrum.Columns["CompoundID"]); // deleting a compound deletes its spectra
            // The file's root element is read as the LibraryDataSet row; its Library, Compound and Spectrum
            // elements are read only as rows nested in it.
            var id = LibraryDataSet.Columns.Add("LibraryDataSet_Id", typeof(int));
            // The seed keeps the DataColumn default of 0, so the first header row gets key 0.
            id.AutoIncrement = true;
            // Hidden keeps the key out of the written XML; the nesting is shown by where elements
            // are placed instead.
            id.ColumnMapping = MappingType.Hidden;
            foreach (var child in new DataTable[] { Library, Compound, Spectrum })
            {
                // Each child table gets a hidden link column and a nested relation without
                // constraints. WriteXml puts linked rows inside the header element, and ReadXml
                // fills the link from that placement.
                var parentId = child.Columns.Add("LibraryDataSet_Id", typeof(int));
                parentId.ColumnMapping = MappingType.Hidden;
                Relations.Add("LibraryDataSet_" + child.TableName, id, parentId, false).Nested = true;
            }
        }

        public LibraryDataSetDataTable LibraryDataSet { get; }
        public LibraryDataTable Library { get; }
        public CompoundDataTable Compound { get; }
        public SpectrumDataTable Spectrum { get; }

        /// <summary>
        /// Shared base of the four tables: it sets the table name, adds columns, and makes the
        /// table create TRow rows, so the indexer and the New...Row casts succeed.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected TypedTable(string name) { TableName = name; }

            protected DataColumn Column(string name, Type type, bool autoIncrement = false)
            {
                var column = Columns.Add(name, type);
                // Ids here start at 1 instead of the default 0, with step 1; for example, the
                // first three libraries get LibraryID 1, 2 and 3.
                if (autoIncrement) { column.AutoIncrement = true; column.AutoIncrementSeed = 1; }
                return column;
            }

            /// <summary>
            /// Counts every row in Rows, including rows marked deleted whose changes have not yet
            /// been accepted.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// The cast is unchecked; an index out of range throws from Rows.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];

            protected override Type GetRowType() => typeof(TRow);

            /// <summary>
            /// NewRow reaches TRow through this call, which needs a public constructor on TRow that
            /// takes a DataRowBuilder; a row type without one fails only at run time.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (TRow)Activator.CreateInstance(typeof(TRow), builder);
        }

        public class LibraryDataSetDataTable : TypedTable<LibraryDataSetRow>
        {
            public LibraryDataSetDataTable() : base("LibraryDataSet")
            {
                // Written as an attribute of the root element rather than as a child element.
                Column("SchemaVersion", typeof(string)).ColumnMapping = MappingType.Attribute;
            }

            public LibraryDataSetRow AddLibraryDataSetRow(string schemaVersion)
            {
                var row = (LibraryDataSetRow)NewRow();
                // The hidden LibraryDataSet_Id is filled in automatically, not by the caller.
                row["SchemaVersion"] = schemaVersion;
                Rows.Add(row);
                return row;
            }
        }

        public class LibraryDataTable : TypedTable<LibraryRow>
        {
            public LibraryDataTable() : base("Library")
            {
                Column("LibraryID", typeof(int), true);
                Column("CreationDateTime", typeof(DateTime));
                Column("Description", typeof(string));
                Column("Readonly", typeof(bool));
                Column("LastEditDateTime", typeof(DateTime));
                Column("LibraryName", typeof(string));
                Column("LibrarySource", typeof(string));
            }

            /// <summary>
            /// LibraryID is assigned by auto-increment when the row is created. The caller reads it
            /// from the returned row to link compounds.
            /// </summary>
            public LibraryRow AddLibraryRow(LibraryDataSetRow parent, DateTime creationDateTime, string description, bool isReadonly,
                DateTime lastEditDateTime, string libraryName, string librarySource)
            {
                var row = (LibraryRow)NewRow();
                row["CreationDateTime"] = creationDateTime;
                row["Description"] = description;
                row["Readonly"] = isReadonly;
                row["LastEditDateTime"] = lastEditDateTime;
                row["LibraryName"] = libraryName;
                row["LibrarySource"] = librarySource;
                Rows.Add(row);
                return row;
            }
        }

        public class CompoundDataTable : TypedTable<CompoundRow>
        {
            public CompoundDataTable() : base("Compound")
            {
                // LibraryID is a copy of the library key that links through Library_Compound.
                // Setting CompoundRow.LibraryRow fills it.
                Column("LibraryID", typeof(int));
                Column("CompoundID", typeof(int), true);
                Column("BoilingPoint", typeof(double));
                Column("CASNumber", typeof(string));
                Column("CompoundName", typeof(string));
                Column("Description", typeof(string));
                Column("Formula", typeof(string));
                Column("LastEditDateTime", typeof(DateTime));
                Column("MeltingPoint", typeof(double));
                Column("MolecularWeight", typeof(double));
                Column("RetentionIndex", typeof(double));
            }

            /// <summary>
            /// Returns a detached row whose CompoundID is already assigned. The row joins the table
            /// only when it is passed to AddCompoundRow.
            /// </summary>
            public CompoundRow NewCompoundRow() => (CompoundRow)NewRow();

            /// <summary>
            /// The add enforces the unique constraint on CompoundID, so a duplicate id throws.
            /// </summary>
            public void AddCompoundRow(CompoundRow row) => Rows.Add(row);
        }

        public class SpectrumDataTable : TypedTable<SpectrumRow>
        {
            public SpectrumDataTable() : base("Spectrum")
            {
                Column("LibraryID", typeof(int));
                Column("CompoundID", typeof(int));
                // LibraryID and CompoundID copy the parent compound's keys, while SpectrumID
                // counts 1, 2, 3 across all compounds.
                Column("SpectrumID", typeof(int), true);
                // Peak lists and descriptive fields are stored as text, and the table itself does
                // not check their format.
                foreach (var name in new[] { "AbundanceValues", "MzValues", "Origin", "Owner", "ScanType", "InstrumentType", "SeparationType", "IonizationType", "UserDefined", "IonPolarity" })
                    Column(name, typeof(string));
                foreach (var name in new[] { "IonizationEnergy", "AcqRetentionTime", "LowestMz", "HighestMz", "BasePeakAbundance", "BasePeakMZ" })
                    Column(name, typeof(double));
                Column("NumberOfPeaks", typeof(int));
                Column("LastEditDateTime", typeof(DateTime));
            }

            public SpectrumRow NewSpectrumRow() => (SpectrumRow)NewRow();

            /// <summary>
            /// The add enforces the Compound_Spectrum foreign key: CompoundID must match an
            /// existing compound or be null.
            /// </summary>
            public void AddSpectrumRow(SpectrumRow row) => Rows.Add(row);
        }

        public class LibraryDataSetRow : DataRow
        {
            public LibraryDataSetRow(DataRowBuilder builder) : base(builder) { }
        }

        public class LibraryRow : DataRow
        {
            public LibraryRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A direct unboxing cast, so reading a null LibraryID throws InvalidCastException.
            /// </summary>
            public int LibraryID => (int)this["LibraryID"];
            public DateTime LastEditDateTime { get => (DateTime)this["LastEditDateTime"]; set => this["LastEditDateTime"] = value; }
        }

        public class CompoundRow : DataRow
        {
            public CompoundRow(DataRowBuilder builder) : base(builder) { }

            public LibraryRow LibraryRow
            {
                get => (LibraryRow)GetParentRow("Library_Compound");
                // Setting the parent copies the library's LibraryID into this row's LibraryID
                // column through the relation.
                set => SetParentRow(value, Table.DataSet.Relations["Library_Compound"]);
            }

            public int CompoundID => (int)this["CompoundID"];
            public string CASNumber { get => this["CASNumber"] as string; set => this["CASNumber"] = value; }
            public string CompoundName { get => this["CompoundName"] as string; set => this["CompoundName"] = value; }
            public string Description { get => this["Description"] as string; set => this["Description"] = value; }
            public string Formula { get => this["Formula"] as string; set => this["Formula"] = value; }
            public DateTime LastEditDateTime { get => (DateTime)this["LastEditDateTime"]; set => this["LastEditDateTime"] = value; }
            /// <summary>
            /// Value-typed getters unbox directly and throw on a null column, so check with IsNull
            /// before reading a column that may have been set to null.
            /// </summary>
            public double MolecularWeight { get => (double)this["MolecularWeight"]; set => this["MolecularWeight"] = value; }
            public double RetentionIndex { get => (double)this["RetentionIndex"]; set => this["RetentionIndex"] = value; }

            /// <summary>
            /// DBNull is how a DataRow stores a missing value, and WriteXml leaves null columns out
            /// of the written element.
            /// </summary>
            public void SetBoilingPointNull() => this["BoilingPoint"] = DBNull.Value;
            public void SetMeltingPointNull() => this["MeltingPoint"] = DBNull.Value;
            public void SetRetentionIndexNull() => this["RetentionIndex"] = DBNull.Value;
        }

        public class SpectrumRow : DataRow
        {
            public SpectrumRow(DataRowBuilder builder) : base(builder) { }

            public CompoundRow CompoundRowParent
            {
                get => (CompoundRow)GetParentRow("Compound_Spectrum");
                set
                {
                    // The relation sets only CompoundID, so LibraryID is copied from the compound
                    // by hand. For example, compound 5 in library 2 gives CompoundID 5 and
                    // LibraryID 2; a null value makes the copy throw.
                    SetParentRow(value, Table.DataSet.Relations["Compound_Spectrum"]);
                    this["LibraryID"] = value["LibraryID"];
                }
            }

            public string AbundanceValues { get => this["AbundanceValues"] as string; set => this["AbundanceValues"] = value; }
            public string MzValues { get => this["MzValues"] as string; set => this["MzValues"] = value; }
            public string Origin { get => this["Origin"] as string; set => this["Origin"] = value; }
            public string Owner { get => this["Owner"] as string; set => this["Owner"] = value; }
            public string ScanType { get => this["ScanType"] as string; set => this["ScanType"] = value; }
            public string InstrumentType { get => this["InstrumentType"] as string; set => this["InstrumentType"] = value; }
            public string SeparationType { get => this["SeparationType"] as string; set => this["SeparationType"] = value; }
            public string IonizationType { get => this["IonizationType"] as string; set => this["IonizationType"] = value; }
            public string UserDefined { get => this["UserDefined"] as string; set => this["UserDefined"] = value; }
            public string IonPolarity { get => this["IonPolarity"] as string; set => this["IonPolarity"] = value; }
            /// <summary>
            /// Reading a null numeric column throws here too, because of the same unboxing rule as
            /// in CompoundRow.
            /// </summary>
            public double IonizationEnergy { get => (double)this["IonizationEnergy"]; set => this["IonizationEnergy"] = value; }
            public double AcqRetentionTime { get => (double)this["AcqRetentionTime"]; set => this["AcqRetentionTime"] = value; }
            public double LowestMz { get => (double)this["LowestMz"]; set => this["LowestMz"] = value; }
            public double HighestMz { get => (double)this["HighestMz"]; set => this["HighestMz"] = value; }
            public double BasePeakAbundance { get => (double)this["BasePeakAbundance"]; set => this["BasePeakAbundance"] = value; }
            public double BasePeakMZ { get => (double)this["BasePeakMZ"]; set => this["BasePeakMZ"] = value; }
            public int NumberOfPeaks { get => (int)this["NumberOfPeaks"]; set => this["NumberOfPeaks"] = value; }
            public DateTime LastEditDateTime { get => (DateTime)this["LastEditDateTime"]; set => this["LastEditDateTime"] = value; }
        }
    }
}
