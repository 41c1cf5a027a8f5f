using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AppSettingsCore;

namespace BrilaTro
{
    /// <summary>
    /// Contains a list of lineup parameters objects used for lineup.
    /// </summary>
    public class LineupParametersList : List<LineupParameters>
    {
        private static DateTime _cacheFileTime;
        private static LineupParametersList _cached;

        private bool _modified;
        /// <summary>
        /// Gets and sets whether the collection has been modified and needs to be written
        /// to file
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                // The handler runs on every assignment, including setting false after a load or
                // save.
                if (OnModified != null) OnModified(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        /// <summary>
        /// Writes the current file to the default path
        /// </summary>
        public void WriteToFile()
        {
            WriteToFile(AppPaths.LineupParametersListFileName);
        }


        /// <summary>
        /// Writes the current file to the specified path.
        /// </summary>
        private void WriteToFile(string fileName)
        {
            TsvWriter<LineupParameters> writer = new TsvWriter<LineupParameters>();
            writer.WriteToFile(this, fileName);
            // Cleared only after the writer returns; if writing throws, the list stays marked
            // modified.
            Modified = false;
        }

        /// <summary>
        /// Loads the lineup parameters from the default path and returns the object
        /// </summary>
        public static LineupParametersList FromFile()
        {
            LineupParametersList List = new LineupParametersList();
            List.LoadFromFile();
            return List;
        }

        /// <summary>
        /// Loads the lineup parameters from the default path
        /// </summary>
        public void LoadFromFile()
        {
            TsvReader<LineupParameters> reader = new TsvReader<LineupParameters>();
            // Clearing first means a reload replaces the items rather than appending to them.
            this.Clear();
            this.AddRange(reader.ReadFromFile(AppPaths.LineupParametersListFileName));
            // Rows read from file are built without a list, so each must be linked back here
            // before SetModified can reach Modified.
            this.ForEach(i => i.List = this);
            // Reset before adding defaults, so an empty file leaves the list marked modified and
            // the presets can be saved.
            Modified = false;
            if (this.Count < 1) AddDefaultItem();
        }

        /// <summary>
        /// Do not call this from the UI thread. It may read from the disk and will be slow.
        /// </summary>
        public static LineupParametersList FromCache()
        {
            // The cache is filled on first use only; later calls return the same list until
            // RefreshCache replaces it, even if the file changes on disk.
            if (_cached == null) RefreshCache();
            return _cached;
        }

        public static void RefreshCache()
        {
            FileInfo fi = new FileInfo(AppPaths.LineupParametersListFileName);
            _cached = FromFile();
            // The write time is read after loading, so a file written between the two steps is
            // recorded as already cached.
            _cacheFileTime = fi.LastWriteTime;
        }

        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        public LineupParameters AddNewItem()
        {
            LineupParameters item = new LineupParameters(this);
            this.Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            // Two presets are added: the first keeps the property initializer values, the second
            // uses the isomer thresholds.
            AddNewItem().SetDefaultValues1();
            AddNewItem().SetDefaultValues2();
        }

    }
}
