using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using A = Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;
using System.Collections;

namespace Biochemistry
{
	/// <summary>
	/// A natural molecule is any combination of any number of stable nuclides.  It does not have to 
	/// be neutral.  It can be either singly charged, multiply charged, or not charged at all.  It 
	/// contains no information about charge state.
	/// </summary>
	public class NaturalMolecule : IEnumerable
	{
		private SortedList<byte, ushort> _elementCounts;
		static HashSet<byte> CommonOrganicElements;
		static HashSet<byte> AveragineElements;
		static ICollection<byte> BiologicalElements = new byte[] { 
			PeriodicTable.HYDROGEN, PeriodicTable.CARBON, PeriodicTable.NITROGEN, PeriodicTable.OXYGEN, 
			PeriodicTable.PHOSPHORUS, PeriodicTable.SULFUR };
		
		#region Construction
		static NaturalMolecule()
		{
			CommonOrganicElements = new HashSet<byte>();
			AveragineElements = new HashSet<byte>();
			CommonOrganicElements.Add(PeriodicTable.HYDROGEN);
			CommonOrganicElements.Add(PeriodicTable.CARBON);
			CommonOrganicElements.Add(PeriodicTable.NITROGEN);
			CommonOrganicElements.Add(PeriodicTable.OXYGEN);
			CommonOrganicElements.Add(PeriodicTable.FLUORINE);
			CommonOrganicElements.Add(PeriodicTable.SODIUM);
			CommonOrganicElements.Add(PeriodicTable.SILICON);
			CommonOrganicElements.Add(PeriodicTable.PHOSPHORUS);
			CommonOrganicElements.Add(PeriodicTable.SULFUR);
			CommonOrganicElements.Add(PeriodicTable.CHLORINE);
			CommonOrganicElements.Add(PeriodicTable.POTASSIUM);
			CommonOrganicElements.Add(PeriodicTable.BROMIDE);
			CommonOrganicElements.Add(PeriodicTable.IODIDE);
			AveragineElements.Add(PeriodicTable.HYDROGEN);
			AveragineElements.Add(PeriodicTable.CARBON);
			AveragineElements.Add(PeriodicTable.NITROGEN);
			AveragineElements.Add(PeriodicTable.OXYGEN);
			AveragineElements.Add(PeriodicTable.SULFUR);
		}
		#region Constructor
		/// <summary>
		/// Default constructor
		/// </summary>
		public NaturalMolecule()
		{
			_elementCounts = new SortedList<byte,ushort>();
		}
		#endregion
		#region Identity
        /// <summary>
        /// Override of base class implemntation which determines if this object
        /// is equivalent to the object passed to it
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
		public override bool Equals(object obj)
		{			
			NaturalMolecule molecule = obj as NaturalMolecule;
			return this.Equals(molecule);
		}
		/// <summary>
		/// Determines whether this Molecule is equivalent to another.
		/// </summary>
		/// <param name="another"></param>
		/// <returns></returns>
		public bool Equals(NaturalMolecule another)
		{
			if ((object)this == (object)another) return true;
			if ((object)another == null) return false;
			if (this._elementCounts == null || another._elementCounts == null) return false;
			int count = this._elementCounts.Count;
			if (count != another._elementCounts.Count) return false;

			IList<byte> AllAtomicNumbers = this._elementCounts.Keys;
			IList<byte> AllAtomicNumbers2 = another._elementCounts.Keys;
			bool same = true;
			for (int i = 0; i < count; i++)
			{
				// Both key lists come from sorted lists of equal length, so comparing them by
				// position is enough to match atomic numbers; the first mismatch means the
				// formulas differ.
				byte atomicNumber = AllAtomicNumbers[i];
				byte atomicNumber2 = AllAtomicNumbers2[i];
				if (atomicNumber != atomicNumber2)
				{
					same = false;
					break;
				}
				ushort count1 = this._elementCounts[atomicNumber];
				ushort count2 = another._elementCounts[atomicNumber];
				if (count1 != count2)
				{
					same = false;
					break;
				}
			}
			return same;
		}

		/// <summary>
		/// Determines whether or not two Molecule objects are equivalent.
		/// </summary>
		/// <param name="object1"></param>
		/// <param name="object2"></param>
		/// <returns></returns>
		public static bool operator ==(NaturalMolecule object1, NaturalMolecule object2)
		{
			// object.Equals covers both-null and same-instance cases before the null checks; the
			// final call goes through the virtual Equals(object) override.
			if (object.Equals(object1, object2)) return true;
			if ((object)object1 == null || (object)object2 == null) return false;
			return ((object)object1).Equals((object)object2);
		}
		/// <summary>
		/// Determines whether or not two Molecule objects are NOT equivalent.
		/// </summary>
		/// <param name="ion1"></param>
		/// <param name="ion2"></param>
		/// <returns></returns>
		public static bool operator !=(NaturalMolecule ion1, NaturalMolecule ion2)
		{
			return !(ion1 == ion2);
		}
        /// <summary>
        /// Override of base class implmentation which returns a hash code
        /// for this object.  Hash code is based on atoms and count of atoms.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
		{
			int value = 0;
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				// The sum does not depend on key order, so molecules equal under Equals always
				// hash alike. Example: C2H4 gives (6<<4)+2 + (1<<4)+4 = 98 + 20 = 118.
				value += (atomicNumber << 4) + this._elementCounts[atomicNumber];
			}
			return value.GetHashCode();
		}
		#endregion
		#region TypeConversion
		public NaturalMolecule Clone()
		{
			NaturalMolecule clone = new NaturalMolecule();
			// The fresh list replaces the one made by the default constructor so the clone never
			// shares storage with this instance.
			clone._elementCounts = new SortedList<byte, ushort>();
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				clone._elementCounts.Add(atomicNumber, this._elementCounts[atomicNumber]);
			}
			return clone;
		}
		#endregion
		#region IEnumerable
		public IEnumerator GetEnumerator()
		{
			// Enumeration yields atomic numbers in ascending order, not counts; use GetAtomCountOf
			// for the counts.
			return (this._elementCounts.Keys.GetEnumerator());
		}
		#endregion
		#endregion
		#region Properties
		public int AtomCount
		{
			get
			{
				int atomCount = 0;
				foreach (ushort count in this._elementCounts.Values)
				{
					atomCount += count;
				}
				return atomCount;
			}
		}
		public int ElectronCount
		{
			get
			{
				int electronCount = 0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
					// This is the electron count of the neutral composition: each atom adds its
					// atomic number times its count. Example: H2O gives 1*2 + 8*1 = 10.
					electronCount += atomicNumber * this._elementCounts[atomicNumber];
				}
				return electronCount;
			}
		}
		public int GetAtomCountOf(byte atomicNumber)
		{
			if (_elementCounts.ContainsKey(atomicNumber))
			{
				return (int)this._elementCounts[atomicNumber];
			}
			else
			{
				return 0;
			}
		}
		public string Formula
		{
			get
			{
                return A.Molecule.ComposeHillFormula(this._elementCounts);
			}
		}
        /// <summary>
        /// Gets the centroid mass of molecule as computed by summing the centroid 
        /// masses of all of the elements multiplied by their respective counts.
        /// </summary>
		public double CentroidMass
		{
			get
			{
				double mass = 0.0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{					
                    double eachMass = PeriodicTable.GetCentroidMass(atomicNumber);
					mass += eachMass * this._elementCounts[atomicNumber];
				}
				return mass;
			}
        }
        /// <summary>
        /// Gets the monoisotopic mass of molecule as computed by summing the monoisotopic 
        /// masses of all of the elements multiplied by their respective counts.
        /// </summary>
        public double MonoisotopicMass
		{
			get
			{
				double mass = 0.0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
                    double eachMass = PeriodicTable.GetMonoisotopicMass(atomicNumber);
					mass += eachMass * this._elementCounts[atomicNumber];
				}
				return mass;
			}
        }
        /// <summary>
        /// Gets the mass of molecule as computed by summing the masses of the 
        /// lowest isotope of all elements multiplied by their respective counts.
        /// 
        /// Returns lowest isotope molecular mass
        /// Analysts often choose the mass spectral peak having the lowest mass to represent a compound 
        /// since APCI and electron ionization spectra of organic compounds often have a low mass peak 
        /// of sufficient height to readily detect. This peak will usually be the lowest isotopic cluster 
        /// and the corresponding lowest mass will be the one that results from the addition of the the 
        /// abundances of each element with its lowest mass isotope. The following simple equation can 
        /// be used to calculate m/z for a singly charged ion of a known monoisotopic mass: 
        /// m/z = monoisotopic mass - mass of electron + (n * mass of proton), where n is the number of charges.
        /// 
        /// http://msbi.nist.gov/lib98/faqs/faqq3.cfm
        /// 
        /// </summary>
        public double LowestIsotopeMass
		{
			get
            {
				double mass = 0.0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
                    // Isotope index 0 is read as the lowest-mass isotope of each element, per the
                    // summary above.
                    double eachMass = PeriodicTable.GetMass(atomicNumber, 0);
					mass += eachMass * this._elementCounts[atomicNumber];
				}
				return mass;
			}
        }
        /// <summary>
        /// Gets the molecule's nominal monoisotopic mass.  Each monoisotopic atom is rounded to its nearest 
        /// integer mass.  The nominal mass of all atoms are summed.
        /// </summary>
		public int MonoisotopicNominalMass
		{
			get
			{
				int mass = 0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
                    // Adding 0.5 and truncating rounds to the nearest integer for positive masses,
                    // once per element and before multiplying by the count.
                    int roundOffMass = (int)(0.5 + PeriodicTable.GetMonoisotopicMass(atomicNumber));
					mass += roundOffMass * this._elementCounts[atomicNumber];
				}
				return mass;
			}
        }
        /// <summary>
        /// Gets the molecule's nominal lowest isotope mass.  Each lowest isotope is rounded to 
        /// its nearest integer mass.  The nominal mass of all atoms are summed.
        /// </summary>
        public int LowestIsotopeNominalMass
		{
			get
			{
				int mass = 0;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
                    int roundOffMass = (int)(0.5 + PeriodicTable.GetMass(atomicNumber, 0));
					mass += roundOffMass * this._elementCounts[atomicNumber];
				}
				return mass;
			}
		}
		public float DoubleBondEquivalent
		{
			get
			{
				// DBE starts at 1 and each element adds its bonding power times its count. A NaN
				// bonding power for any element makes the whole result NaN.
				float DBE = 1;
				bool atLeastOneCarbon = false;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
					string symbol = PeriodicTable.GetSymbol(atomicNumber);
					atLeastOneCarbon = atLeastOneCarbon || symbol == "C";
					float bondingPower = DoubleBondEquivalency.GetValue(symbol);
					if (float.IsNaN(bondingPower))
					{
						DBE = float.NaN;
						break;
					}
					int count = this._elementCounts[atomicNumber];
					DBE += bondingPower * count;
				}
				// A composition with no carbon always gives NaN, even when every bonding power is
				// known.
				if (!atLeastOneCarbon) return float.NaN;
				return DBE;
			}
		}
		public float RelativeDoubleBondEquivalent
		{
			get
			{
				float numerator = 1;
				float denominator = 1;
				bool atLeastOneCarbon = false;
				foreach (byte atomicNumber in this._elementCounts.Keys)
				{
					string symbol = PeriodicTable.GetSymbol(atomicNumber);
					atLeastOneCarbon = atLeastOneCarbon || symbol == "C";
					float bondingPower = DoubleBondEquivalency.GetValue(symbol);
					if (float.IsNaN(bondingPower))
					{
						numerator = float.NaN;
						break;
					}
					int count = this._elementCounts[atomicNumber];
					numerator += bondingPower * count;
					if (bondingPower > 0.0f)
					{
						// Only positive bonding powers feed the denominator, so the result is the
						// whole DBE divided by 1 plus the positive contributions.
						denominator += bondingPower * count;
					}
				}
				if (!atLeastOneCarbon || float.IsNaN(numerator)) return float.NaN;
				return numerator / denominator;
			}
		}
		#endregion
		#region Methods
        /// <summary>
        /// Easy method for determining if this molecule is a subset (or all) of another molecule
        /// </summary>
        /// <param name="potentialParent"></param>
        /// <returns></returns>
		public bool IsSubsetOf(NaturalMolecule potentialParent)
		{
			bool isSubset = true; 
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				// An element missing from the parent fails the test at once; an empty molecule is
				// a subset of any parent.
				if (!potentialParent._elementCounts.ContainsKey(atomicNumber))
				{
					isSubset = false;
					break;
				}
				if (potentialParent._elementCounts[atomicNumber] < this._elementCounts[atomicNumber])
				{
					isSubset = false;
					break;
				}
			}
			return isSubset;
		}
		public void AddElements(string symbol, int amount)
		{
			// Zero is skipped here so that an unknown symbol with a zero amount never reaches the
			// periodic-table lookup.
			if (amount == 0) return;
			byte atomicNumber = PeriodicTable.GetAtomicNumber(symbol);
			this.AddElements(atomicNumber, amount);
		}
		public void AddElements(byte atomicNumber, int amount)
		{
			int newCount = amount;
		    if (this._elementCounts.ContainsKey(atomicNumber))
            {
                // The sum is done in int, so a negative total is caught before the cast to
                // ushort.
                newCount += this._elementCounts[atomicNumber];
            }
			if (newCount < 0)
			{
				throw new MSDAApplicationException(new UserMessage(ProgramModule.BaseMsUtils, BaseMsUtilsMessage.NotEnoughAtomsToSubtract));
			}
			// Elements that reach zero are removed so that Equals and the element-type count
			// do not see empty entries.
			if (newCount == 0)
				_elementCounts.Remove(atomicNumber);
			else
				_elementCounts[atomicNumber] = (ushort)newCount;
		}
		public void Add(NaturalMolecule another)
        {
            foreach (byte atomic in another._elementCounts.Keys)
            {
                this.AddElements(atomic, another._elementCounts[atomic]);
            }
        }
		/// <summary>
		/// A positive count adds the molecule that many times. A negative count builds the whole
		/// amount to remove first, then subtracts per element, and throws if any element would go
		/// below zero.
		/// </summary>
		public void Add(NaturalMolecule another, int count)
		{
			if (count == 0) return;
			if (count > 0)
			{
				for (int i = 0; i < count; i++) Add(another);
				return;
			}
			NaturalMolecule subtraction = another.Clone();
			// The clone already holds one copy, so -count - 1 more are added. Example: count -3
			// gives 1 + 2 = 3 copies.
			for (int i = 0; i < -count - 1; i++)
			{
				subtraction.Add(another);
			}
			foreach (byte atomicNumber in subtraction._elementCounts.Keys)
			{
				AddElements(atomicNumber, -subtraction._elementCounts[atomicNumber]);
			}
		}
		internal IsotopeCharacteristics GetIsotopeCharacter()
		{
			// More distinct elements than the common organic set holds means at least one element
			// lies outside it, so the full-element model is used.
			if (this._elementCounts.Count > CommonOrganicElements.Count)
			{
				return IsotopeCharacteristics.AllElements;
			}
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				if (!CommonOrganicElements.Contains(atomicNumber))
				{
					return IsotopeCharacteristics.AllElements;
				}
			}
			int countC = this._elementCounts.ContainsKey(PeriodicTable.CARBON) ?
				this._elementCounts[PeriodicTable.CARBON] : 0;
			if (countC == 0) return IsotopeCharacteristics.AllElements;
			double totalMass = 0.0;
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				totalMass += PeriodicTable.GetMass(atomicNumber, 0) * _elementCounts[atomicNumber];
			}
			// Carbon mass is taken as exactly 12 per atom and set against the lowest-isotope
			// total. Example: C6H12O6 with roughly 180 Da gives 72/180 = 0.4.
			double massChangeFraction = countC * 12 / totalMass;
			if (massChangeFraction < 0.1 || massChangeFraction > 0.9) return IsotopeCharacteristics.AllElements;
			if (this._elementCounts.Count > 5)
			{
				return this.TestOnCommonCompoundOrBiological();
			}
			Averagine averagine = new Averagine();
			RangeDouble glycanRange = new GlycanModel().CarbonMassFractionRange;
			RangeDouble averagineRange = averagine.CarbonMassFractionRange;
			// The merged range spans the glycan and averagine carbon fractions; outside it,
			// neither model is tried.
			RangeDouble mergedRange = glycanRange | averagineRange;
			if (massChangeFraction < mergedRange.Min || massChangeFraction > mergedRange.Max)
			{
				return this.TestOnCommonCompoundOrBiological();
			}
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				if (!AveragineElements.Contains(atomicNumber))
				{
					return this.TestOnCommonCompoundOrBiological();
				}
			}
			int countS = this._elementCounts.ContainsKey(PeriodicTable.SULFUR) ? 
				this._elementCounts[PeriodicTable.SULFUR] : 0;
			double massChangeFractionS = countS * 31.97 / totalMass;
			float sulfurLimit;
			if (totalMass > 3000.0)
			{
				if (massChangeFractionS > 0.008f)
				{
					return this.TestOnCommonCompoundOrBiological();
				}
			}
			else
			{
				// Under 3000 Da the allowed sulfur mass fraction falls linearly, from 0.25 at 0 Da
				// to 0.008 at 3000 Da, which meets the flat limit used above 3000 Da.
				sulfurLimit = 0.25f - 0.242f * (float)totalMass / 3000.0f;
				if (massChangeFractionS > sulfurLimit)
				{
					return this.TestOnCommonCompoundOrBiological();
				}
			}
			// Any sulfur excludes the glycan model, so a sulfur compound must fall inside the
			// averagine carbon range itself.
			if (countS > 0 && !averagineRange.Includes(massChangeFraction)) return this.TestOnCommonCompoundOrBiological();
			if (countS > 0) return IsotopeCharacteristics.Averagine;
			RangeDouble glycanAveragineOverlapRange = averagineRange & glycanRange;
			// Sulfur-free compositions go to whichever side of the midpoint of the
			// glycan/averagine overlap their carbon fraction falls on.
			double offset = massChangeFraction - glycanAveragineOverlapRange.Mid;
			return offset > 0.0 ? IsotopeCharacteristics.Averagine : IsotopeCharacteristics.Glycan;
		}
		private IsotopeCharacteristics TestOnCommonCompoundOrBiological()
		{
			// More than six element types cannot all belong to the six biological elements.
			if (this._elementCounts.Count > 6) return IsotopeCharacteristics.CommonCompound;
			foreach (byte atomicNumber in this._elementCounts.Keys)
			{
				if (!BiologicalElements.Contains(atomicNumber))
				{
					return IsotopeCharacteristics.CommonCompound;
				}
			}
			return IsotopeCharacteristics.Biological;
		}
        #endregion
        #region Constructor
        /// <summary>
        /// Test constructor (C# doesn't like using the internal constructor in the test project)
        /// </summary>
        /// <param name="elementCounts"></param>
        [CLSCompliant(false)]
        public NaturalMolecule(SortedList<byte, ushort> elementCounts)
        { 
            // The list is stored, not copied, so later changes to the caller's list show up in
            // this molecule.
            _elementCounts = elementCounts; 
        }
        #endregion
        #region Test-only
        [CLSCompliant(false)]
        public SortedList<byte, ushort> ElementCounts
		{
			get { return _elementCounts; }
		}
		internal int ElementTypeCount
		{
			get
			{
				return _elementCounts.Count;
			}
		}
        #endregion
        #region Parsing Formula into Dictionaries
        
        public static NaturalMolecule Parse(string formula)
        {
            // Null or empty input gives an empty molecule, while an unparseable formula or an
            // unknown symbol gives null.
            if (formula == null || formula.Equals(string.Empty))
                return new NaturalMolecule();
            SortedList<byte, ushort> elementCounts = new SortedList<byte, ushort>();
            try 
            {
                SortedList<string, int> counts = ParseFormula(formula); // element symbol vs count
                bool validElementPresent = true;
                foreach (string symbol in counts.Keys)
                {
                    if (!PeriodicTable.Contains(symbol))
                    {
                        validElementPresent = false;
                        break;                        
                    }
                    // The count is cast to ushort without a check, so counts above 65535 wrap.
                    elementCounts.Add(PeriodicTable.GetAtomicNumber(symbol), (ushort)counts[symbol]);
                }
                if (!validElementPresent) elementCounts = null; 
            }
            catch (Exception) { elementCounts = null; } 
            if (elementCounts == null) return null;
            return new NaturalMolecule(elementCounts);
        }
        static SortedList<string, int> ParseFormula(string molecularFormula) 
        {
            SortedList<string, int> elementCounts = new SortedList<string,int>();
            molecularFormula = molecularFormula.Trim();
            int len = molecularFormula.Length;
            int i = 0; int k;
            while (i < len) 
            {
                // Each token runs from one uppercase letter up to the next one or to the end.
                // Example: "C6H12O6" splits into "C6", "H12", "O6".
                k = len;
                for (int j = i+1; j < len; j++) 
                {
                    if (molecularFormula[j] >= 'A' && molecularFormula[j] <= 'Z') 
                    {
                        k = j;
                        break;
                    }
                }
                Collect(molecularFormula.Substring(i, k-i), elementCounts);
                i = k;                    
            }
            return elementCounts;
        }
        static void Collect(string element, SortedList<string, int>elementCounts)
        {
            int len = element.Length;
            int i = len;
            for (int j = 0; j < len; j++)
            {
                // The symbol ends at the first digit; with no digit the count is 1. Repeated
                // symbols add up, so "CH3CH3" gives C2H6.
                if (element[j] >= '0' && element[j] <= '9')
                {
                    i = j;
                    break;
                }
            }
            string name = element.Substring(0, i);
            int coefficient = 0;
            if (i == len)
                coefficient = 1;
            else
                coefficient = Int32.Parse(element.Substring(i));
            if (elementCounts.ContainsKey(name))
                elementCounts[name] = coefficient + elementCounts[name];
            else
                elementCounts.Add(name, coefficient);
        }
        #endregion
    }

    public static class RadioactiveIsotopes
    {
        static Dictionary<string, double> m_masses;

        static RadioactiveIsotopes()
        {
            m_masses = new Dictionary<string, double>();
            // The file is read from the executable's folder once, on first use of the class; a
            // missing file makes every later use of the type fail.
            System.IO.StreamReader reader = new System.IO.StreamReader(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "//radioactiveIsotopes.csv", System.Text.Encoding.ASCII);
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                // The first blank line ends the read, so any rows after it are ignored. Each row
                // needs at least four comma-separated fields: symbol in field 1, nucleon number in
                // 2, mass in 3.
                if (line.Trim() == "") break;

                string[] tokens = line.Split(new char[] { ',' });
                string symbol = tokens[1].Trim();
                int nucleonNumber = int.Parse(tokens[2]);
                double mass = double.Parse(tokens[3], System.Globalization.CultureInfo.InvariantCulture);
                string ID = ConstructID(symbol, nucleonNumber);
                // Add throws on a repeated symbol and nucleon pair, which stops type
                // initialization.
                m_masses.Add(ID, mass);
            }
            reader.Close();
        }
        public static bool GetMass(string symbol, int nucleonNumber, out double mass)
        {
            string id = ConstructID(symbol, nucleonNumber);
            if (m_masses.ContainsKey(id))
                mass = m_masses[id];
            else
                mass = double.NaN;
            return !double.IsNaN(mass);
        }

        private static string ConstructID(string symbol, int nucleonNumber) 
        {
            // Keys look like "14C": nucleon number first, then symbol, matching the form used when
            // loading.
            return nucleonNumber.ToString() + symbol; 
        }
    }

}
