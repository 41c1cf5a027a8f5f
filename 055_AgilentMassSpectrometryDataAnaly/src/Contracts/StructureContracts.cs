// Stand-ins for the chemical structure contracts this assembly implements and uses (atom, bond and
// structure interfaces, the MDL Mol file enums with their V2000 codes, the SDF data field key and
// its dictionary, and a plain set). Written from their callers in this folder.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
	public interface IMolecularStructure
	{
		int AtomCount { get; }
		ICollection<IAtom> GetAtoms();
		ICollection<IBond> GetBonds();
		bool BondIsOnARing(IBond bond, out IAtom atomA, out IAtom atomB, out IAtom connectingAtom, out IAtom neighborAtom);
	}

	public interface IAtom
	{
		string Symbol { get; }
		sbyte Charge { get; }
		/// <summary>0 unless an explicit isotope is given.</summary>
		ushort NucleonNumber { get; }
		byte RadicalCode { get; }
		float XCoordinadate { get; }
		float YCoordinadate { get; }
		IList<IBond> GetBonds(IMolecularStructure structure);
		int GetImplicitHCount(IMolecularStructure structure);
	}

	public interface IBond
	{
		/// <summary>1 single, 2 double, 3 triple, 4 aromatic.</summary>
		byte BondOrder { get; }
		byte StereoCode { get; }
		void GetAtoms(IMolecularStructure structure, out IAtom atomA, out IAtom atomB);
	}

	/// <summary>MDL bond type codes.</summary>
	public enum BondType
	{
		None = 0,
		Single = 1,
		Double = 2,
		Triple = 3,
		Aromatic = 4,
		SingleOrDouble = 5,
		SingleOrAromatic = 6,
		DoubleOrAromatic = 7,
		Any = 8,
	}

	/// <summary>MDL bond stereo codes (single bonds: 1 up, 4 either, 6 down; double bonds: 3 cis/trans either).</summary>
	public enum BondStereo
	{
		NotStereo = 0,
		Up = 1,
		CisTransEither = 3,
		Either = 4,
		Down = 6,
	}

	public enum BondTopology
	{
		Either = 0,
		Ring = 1,
		Chain = 2,
	}

	public enum ReactingCenterStatusOption
	{
		Unmarked = 0,
		Center = 1,
		NotCenter = -1,
		NoChange = 2,
		BondMadeOrBroken = 4,
		BondOrderChanges = 8,
	}

	public enum StereoParityType
	{
		NotStereo = 0,
		Odd = 1,
		Even = 2,
		EitherOrUnmarked = 3,
	}

	public enum StereoCareBoxOption
	{
		Ignore = 0,
		Match = 1,
	}

	public enum HODesignatorOption
	{
		NotSpecified = 0,
		NoHydrogenAllowed = 1,
	}

	public enum InversionOption
	{
		NotApplied = 0,
		Inverted = 1,
		Retained = 2,
	}

	public enum ExactChangeOption
	{
		PropertyNotApplied = 0,
		ChangeMustBeExact = 1,
	}

	public enum Radical
	{
		NoRadical = 0,
		Singlet = 1,
		Doublet = 2,
		Triplet = 3,
	}

	/// <summary>Key of an SDF data field ("&gt; DTn &lt;NAME&gt; (EXT)"); equal when all parts are equal.</summary>
	public class StructureFieldInfo : IEquatable<StructureFieldInfo>
	{
		public string Name { get; set; }
		public int Number { get; set; }
		public string ExternalRegistry { get; set; }
		public string InternalRegistry { get; set; }

		public bool Equals(StructureFieldInfo other)
		{
			return other != null && Name == other.Name && Number == other.Number
				&& ExternalRegistry == other.ExternalRegistry && InternalRegistry == other.InternalRegistry;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as StructureFieldInfo);
		}

		public override int GetHashCode()
		{
			return (Name ?? "").GetHashCode() ^ Number;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>The SDF data fields of a structure.</summary>
	public class StructurePropertyDictionary : Dictionary<StructureFieldInfo, string>
	{
	}

	/// <summary>A plain set of items.</summary>
	public class Set<T> : HashSet<T>
	{
	}
}
