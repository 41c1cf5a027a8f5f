/*
 * Plain state holder with no methods; each instance allocates its three memory handles and records
 * its creation time in prevEchoTime when constructed.
 */
using System;


namespace Msf_aia
{
	/// <summary>
	/// Initialized by the AVG command instance.
	/// </summary>
	internal class AVGINFO
	{
		internal CoreDA.SPECMATH_MEMHANDLE mhSum = new CoreDA.SPECMATH_MEMHANDLE();
		internal CoreDA.SPECMATH_MEMHANDLE mhPrevSum = new CoreDA.SPECMATH_MEMHANDLE();
		internal int u32BytesToProcess;
		internal int u32BytesProcessed;
		internal int NumSpectra;
		internal int SpectrumNum;
		internal ushort u16MassDelta;
		internal double dStartTime;
		internal double dEndTime;
		/// <summary>
		/// Local wall-clock time, not UTC.
		/// </summary>
		internal DateTime prevEchoTime = DateTime.Now;
		internal CoreDA.SPECMATH_MEMHANDLE mhAddend = new CoreDA.SPECMATH_MEMHANDLE();
	}
}
