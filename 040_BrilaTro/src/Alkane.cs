/*
 * Keeps the alkane reference list as a List of Alkane rows, read from and written to a TSV file
 * whose path comes from AppSettingsCore.AppPaths. Loading replaces the contents, links every row
 * back to the list and clears the modified flag. If the file yields no rows, the list is filled
 * from an embedded resource. A static cache holds one shared instance, loaded on first request and
 * replaced only by RefreshCache. Rows report edits through SetModified, which sets the owning
 * list's flag and raises OnModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaTro.Grid;
using BrilaTro.Utils;
using BrilaTro.Extensions;

namespace BrilaTro
{
    public class AlkanesList : List<Alkane>
    {
        static DateTime _cacheFileTime;
        /// <summary>
        /// Shared instance returned by FromCache; null until FromCache or RefreshCache first runs.
        /// </summary>
        static AlkanesList _cached;

        bool _modified;

        public bool Modified
        {
            get { return _modified; }
            // Raises OnModified on every assignment, even when the value is unchanged.
            set
            {
                _modified = value;
                OnModified?.Invoke(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        public void WriteToFile()
        {
            WriteToFile(AppSettingsCore.AppPaths.AlkanesFileName);
        }

        void WriteToFile(string fileName)
        {
            TsvWriter<Alkane> writer = new TsvWriter<Alkane>();
            writer.WriteToFile(this, fileName);
            // Reached only after the writer returns, so a write that throws leaves the list marked
            // modified.
            Modified = false;
        }

        public static AlkanesList FromFile()
        {
            AlkanesList list = new AlkanesList();

            list.LoadFromFile();

            return list;
        }

        public void LoadFromFile()
        {
            TsvReader<Alkane> reader = new TsvReader<Alkane>();

            // Existing rows are dropped first, so calling this again reloads rather than appends.
            Clear();

            AddRange(reader.ReadFromFile(AppSettingsCore.AppPaths.AlkanesFileName));

            ForEach(i => i.List = this);
            Modified = false;

            // AddNAlkanes never sets Modified, so a list seeded from the resource still reports
            // unmodified.
            if (Count < 1)
            {
                AddNAlkanes();
            }
        }

        public static AlkanesList FromCache()
        {
            if (_cached == null)
            {
                RefreshCache();
            }
            return _cached;
        }

        public static void RefreshCache()
        {
            System.IO.FileInfo info = new System.IO.FileInfo(AppSettingsCore.AppPaths.AlkanesFileName);
            // Replaces the shared instance; lists taken earlier from FromCache keep their old
            // rows.
            _cached = FromFile();
            _cacheFileTime = info.LastWriteTime;
        }

        public Alkane AddNewItem()
        {
            Alkane item = new Alkane(this);
            Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            AddNewItem().SetDefaultValues();
        }

        public void AddNAlkanes()
        {
            // Parses the embedded resource with the same TSV reader used for the file and appends
            // the rows.
            var s = ResourceUtils.ReadFile(System.Reflection.Assembly.GetEntryAssembly(), "BrilaTro.Resources.alkanes.txt");
            var reader = new TsvReader<Alkane>();
            using (var stream = s.ToStream())
            {
                AddRange(reader.Read(stream));
            }
            ForEach(i => i.List = this);
        }

        public Alkane GetAlkane(double ri)
        {
            // RetentionIndex is an int, so the 0.001 tolerance means an exact match for whole
            // numbers: 1200.0 finds the 1200 row, while 1200.5 finds nothing and returns null.
            return this.FirstOrDefault(a => Math.Abs(a.RetentionIndex - ri) < 0.001);
        }
    }

    public class Alkane
    {
        public AlkanesList List;

        public object LockObj = new object();

        #region Properties

        [GridColumn("On"), GridToolTip("Enabled"), Tsv]
        public bool Enabled { get; set; } = true;

        [GridColumn("Name"), GridToolTip("Compound name"), Tsv]
        public string Name { get; set; }

        [GridColumn("CAS"), GridToolTip("CAS number"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight), Tsv]
        public string Cas { get; set; }

        /// <summary>
        /// With format 0;#;#, a zero index shows blank.
        /// </summary>
        [GridColumn("RI"), GridToolTip("Retention index"), GridFormat("0;#;#"), Tsv]
        public int RetentionIndex { get; set; }

        /// <summary>
        /// Example: 1200 becomes 1200.5, is truncated to 1200, divided to 12 and so is even; 1350
        /// gives 13 and is odd. Recomputed on each read and carries no Tsv attribute.
        /// </summary>
        [GridColumn("Even"), GridToolTip("Even RI")]
        public bool Even => ((int)(RetentionIndex + 0.5) / 100) % 2 == 0;

        [GridColumn("Formula"), GridToolTip("Chemical formula"), Tsv]
        public string Formula { get; set; }

        [GridColumn("MW"), GridToolTip("Molecular weight"), GridFormat("0.0;#;#"), Tsv]
        public double MolWeight { get; set; }

        [GridColumn("Comment"), GridToolTip("User comment"), Tsv]
        public string Comment { get; set; } = null;

        #endregion

        #region Methods

        public Alkane()
        {
        }

        public Alkane(AlkanesList list)
        {
            List = list;
        }

        public void SetModified()
        {
            // Needs List to be set; rows built with the parameterless constructor have none until
            // a load assigns it.
            List.Modified = true;
        }

        public void SetDefaultValues()
        {
        }

        #endregion
    }
}
