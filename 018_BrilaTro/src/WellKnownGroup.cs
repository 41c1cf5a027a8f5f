/*
 * Maintains a list of named compound groups. Each group carries expected spectrum masses, an
 * optional name-matching regular expression and minimum match and count thresholds. The list is
 * read from and written to a TSV file at a fixed application path; saving also rebuilds the shared
 * cache and recalculates the supplied batch. Groups are added by name, with case-insensitive
 * duplicate suppression, and a built-in default set can be seeded. Each group holds its list so it
 * can flag changes, and parses its mass text into an integer list kept alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTypes.DataProcessing.Batches;
using DataTypes.Samples.Exceptions;
using DataTypes.Tsv;
using DataTypes.Tsv.Attributes;
using DataTypes.Tsv.FileReader;
using DataTypes.Tsv.FileWriter;
using EvteRio.Windows.iGridLib;
using BrilaTro.Grid;
using BrilaTro.Logging;

namespace BrilaTro
{
    public class WellKnownGroupList : List<WellKnownGroup>
    {
        static DateTime _cacheFileTime;
        static WellKnownGroupList _cached;

        bool _modified;
        /// <summary>
        /// Setting raises OnModified unconditionally, so AddGroup notifies once per group actually
        /// added and AddDefaultItems can fire it many times in a row.
        /// </summary>
        public bool Modified
        {
            get { return _modified; }
            set
            {
                _modified = value;
                OnModified?.Invoke(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        /// <summary>
        /// The batch must be non-null because it is recalculated after saving.
        /// </summary>
        public void WriteToFile(Batch batch)
        {
            WriteToFile(batch, AppSettingsCore.AppPaths.WellKnownGroupsFileName);
        }

        /// <summary>
        /// The file is written first and the shared cache is reloaded from it so the cache matches
        /// what was saved. The batch is recalculated next, and only then is Modified cleared and
        /// OnModified raised. If writing throws, the later steps are skipped and Modified stays
        /// set.
        /// </summary>
        void WriteToFile(Batch batch, string fileName)
        {
            var writer = new TsvWriter<WellKnownGroup>();
            writer.WriteToFile(this, fileName);
            RefreshCache();
            batch.Calculate();
            Modified = false;
        }

        public static WellKnownGroupList FromFile()
        {
            var self = new WellKnownGroupList();
            self.LoadFromFile();
            return self;
        }

        /// <summary>
        /// An empty file leaves the list empty; defaults come only from an explicit AddDefaultItems
        /// call. Each row's List back-reference is restored here so SetModified works.
        /// </summary>
        public void LoadFromFile()
        {
            var reader = new TsvReader<WellKnownGroup>();
            Clear();
            AddRange(reader.ReadFromFile(AppSettingsCore.AppPaths.WellKnownGroupsFileName));
            ForEach(i => i.List = this);
            Modified = false;
        }

        /// <summary>
        /// Seeds the built-in groups, skipping names already present regardless of case, so on a
        /// populated list it adds only the missing ones. Only some entries get masses: "29 43 57
        /// 71" becomes DominantMasses [29, 43, 57, 71], and "45 59 59" keeps the repeated 59.
        /// </summary>
        public void AddDefaultItems()
        {

            AddGroup("schwefelhalltige Verbindung");
            AddGroup("stickstoffhaltige Verbindung");
            AddGroup("phosporhaltige Verbindung");
            AddGroup("AS-Copolymer");
            AddGroup("ABS Copolymere");
            AddGroup("Oxo-Verbindung");
            AddGroup("Halogenverbindung");
            AddGroup("cyclische Verbindung");
            AddGroup("aromatische Stickstoffverbindung");
            AddGroup("Harnstoffderivat");
            AddGroup("Alkan", "29 43 57 71");
            AddGroup("Alken", "27 41 55");
            AddGroup("Alkin");
            AddGroup("Cycloalkan");
            AddGroup("Carbonsäureester");
            AddGroup("Glycolether");
            AddGroup("Amin");
            AddGroup("aromatisches Amin");
            AddGroup("aliphatisches Amin");
            AddGroup("Amid");
            AddGroup("Phthalate", "149");
            AddGroup("Keton");
            AddGroup("Terpen");
            AddGroup("Siloxan");
            AddGroup("Adipat");
            AddGroup("Aldehyd");
            AddGroup("Alkohol", "31 45 59");
            AddGroup("Nitril");
            AddGroup("Phosphat");
            AddGroup("Ester", "45 59 59");
            AddGroup("Alkylbenzol");
            AddGroup("Alkohol oder Ether");
            AddGroup("Alcylrest");
            AddGroup("Aromat");
            AddGroup("Aliphat");
            AddGroup("Pyrrolderivat");
            AddGroup("Indolisomer");
        }

        /// <summary>
        /// Optional arguments become the new group's fields, with no masses, no pattern and zero
        /// thresholds by default. Modified is set before the item is appended, so an OnModified
        /// handler still sees the list without the new group.
        /// </summary>
        public void AddGroup(string name, string dominant = null, string keyRegExp = null, int keyHitMatch = 0,
            int keyHitCount = 0)
        {
            // Already exists? Don't add a second time
            if (this.Any(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase))) return;

            Modified = true;
            var item = new WellKnownGroup(this)
            {
                Name = name,
                Dominant = dominant,
                KeyRegExp = keyRegExp,
                KeyHitMatch = keyHitMatch,
                KeyHitCount = keyHitCount
            };
            Add(item);
        }
        
        /// <summary>
        /// Returns a lazily loaded shared instance. WriteToFile replaces it after each save, so
        /// references obtained earlier keep the pre-save groups.
        /// </summary>
        public static WellKnownGroupList FromCache()
        {
            if (_cached == null) RefreshCache();
            return _cached;
        }

        public static void RefreshCache()
        {
            var fi = new System.IO.FileInfo(AppSettingsCore.AppPaths.WellKnownGroupsFileName);
            _cached = FromFile();
            _cacheFileTime = fi.LastWriteTime;
        }

        /// <summary>
        /// Appends a blank group linked to this list with Enabled true. There is no duplicate check
        /// here, so repeated calls create several unnamed rows.
        /// </summary>
        public WellKnownGroup AddNewItem()
        {
            var item = new WellKnownGroup(this);
            Add(item);
            Modified = true;
            return item;
        }
    }

    /// <summary>
    /// One group row. Only Tsv-attributed properties are persisted; DominantMasses and
    /// KeyRegExpCompiled are rebuilt from Dominant and KeyRegExp whenever those are set.
    /// </summary>
    public class WellKnownGroup
    {
        public WellKnownGroupList List;

        [GridColumn("On")]
        [GridToolTip("Enabled")]
        [Tsv]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Leaves List null, so SetModified needs List assigned first; LoadFromFile provides it for
        /// rows read from the file.
        /// </summary>
        public WellKnownGroup()
        {
        }

        public WellKnownGroup(WellKnownGroupList list)
        {
            List = list;
        }

        public void SetModified()
        {
            List.Modified = true;
        }

        [GridColumn("Name")]
        [GridToolTip("Group name")]
        [Tsv]
        public string Name { get; set; }


        /// <summary>
        /// Text form of DominantMasses. The setter splits on spaces, semicolons and commas, turns
        /// unparsable tokens into 0 and drops anything not positive: "12, abc;0 7" gives [12, 7],
        /// and the getter then returns "12 7". Null or empty text gives an empty list, and order
        /// and duplicates are kept.
        /// </summary>
        [GridColumn("Masses")]
        [GridToolTip("Expected spectrum masses (space separated)")]
        [Tsv]
        public string Dominant
        {
            get { return string.Join(" ", DominantMasses); }
            set
            {
                DominantMasses = (value ?? string.Empty)
                                 .Split(new[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                                 .Select(s => int.TryParse(s, out var n) ? n : 0)
                                 .Where(i => i > 0)
                                 .ToList();
            }
        }

        /// <summary>
        /// Values assigned here directly bypass Dominant's parsing, so non-positive entries would
        /// also be written out by the getter.
        /// </summary>
        public List<int> DominantMasses = new List<int>();

        public object LockObj = new object();

        string _keyRegExp;
        /// <summary>
        /// Stores the raw pattern and compiles it case-insensitively with Singleline, so "." also
        /// matches newlines. A null or invalid pattern makes the Regex constructor throw; the
        /// exception is logged and KeyRegExpCompiled becomes null, while the raw text is still kept
        /// and saved. Groups created by AddGroup without a pattern therefore end up with a null
        /// compiled regex.
        /// </summary>
        [GridColumn("KeyRegExp")]
        [GridToolTip("Regular expression to find key part in the name")]
        [Tsv]
        public string KeyRegExp
        {
            get { return _keyRegExp; }
            set
            {
                _keyRegExp = value;
                try
                {
                    KeyRegExpCompiled = new Regex(_keyRegExp, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
                catch (Exception ex)
                {
                    KeyRegExpCompiled = null;
                    Logging.Logging.Error(ex.Message, nameof(KeyRegExp));
                }
            }
        }

        /// <summary>
        /// Null whenever KeyRegExp is null or invalid, so any matching code has to handle that
        /// case.
        /// </summary>
        public Regex KeyRegExpCompiled;


        /// <summary>
        /// Both thresholds start at 0 for groups created by AddGroup defaults or AddNewItem.
        /// </summary>
        [GridColumn("Key match")]
        [GridToolTip("Minimum match of key hit candidate")]
        [GridFormat("0;#;#")]
        [Tsv]
        public int KeyHitMatch { get; set; }

        [GridColumn("Key count")]
        [GridToolTip("Minimum key hit count")]
        [GridFormat("0;#;#")]
        [Tsv]
        public int KeyHitCount { get; set; }

        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [Tsv]
        public string Comment { get; set; }

    }
}
