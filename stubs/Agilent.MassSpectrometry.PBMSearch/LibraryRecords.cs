// Stands in for the PBM library's record types: the entry header as read, the header as written,
// the condensed spectrum, and the library open modes.
using System;

namespace Agilent.MassSpectrometry.PBMSearch
{
	public enum PBM_LIBMODE : short
	{
		PBM_OPEN_READONLY = 0,
		PBM_OPEN_READWRITE = 1
	}

	/// <summary>One library entry's header as read.</summary>
	public class LIBDF_HEADERRECORD
	{
		public string name = string.Empty;
		public string formula = string.Empty;
		public string misc = string.Empty;
		public string CIDnumber = string.Empty;
		public int CASnumber;
		public double weight;
		public double retIndex;
		public double meltPt = -300.0;
		public double boilPt = -300.0;
		public int Deleted;
		public int MSindexC;
		public uint flags;
		public int size;
	}

	/// <summary>An entry header to write: filled through its Put methods.</summary>
	public class PbmHeaderWriteRecord
	{
		internal readonly LIBDF_HEADERRECORD header = new LIBDF_HEADERRECORD();

		public void PutSize(int size) { header.size = size; }
		public void PutMisc(string misc) { header.misc = misc ?? string.Empty; }
		public void PutName(string name) { header.name = name ?? string.Empty; }
		public void PutMolecularFormula(string formula) { header.formula = formula ?? string.Empty; }
		public void PutCASnumber(uint cas) { header.CASnumber = (int)cas; }
		public void PutCIDNumber(string cid) { header.CIDnumber = cid ?? string.Empty; }
		public void PutWeight(double weight) { header.weight = weight; }
		public void PutRetIndex(double retIndex) { header.retIndex = retIndex; }
		public void PutMeltPt(double meltPt) { header.meltPt = meltPt; }
		public void PutBoilPt(double boilPt) { header.boilPt = boilPt; }
		public void PutFlags(uint flags) { header.flags = flags; header.Deleted = (int)(flags & 1); }
		public void PutMSindexC(uint index) { header.MSindexC = (int)index; }
	}

	/// <summary>
	/// A condensed spectrum: per ion, row 0 packs the m/z (low 11 bits) and uniqueness (high bits),
	/// row 1 holds the abundance code.
	/// </summary>
	public class PBMDF_CONDENSEDSPECTRUM
	{
		public const int MaxIons = 64;
		public short lowMass;
		public short numOfIons;
		public short SK2_MIIndex;
		public short KVmax;
		public short[,] spectrum = new short[2, MaxIons];
	}
}
