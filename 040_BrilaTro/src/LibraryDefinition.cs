/*
 * Keeps the spectrum library search settings, one row per library, persisted as TSV at
 * AppPaths.LibraryListFileName. LoadFromFile replaces the contents, links each row to the list and
 * clears the modified flag. If the file yields no rows, it adds one row built from the property
 * initializers, pointing at demo.l under the library path. A static cache holds one shared
 * instance, filled on the first FromCache call and replaced by RefreshCache along with the file's
 * last write time. Rows flag edits through SetModified, which sets the list's Modified flag and
 * raises OnModified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppSettingsCore;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class LibraryDefinitionList : List<LibraryDefinition>
    {
        /// <summary>
        /// Last write time of the library list file, recorded each time the cache is refilled.
        /// </summary>
        static DateTime _cacheFileTime;
        static LibraryDefinitionList _cached;

        bool _modified;

        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                // Raises OnModified on every assignment, even when the value is unchanged.
                OnModified?.Invoke(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        public void WriteToFile()
        {
            WriteToFile(AppPaths.LibraryListFileName);
        }

        void WriteToFile(string fileName)
        {
            TsvWriter<LibraryDefinition> writer = new TsvWriter<LibraryDefinition>();
            writer.WriteToFile(this, fileName);
            // Reached only after the writer returns, so a write that throws leaves the list marked
            // modified.
            Modified = false;
        }

        public static LibraryDefinitionList FromFile()
        {
            LibraryDefinitionList list = new LibraryDefinitionList();

            list.LoadFromFile();

            return list;
        }

        public void LoadFromFile()
        {
            TsvReader<LibraryDefinition> reader = new TsvReader<LibraryDefinition>();

            // Existing rows are dropped first, so a second call reloads rather than appends.
            Clear();

            AddRange(reader.ReadFromFile(AppPaths.LibraryListFileName));

            ForEach(i => i.List = this);
            Modified = false;

            // The seed row goes through AddNewItem, which sets Modified, so a list seeded this way
            // reports modified.
            if (Count < 1)
            {
                AddDefaultItem();
            }
        }

        public static LibraryDefinitionList FromCache()
        {
            if (_cached == null)
            {
                RefreshCache();
            }
            return _cached;
        }

        public static void RefreshCache()
        {
            FileInfo info = new FileInfo(AppPaths.LibraryListFileName);
            // Replaces the shared instance; lists taken earlier keep their old rows.
            _cached = FromFile();
            _cacheFileTime = info.LastWriteTime;
        }

        public LibraryDefinition AddNewItem()
        {
            LibraryDefinition item = new LibraryDefinition(this);
            Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            // SetDefaultValues is empty, so the added row keeps the initializer values below.
            AddNewItem().SetDefaultValues();
        }
    }

    public class LibraryDefinition
    {
        public LibraryDefinitionList List;

        public object LockObj = new object();

        #region Properties

        [GridColumn("On"), GridToolTip("Enabled"), Tsv]
        public bool Enabled { get; set; } = true;

        [GridColumn("Type"), GridToolTip("Library file type"), Tsv]
        public LibraryFileType LibraryFileType { get; set; } = LibraryFileType.Mslib;

        /// <summary>
        /// Evaluated at each construction, so the path reflects LibraryPathService.LibraryPath when
        /// the row is created.
        /// </summary>
        [GridColumn("Library"), GridToolTip("Library filename"), Tsv]
        public string FileName { get; set; } = Path.Combine(LibraryPathService.LibraryPath, "demo.l");

        [GridColumn("Match"), GridToolTip("Minimum spectra match value"), Tsv]
        public int MsMatch { get; set; } = 50;

        [GridColumn("MaxHits"), GridToolTip("Maximum hit count"), Tsv]
        public int MaxHitCount { get; set; } = 10;

        [GridColumn("Screening"), GridToolTip("Use fewer dominant library peaks to speed up initial hit selection. Riskier with impure sample spectra."), Tsv]
        public LibraryScreeningType LibraryScreeningType { get; set; } = LibraryScreeningType.Normal;

        /// <summary>
        /// All three retention index fields start as Ri1000 and can be set independently per column
        /// polarity.
        /// </summary>
        [GridColumn("RI NPolar"), GridToolTip("RI field for non-polar columns"), Tsv]
        public LibraryField RiFieldNonPolar { get; set; } = LibraryField.Ri1000;

        [GridColumn("RI SPolar"), GridToolTip("RI field for semi-polar columns"), Tsv]
        public LibraryField RiFieldSemiPolar { get; set; } = LibraryField.Ri1000;

        [GridColumn("RI Polar"), GridToolTip("RI field for polar columns"), Tsv]
        public LibraryField RiFieldPolar { get; set; } = LibraryField.Ri1000;

        [GridColumn("Max dRI"), GridToolTip("Maximum RI delta value"), Tsv]
        public int MaxRiDelta { get; set; } = 10;

        /// <summary>
        /// With format 0.000;#;#, 1.0 shows as 1.000 and zero shows blank.
        /// </summary>
        [GridColumn("Factor"), GridToolTip("Factor to correct the retention index"), GridFormat("0.000;#;#"), Tsv]
        public double RiFactor { get; set; } = 1.0;

        #endregion

        public LibraryDefinition()
        {
        }

        public LibraryDefinition(LibraryDefinitionList list)
        {
            List = list;
        }

        public void SetModified()
        {
            // Needs List to be set; the parameterless constructor leaves it null until a load
            // assigns it.
            List.Modified = true;
        }

        #region Tsv Properties

        [GridColumn("Edit"), GridToolTip("Allow appending of spectra (only for xml library)"), Tsv]
        public bool AllowEdit { get; set; }

        [GridColumn("Priority"), GridToolTip("Search priority, adds this value to the Match value"), Tsv]
        public int Priority { get; set; }

        [GridColumn("L1"), GridToolTip("Field containing the amount level 1"), Tsv]
        public LibraryField AmountLevel1Field { get; set; }

        [GridColumn("L2"), GridToolTip("Field containing the amount level 2"), Tsv]
        public LibraryField AmountLevel2Field { get; set; }

        [GridColumn("Use max dRI"), GridToolTip("Use maximum RI delta value"), Tsv]
        public bool UseMaxRiDelta { get; set; } = false;

        [GridColumn("Comment"), GridToolTip("User comment"), Tsv]
        public string Comment { get; set; } = null;

        #endregion

        /// <summary>
        /// Empty, so rows keep their initializer values.
        /// </summary>
        public void SetDefaultValues()
        {
        }
    }
}
