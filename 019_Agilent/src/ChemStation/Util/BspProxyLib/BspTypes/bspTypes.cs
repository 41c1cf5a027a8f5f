/*
 * Declares explicit-layout structs that mirror native subject description records, which
 * BspInterop.BspGetSubjectDescription passes by ref to the BspGetExtSubDescPartsDOTNET overloads
 * and then hands to a Subject constructor. Each struct keeps the same frame: Type at offset 0,
 * lpName at 4, type-specific fields in bytes 8 to 31, then nMiscInfoSize, wMiscInfoQualifier and a
 * 255-byte Data block from offset 36. Pointers get four bytes each, so the layout matches a 32-bit
 * process.
 */
using System;
using System.Runtime.InteropServices;
using Agilent.ChemStation.Util.BspProxyLib;

namespace Agilent.ChemStation.Util.BspProxyLib.BspTypes
{
	#region Unmanaged Structures
	/// <summary>
	/// CPVAR, REG, REGOBJ, REGOBJANN, REGOBJDAT, REGOBJHDR
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_CPVAR
	{
		[FieldOffset(0)] public uint Type;
		/// <summary>
		/// Marshalled as a native string pointer; the caller fills it with 255 null characters
		/// before the call.
		/// </summary>
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		/// <summary>
		/// Only CPVAR puts a handle at offset 8, where the other records hold lObjIdxLower; the
		/// Subject overloads of BspOverlap read it back as hCp.
		/// </summary>
		[FieldOffset(8)] public IntPtr hCp;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		/// <summary>
		/// The caller assigns a 255-byte array before each call, matching SizeConst.
		/// </summary>
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_REG
	{
		[FieldOffset(0)] public uint Type;
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_REGOBJ
	{
		[FieldOffset(0)] public uint Type;
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		/// <summary>
		/// First lower and upper bound pair, kept at offsets 8 and 12 in every REGOBJ record below.
		/// </summary>
		[FieldOffset(8)] public Int32 lObjIdxLower;
		[FieldOffset(12)] public Int32 lObjIdxUpper;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_REGOBJANN
	{
		[FieldOffset(0)] public uint Type;
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		[FieldOffset(8)] public Int32 lObjIdxLower;
		[FieldOffset(12)] public Int32 lObjIdxUpper;
		/// <summary>
		/// Second bound pair at 16 to 23; bytes 24 to 31 are left unused here.
		/// </summary>
		[FieldOffset(16)] public Int32 lAnnIdxLower;
		[FieldOffset(20)] public Int32 lAnnIdxUpper;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_REGOBJDAT
	{
		[FieldOffset(0)] public uint Type;
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		[FieldOffset(8)] public Int32 lObjIdxLower;
		[FieldOffset(12)] public Int32 lObjIdxUpper;
		/// <summary>
		/// Fills all of bytes 8 to 31 with three bound pairs.
		/// </summary>
		[FieldOffset(16)] public Int32 lDatXIdxLower;
		[FieldOffset(20)] public Int32 lDatXIdxUpper;
		[FieldOffset(24)] public Int32 lDatYIdxLower;
		[FieldOffset(28)] public Int32 lDatYIdxUpper;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	[StructLayout(LayoutKind.Explicit)]
	internal struct BSP_SUB_SDT_REGOBJHDR
	{
		[FieldOffset(0)] public uint Type;
		[FieldOffset(4), MarshalAs(UnmanagedType.LPTStr)] public string lpName;
		[FieldOffset(8)] public Int32 lObjIdxLower;
		[FieldOffset(12)] public Int32 lObjIdxUpper;
		/// <summary>
		/// A second string pointer at 16, which the caller also pre-fills with its own 255 null
		/// characters.
		/// </summary>
		[FieldOffset(16), MarshalAs(UnmanagedType.LPTStr)] public string lpHdrName;
		[FieldOffset(32)] public short nMiscInfoSize;
		[FieldOffset(34)] public short wMiscInfoQualifier;
		[FieldOffset(36), MarshalAs(UnmanagedType.ByValArray, SizeConst=255)] public byte[] Data;
	}
	#endregion
}
