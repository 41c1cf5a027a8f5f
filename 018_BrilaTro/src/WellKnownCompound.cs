/*
 * Holds the editable table of well-known compounds, saved as a TSV file at a fixed application
 * path and shown in a grid. The Tsv-attributed properties are the file's columns and the
 * GridColumn attributes describe the grid columns. The list loads and saves that file, marks
 * itself modified when items are added and notifies listeners through OnModified. A static cache
 * keeps one shared loaded instance, separate from lists made by FromFile, until RefreshCache
 * replaces it. Each compound keeps a back-reference to its list so it can flag the list as
 * modified.
 */
using System;
using DataTypes.Tsv.Attributes;
using DataTypes.Tsv.FileReader;
using DataTypes.Tsv.FileWriter;
using System.Collections.Generic;
using System.Linq;
using EvteRio.Windows.iGridLib;
using BrilaTro.Grid;
using System.IO;

namespace BrilaTro
{
    public class WellKnownCompoundList : List<WellKnownCompound>
    {
        static DateTime _cacheFileTime;
        static WellKnownCompoundList _cached;

        bool _modified;
        /// <summary>
        /// Every assignment raises OnModified, even when the value does not change, so saving,
        /// which sets false, also notifies listeners.
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                OnModified?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public System.EventHandler OnModified { get; set; }
        
        WellKnownCompound _istd;
        /// <summary>
        /// Returns the first compound in list order that is both enabled and marked as ISTD, or
        /// null when none qualifies, so callers must handle a list with no active internal
        /// standard.
        /// </summary>
        public WellKnownCompound Istd
        {
            get { return this.FirstOrDefault(w => w.Enabled && w.IsIstd); }
        }

        /// <summary>
        /// Saves to the configured compounds file and clears Modified. It neither refreshes the
        /// static cache nor recalculates anything, so FromCache keeps returning the older entries
        /// until RefreshCache is called.
        /// </summary>
        public void WriteToFile()
        {
            WriteToFile(AppSettingsCore.AppPaths.WellKnownCompoundsFileName);
        }

        void WriteToFile(string fileName)
        {
            var writer = new TsvWriter<WellKnownCompound>();
            writer.WriteToFile(this, fileName);
            Modified = false;
        }

        public static WellKnownCompoundList FromFile()
        {
            var self = new WellKnownCompoundList();
            self.LoadFromFile();
            return self;
        }

        /// <summary>
        /// Replaces the contents with the file's rows and then clears Modified. The reader is never
        /// given this list, so each row's List back-reference is set here for SetModified to work.
        /// </summary>
        public void LoadFromFile()
        {
            var reader = new TsvReader<WellKnownCompound>();
            Clear();
            AddRange(reader.ReadFromFile(AppSettingsCore.AppPaths.WellKnownCompoundsFileName));
            ForEach(i => i.List = this);
            Modified = false;

            // An empty file still yields one entry. AddDefaultItem adds the toluene defaults and,
            // through AddNewItem, sets Modified back to true, so the caller sees unsaved changes
            // right after loading.
            if (Count < 1) AddDefaultItem();
        }

        /// <summary>
        /// Loads lazily on the first call and then returns the same shared instance, so edits to it
        /// are seen by every caller until RefreshCache swaps in a fresh load.
        /// </summary>
        public static WellKnownCompoundList FromCache()
        {
            if (_cached == null) RefreshCache();
            return _cached;
        }

        /// <summary>
        /// Replaces the shared instance with a fresh load from disk and records the file's last
        /// write time. The old cached object is dropped, not updated, so references taken earlier
        /// keep the old data.
        /// </summary>
        public static void RefreshCache()
        {
            var fi = new FileInfo(AppSettingsCore.AppPaths.WellKnownCompoundsFileName);
            _cached = FromFile();
            _cacheFileTime = fi.LastWriteTime;
        }

        /// <summary>
        /// Creates an entry already linked to this list, appends it and raises OnModified. Its
        /// fields keep their defaults: Enabled is true and everything else is empty or zero.
        /// </summary>
        public WellKnownCompound AddNewItem()
        {
            var item = new WellKnownCompound(this);
            Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            AddNewItem().SetDefaultValues();
        }
    }

    /// <summary>
    /// One compound row. The setters only store the value, so edits made through these properties
    /// do not set the list's Modified flag on their own.
    /// </summary>
    public class WellKnownCompound
    {
        public WellKnownCompoundList List;

        bool _enabled = true;
        [GridColumn("On")]
        [GridToolTip("Enabled")]
        [Tsv]
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
            }
        }

        string _name;
        [GridColumn("Name")]
        [GridToolTip("Compound name")]
        [Tsv]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        string _istdKey;
        [GridColumn("IS key")]
        [GridToolTip("Enter this in the sample table to find this compound")]
        [Tsv]
        public string IstdKey
        {
            get
            {
                return _istdKey;
            }
            set
            {
                _istdKey = value;
            }
        }

        string _cas;
        [GridColumn("CAS")]
        [GridToolTip("CAS number")]
        [GridContentAlign(iGContentAlignment.MiddleRight)]
        [Tsv]
        public string Cas
        {
            get { return _cas; }
            set { _cas = value; }
        }


        int _retentionIndex;
        [GridColumn("RI")]
        [GridToolTip("Retention index")]
        [GridFormat("0;#;#")]
        [Tsv]
        public int RetentionIndex
        {
            get { return _retentionIndex; }
            set { _retentionIndex = value; }
        }

        string _formula;
        [GridColumn("Formula")]
        [GridToolTip("Chemical formula")]
        [Tsv]
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        double _molWeight;
        [GridColumn("MW")]
        [GridToolTip("Molecular weight")]
        [GridFormat("0.0;#;#")]
        [Tsv]
        public double MolWeight
        {
            get { return _molWeight; }
            set { _molWeight = value; }
        }

        string _comment;
        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [Tsv]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        bool _isIstd;
        [GridColumn("IS")]
        [GridToolTip("Is ISTD")]
        [Tsv]
        public bool IsIstd
        {
            get { return _isIstd; }
            set
            {
                _isIstd = value;
            }
        }

        double _defaultConcentration;
        [GridColumn("IS Amount")]
        [GridToolTip("ISTD amount")]
        [GridFormat("0.0000;#;#")]
        [Tsv]
        public double DefaultConcentration
        {
            get { return _defaultConcentration; }
            set
            {
                _defaultConcentration = value;
            }
        }

        public object LockObj = new object();

        /// <summary>
        /// Leaves List null. Such an instance needs List assigned, as LoadFromFile does, before
        /// SetModified is called.
        /// </summary>
        public WellKnownCompound()
        {
        }

        public WellKnownCompound(WellKnownCompoundList list)
        {
            List = list;
        }

        public void SetModified()
        {
            List.Modified = true;
        }

        /// <summary>
        /// Overwrites every persisted field except Comment with a toluene ISTD entry and leaves
        /// Modified untouched. With Enabled and IsIstd both true, this entry is what Istd returns
        /// when it is the first such row.
        /// </summary>
        public void SetDefaultValues()
        {
            Enabled = true;
            IsIstd = true;
            Name = "Toluene";
            IstdKey = "TOL";
            Cas = "108-88-3";
            RetentionIndex = 749;
            DefaultConcentration = 2.0;
            Formula = "C7H8";
            MolWeight = 92.1384;
        }
    }
}
