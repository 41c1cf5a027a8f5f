using System;
using System.IO;
using System.Text.RegularExpressions;
using BrilaTro;

namespace BrilaTro
{
    /// <summary>
    /// Represents a library entry.
    /// </summary>
    public class LibEntry : Item
    {
        /// <summary>
        /// Kept in plain fields without [Tsv], so these are not written to the saved data.
        /// </summary>
        public int RefCount;
        public LibEntry DuplicatePrimary;

        private string _libraryFileName;
        private int _entryID;
        private int _match;
        private string _name;
        private string _cas;
        private string _company;
        private string _info;
        private int _libRi;
        private int _riQuality;
        private double _rt;
        private double _mw;
        private double _mp;
        private double _bp;
        private double? _amountLevel1;
        private double? _amountLevel2;
        private string _formula;
        private double _userIndex;
        private int _priority;
        private int _priSpecRiMatch;

        /// <summary>
        /// Represents the compact version of spectrum at format: mz1 int1 mz2 int2 ....
        /// </summary>
        public string SpectrumText => SpectrumPoints?.AsText();

        /// <summary>
        /// Gets the library file name without extension.
        /// </summary>
        public string LibraryWithoutExtension => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(LibraryFileName));

        /// <summary>
        /// Gets the key of the library entry.
        /// </summary>
        public string Key => $"{EntryID}\t{LibRi}\t{Cas}\t{Name}\t{LibraryWithoutExtension}";

        /// <summary>
        /// Re-references the item.
        /// </summary>
        public override void ReReference()
        {
        }

        /// <summary>
        /// Sets the save flag for dependent items.
        /// </summary>
        public override void SetDependentsSaveFlag()
        {
            SaveFlag = true;
        }

        /// <summary>
        /// Re-indexes the item.
        /// </summary>
        public override void ReIndex()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LibEntry"/> class.
        /// </summary>
        /// <param name="list">The item list.</param>
        public LibEntry(IItemList list)
        {
            // The cast throws for any list that is not a LibEntryList; the entry adds itself and
            // gets the next PrimaryIndex.
            List = (LibEntryList)list;
            List.Add(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LibEntry"/> class.
        /// </summary>
        public LibEntry()
        {
        }

        /// <summary>
        /// Called when the library entry is deleted from the list.
        /// </summary>
        protected override void OnDelete()
        {
            // Unlike Correlate, only the batch list is updated; RefCount and DuplicatePrimary are
            // left as they are.
            Batch.LibEntryList.Remove(this);
        }

        /// <summary>
        /// Gets or sets the library file name.
        /// </summary>
        [Tsv]
        public string LibraryFileName
        {
            get { return _libraryFileName; }
            set
            {
                if (string.Equals(_libraryFileName, value)) return;
                _libraryFileName = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the library entry ID.
        /// </summary>
        [Tsv]
        public int EntryID
        {
            get { return _entryID; }
            set
            {
                if (_entryID == value) return;
                _entryID = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the match value of the library entry.
        /// </summary>
        [Tsv]
        public int Match
        {
            get { return _match; }
            set
            {
                if (_match == value) return;
                _match = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the name of the library entry.
        /// </summary>
        [Tsv]
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value)) return;
                _name = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the CAS number of the library entry.
        /// </summary>
        [Tsv]
        public string Cas
        {
            get { return _cas; }
            set
            {
                // Normalizing before the compare means two spellings that normalize alike do not
                // count as a change.
                value = CasUtil.Normalize(value);
                if (string.Equals(_cas, value)) return;
                _cas = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the company of the library entry.
        /// </summary>
        [Tsv]
        public string Company
        {
            get { return _company; }
            set
            {
                if (string.Equals(_company, value)) return;
                _company = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the additional information of the library entry.
        /// </summary>
        [Tsv]
        public string Info
        {
            get { return _info; }
            set
            {
                if (string.Equals(_info, value)) return;
                _info = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the chemical formula of the library entry.
        /// </summary>
        [Tsv]
        public string Formula
        {
            get { return _formula; }
            set
            {
                if (string.Equals(_formula, value)) return;
                _formula = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the boiling point of the library entry.
        /// </summary>
        [Tsv]
        public double Bp
        {
            get { return _bp; }
            set
            {
                // A change under 1e-8 is taken as equal so rounding noise does not mark the batch
                // modified.
                if (Math.Abs(_bp - value) < 0.00000001) return;
                _bp = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the melting point of the library entry.
        /// </summary>
        [Tsv]
        public double Mp
        {
            get { return _mp; }
            set
            {
                if (Math.Abs(_mp - value) < 0.00000001) return;
                _mp = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the amount level 1 value of the library entry.
        /// </summary>
        [Tsv]
        public double? AmountLevel1
        {
            get { return _amountLevel1; }
            set
            {
                // Null and a value differ; two nulls, or two values closer than 1e-8, count as
                // unchanged.
                if ((_amountLevel1 == null && value == null) ||
                    (_amountLevel1 != null && value != null && Math.Abs(_amountLevel1.Value - value.Value) < 0.00000001)) return;
                _amountLevel1 = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the amount level 2 value of the library entry.
        /// </summary>
        [Tsv]
        public double? AmountLevel2
        {
            get { return _amountLevel2; }
            set
            {
                if ((_amountLevel2 == null && value == null) ||
                    (_amountLevel2 != null && value != null && Math.Abs(_amountLevel2.Value - value.Value) < 0.00000001)) return;
                _amountLevel2 = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the molecular weight of the library entry.
        /// </summary>
        [Tsv]
        public double Mw
        {
            get { return _mw; }
            set
            {
                if (Math.Abs(_mw - value) < 0.00000001) return;
                _mw = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the retention time of the library entry.
        /// </summary>
        [Tsv]
        public double Rt
        {
            get { return _rt; }
            set
            {
                if (Math.Abs(_rt - value) < 0.00000001) return;
                _rt = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the library RI value of the library entry.
        /// </summary>
        [Tsv]
        public int LibRi
        {
            get { return _libRi; }
            set
            {
                // LibRi is an int, so this tolerance test acts as plain equality.
                if (Math.Abs(_libRi - value) < 0.00000001) return;
                _libRi = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the RI quality of the library entry.
        /// </summary>
        [Tsv]
        public int RiQuality
        {
            get { return _riQuality; }
            set
            {
                if (_riQuality == value) return;
                _riQuality = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the spectrum points of the library entry.
        /// </summary>
        public SpectrumPoints SpectrumPoints { get; set; }

        /// <summary>
        /// Gets or sets the Base64 encoded spectrum of the library entry.
        /// </summary>
        [Tsv]
        public string SpectrumBase64
        {
            get { return SpectrumPoints?.Base64; }
            set
            {
                // Compares against the current encoded text, then rebuilds the points from the new
                // text; SpectrumText follows from the same points.
                if (string.Equals(SpectrumBase64, value)) return;
                SpectrumPoints = BrilaTro.SpectrumPoints.CreateSpectrumPoints(value);
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the user index of the library entry.
        /// </summary>
        [Tsv]
        public double UserIndex
        {
            get { return _userIndex; }
            set
            {
                if (Math.Abs(_userIndex - value) < 0.00000001) return;
                _userIndex = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the priority of the library entry.
        /// </summary>
        [Tsv]
        public int Priority
        {
            get { return _priority; }
            set
            {
                if (_priority == value) return;
                _priority = value;
                OnModified();
            }
        }

        /// <summary>
        /// Gets or sets the primary spectrum RI match of the library entry.
        /// </summary>
        [Tsv]
        public int PriSpecRiMatch
        {
            get { return _priSpecRiMatch; }
            set
            {
                if (_priSpecRiMatch == value) return;
                _priSpecRiMatch = value;
                OnModified();
            }
        }

        /// <summary>
        /// Imports values from a <see cref="LibEntryValues"/> object.
        /// </summary>
        /// <param name="values">The <see cref="LibEntryValues"/> object.</param>
        public void ImportValues(LibEntryValues values)
        {
            LibraryFileName = values.Library;
            Priority = values.Priority;
            EntryID = values.EntryID;
            Match = values.Match;
            PriSpecRiMatch = values.PriSpecRiMatch;
            Name = values.CompoundName;
            Cas = values.Cas;
            Company = values.Company;
            Info = values.Info;
            UserIndex = values.UserIndex;
            Formula = values.Formula;
            AmountLevel1 = values.AmountLevel1;
            AmountLevel2 = values.AmountLevel2;
            Bp = values.Bp;
            Mp = values.Mp;
            Mw = values.Mw;
            Rt = values.Rt;
            // Rounds half up for positive values, e.g. 1234.5 becomes 1235 and 1234.4 becomes
            // 1234.
            LibRi = (int)(values.LibRi + 0.5);
            SpectrumBase64 = values.SpectrumBase64;
            // An RI of 0 or 1 is taken as missing, and an n-alkane name then supplies one; this
            // must follow the Name assignment.
            if (LibRi < 1.1) SetNAlkaneRetentionIndices(Name);
        }

        /// <summary>
        /// Matches short forms such as C12, whole string only.
        /// </summary>
        private static readonly Regex NAlkaneRegex = new Regex(@"^C\d+$");
        private static readonly string[] NAlkaneNames = new string[]
        {
            "METHANE", "ETHANE", "PROPANE", "BUTANE", "PENTANE", "HEXANE", "HEPTANE", "OCTANE", "NONANE", "DECANE",
            "UNDECANE", "DODECANE", "TRIDECANE", "TETRADECANE", "PENTADECANE", "HEXADECANE", "HEPTADECANE", "OCTADECANE",
            "NONADECANE", "EICOSANE", "HENEICOSANE", "DOCOSANE", "TRICOSANE", "TETRACOSANE", "PENTACOSANE", "HEXACOSANE",
            "HEPTACOSANE", "OCTACOSANE", "NONACOSANE", "TRIACONTANE", "HENTRIACONTANE", "DOTRIACONTANE", "TRITRIACONTANE",
            "TETRATRIACONTANE", "PENTATRIACONTANE", "HEXATRIACONTANE", "HEPTATRIACONTANE", "OCTATRIACONTANE", "NONATRIACONTANE", "TETRACONTANE"
        };

        /// <summary>
        /// Sets the retention indices of n-alkanes based on the compound name.
        /// </summary>
        /// <param name="name">The compound name.</param>
        public void SetNAlkaneRetentionIndices(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                LibRi = 0;
                return;
            }

            // Case and surrounding spaces are ignored, and an n- prefix is dropped, so " n-Decane
            // " is found as DECANE.
            name = name.Trim().ToUpper();
            if (name.StartsWith("N-")) name = name.Substring(2);
            var indexOf = Array.IndexOf(NAlkaneNames, name);
            if (indexOf > -1)
            {
                // The array holds carbon counts 1 to 40 in order, so the position plus one times
                // 100 is the index: DECANE at position 9 gives 1000.
                LibRi = (indexOf + 1) * 100;
                return;
            }
            // Any other name leaves LibRi as it was.
            if (NAlkaneRegex.IsMatch(name))
            {
                // C16 gives 1600. A digit run too long for int makes int.Parse throw.
                LibRi = int.Parse(name.Substring(1)) * 100;
                return;
            }
        }
    }
}
