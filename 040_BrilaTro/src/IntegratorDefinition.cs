/*
 * Holds the integrator parameter sets, one row per set, in a List persisted as TSV at a path taken
 * from AppSettingsCore.AppPaths. Loading clears the list, reads the file, links each row back to
 * the list and clears the modified flag. It then makes sure a default set exists for both XIC and
 * TIC signals. A lazily filled static cache backs the static lookups GetEnabled and
 * ForChromatogramType, so they see whatever the cached instance holds, and that instance is
 * reloaded only by RefreshCache. New rows take their values from the property initializers, since
 * SetDefaultValues does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaTro.Grid;

namespace BrilaTro
{
    public class IntegratorDefinitionList : List<IntegratorDefinition>
    {
        /// <summary>
        /// Shared instance behind FromCache and both static lookups; null until first requested.
        /// </summary>
        static IntegratorDefinitionList _cached;

        bool _modified;

        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                // Raises OnModified on every assignment, even when the value does not change.
                OnModified?.Invoke(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        public void WriteToFile()
        {
            WriteToFile(AppSettingsCore.AppPaths.IntegratorParameterListFileName);
        }

        void WriteToFile(string fileName)
        {
            TsvWriter<IntegratorDefinition> writer = new TsvWriter<IntegratorDefinition>();
            writer.WriteToFile(this, fileName);
            // Reached only after the writer returns, so a write that throws leaves the flag set.
            Modified = false;
        }

        public static IntegratorDefinitionList FromFile()
        {
            IntegratorDefinitionList list = new IntegratorDefinitionList();

            list.LoadFromFile();

            return list;
        }

        public void LoadFromFile()
        {
            TsvReader<IntegratorDefinition> reader = new TsvReader<IntegratorDefinition>();

            Clear();

            AddRange(reader.ReadFromFile(AppSettingsCore.AppPaths.IntegratorParameterListFileName));

            ForEach(i => i.List = this);
            // Cleared before AddDefaults runs, so a list that needed a default row ends up marked
            // modified, while one read complete from the file stays unmodified.
            Modified = false;

            AddDefaults();
        }

        void AddDefaults()
        {
            // Checks only the type, not Default or Enabled. An existing XIC row that is disabled
            // or not default still suppresses this one, so a default-only lookup for XIC may then
            // return nothing.
            if (this.All(d=>d.ChromatogramType != ChromatogramType.XIC))
            {
                var item = AddDefaultItem();
                item.ChromatogramType = ChromatogramType.XIC;
                item.Default = true;
            }

            if (this.All(d=>d.ChromatogramType != ChromatogramType.TIC))
            {
                // Added after any XIC row, so from an empty file the list ends as XIC then TIC,
                // both enabled and default.
                var item = AddDefaultItem();
                item.ChromatogramType = ChromatogramType.TIC;
                item.Default = true;
            }
        }

        public static IntegratorDefinitionList FromCache()
        {
            if (_cached == null)
            {
                RefreshCache();
            }

            return _cached;
        }

        public static void RefreshCache()
        {
            // Replaces the instance; arrays and lists taken earlier keep the old rows.
            _cached = FromFile();
        }

        public IntegratorDefinition AddNewItem()
        {
            IntegratorDefinition item = new IntegratorDefinition(this);
            Add(item);
            Modified = true;
            return item;
        }

        public IntegratorDefinition AddDefaultItem()
        {
            IntegratorDefinition item = AddNewItem();
            item.SetDefaultValues();
            return item;
        }

        public static IntegratorDefinition[] ForChromatogramType(ChromatogramType chromatogramType, bool defaultOnly = true)
        {
            // Example: with an enabled default XIC set and an enabled non-default XIC set, asking
            // for XIC returns only the first; with defaultOnly false it returns both. Disabled
            // rows are never returned.
            return GetEnabled(defaultOnly).Where(i => i.ChromatogramType == chromatogramType).ToArray();
        }

        public static IntegratorDefinition[] GetEnabled(bool defaultOnly = true)
        {
            // Always reads the cache, loading the file on first use. The result is a new array, so
            // resizing it does not change the list, though its elements are the cached rows
            // themselves.
            return FromCache().Where(i => i.Enabled && (!defaultOnly || i.Default)).ToArray();
        }
    }

    public class IntegratorDefinition
    {
        public IntegratorDefinitionList List;

        #region Properties

        [GridColumn("On"), GridToolTip("Enabled"), Tsv]
        public bool Enabled { get; set; } = true;

        [GridColumn("Signal"), GridToolTip("Chromatogram type"), Tsv]
        public ChromatogramType ChromatogramType { get; set; } = ChromatogramType.XIC;

        /// <summary>
        /// These initializer values are what AddDefaultItem and AddDefaults produce; per the
        /// tooltips, times are in minutes.
        /// </summary>
        [GridColumn("End"), GridToolTip("Integrator end time [min]"), Tsv]
        public double EndTime { get; set; } = 1000.0;

        [GridColumn("Threshold"), GridToolTip("Integrator sensitivity, higher threshold expects higher peak slope"), Tsv]
        public int Threshold { get; set; } = 8;

        [GridColumn("Peak width"), GridToolTip("Integrator verges to peaks of this width"), Tsv]
        public double PeakWidth { get; set; } = 0.07;

        [GridColumn("Area reject"), GridToolTip("Peaks with smaller areas are rejected"), Tsv]
        public double AreaReject { get; set; } = 10000;

        [GridColumn("Merge"), GridToolTip("Merge adjacent peak"), Tsv]
        public bool EnableMergeAdjacentPeak { get; set; } = true;

        [GridColumn("Valley"), GridToolTip("Merge adjacent peak, maximum valley/top %"), Tsv]
        public double MergeAdjacentPeakValleyPercent { get; set; } = 1;

        [GridColumn("Follow baseline"), GridToolTip("Enable follow baseline"), Tsv]
        public bool EnableFollowBaseline { get; set; } = true;

        [GridColumn("Neg weight"), GridToolTip("Follow baseline, signals below the baseline will pull the base line down"), Tsv]
        public double NegativeWeight { get; set; } = 2;

        [GridColumn("Noise weight"), GridToolTip("Follow baseline,signals without peaks will pull the base line"), Tsv]
        public double NoiseWeight { get; set; } = 2;

        [GridColumn("Gaussian shape"), GridToolTip("Follow baseline, sharp:1, broad:4"), Tsv]
        public int GaussianShape { get; set; } = 2;

        [GridColumn("Filter width"), GridToolTip("Follow baseline, number points used to smooth the baseline"), Tsv]
        public int FilterWidth { get; set; } = 50;

        [GridColumn("Filter cycles"), GridToolTip("Follow baseline, number cycles to smooth the baseline"), Tsv]
        public int FilterCycles { get; set; } = 8;

        #endregion

        public IntegratorDefinition()
        {
        }

        public IntegratorDefinition(IntegratorDefinitionList list)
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

        /// <summary>
        /// Filters the default-only lookups; AddDefaults sets it on each row it creates.
        /// </summary>
        [GridColumn("Default"), GridToolTip("Default"), Tsv]
        public bool Default { get; set; }

        [GridColumn("Algo"), GridToolTip("Integrator algorithm"), Tsv]
        public IntegratorAlgorithm Algorithm { get; set; }

        [GridColumn("Begin"), GridToolTip("Integrator begin time [min]"), Tsv]
        public double BeginTime { get; set; }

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
