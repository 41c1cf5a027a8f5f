/*
 * Serializes a list of 3D peaks into one block and reads it back. WriteBlock first works out the
 * byte length for MfeFile.WriteBlockHeader, then writes the 32-byte parameter area and the peak
 * section. The peak section is a 32-byte header, then every peak's fixed-size attributes in list
 * order, then every peak's variable-size signal details in the same order. Readers must consume
 * the sections in that order. ProteinBlockIO reuses the attribute and detail routines for the
 * peaks inside proteins.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace PersistanceFiles
{
	/// <summary>
	/// Providing capabilities to read/write block of peaks aftre 3D peak-detection.
	/// </summary>
	class Peak3DBlockIO
	{
		const byte FormatVersion = 0;

		/// <summary>
		/// Peak-section header: rtPeakWidth (4 bytes), peak count (4) and 24 reserved bytes, so 4 +
		/// 4 + 24 = 32.
		/// </summary>
		const int MetadataLength = 32;
		/// <summary>
		/// Attribute record as read back: RT 4, m/z 8, volume 4, height 4, QScore 4, quality code 1
		/// and S/N ratio 4, for a total of 29 bytes.
		/// </summary>
		internal const int PeakAttributeLength = 29;

		/// <summary>
		/// One signal is scan index 2 + m/z 8 + height 4 + quality code 1 = 15 bytes.
		/// </summary>
		const int Signal3DLength = sizeof( ushort ) + sizeof( double ) + sizeof( float ) + sizeof( byte );

		const int ParameterBlockLength = 32;
		
		const int ReservedMetadataLength = 24;


		public static void WriteBlock( BinaryWriter writer, MfeFile.BlockInfo blockInfo, IList<Peak3D> peaks, float rtPeakWidth )
		{
			// Covers the section header, the attribute records and each peak's details. For 3
			// peaks of 10 signals each it is 32 + 3 * 29 + 3 * 152 = 575.
			int length = MetadataLength + peaks.Count * PeakAttributeLength;
			foreach( Peak3D peak in peaks )
				length += GetPeakDetailLength( peak );

			MfeFile.WriteBlockHeader( writer, length, FormatVersion, blockInfo, ParameterBlockLength );

			Mfe.Peak3DDetectionParameters parameters = blockInfo.UserParameters as Mfe.Peak3DDetectionParameters;
			WriteUserParameters( writer, parameters );

			WritePeaks( writer, peaks, rtPeakWidth );
		}


		internal static int GetPeakDetailLength( Peak3D peak )
		{
			// A 2-byte signal count plus 15 bytes per signal, so 10 signals give 152 bytes.
			return sizeof(short) + peak.Signal3Ds.Length * Signal3DLength;
		}


		public static IList<Peak3D> ReadPeaks( BinaryReader reader, ChromMetadata metadata, MfeFile.Peak3DInfoLevel peak3DInfoLevel, out float rtPeakWidth )
		{
			// Fields come back in the order WritePeaks wrote them: width, count, then the 24
			// reserved bytes, which are skipped.
			rtPeakWidth = reader.ReadSingle();

			int peakCount = reader.ReadInt32();
			reader.ReadBytes( ReservedMetadataLength );
			// Validated before the array is allocated, so a corrupt count cannot ask for more
			// peaks than the remaining bytes could hold.
			CheckCount( reader, peakCount, PeakAttributeLength );

			Peak3D[] peaks = new Peak3D[ peakCount ];
			for( int i = 0; i < peakCount; i++ )
				peaks[ i ] = ReadPeakAttrbuts( reader, metadata );

			// Stopping here leaves the reader at the start of the detail section, and the peaks
			// keep no signals.
			if( peak3DInfoLevel == MfeFile.Peak3DInfoLevel.UpToPeakAttributes )
				return peaks;

			// Details are stored in the same order as the attributes, so the i-th detail record
			// belongs to peaks[i].
			for( int i = 0; i < peakCount; i++ )
				ReadPeakDetails( reader, metadata, peaks[ i ] );

			return peaks;
		}


		private static void WriteUserParameters( BinaryWriter writer, Mfe.Peak3DDetectionParameters parameters )
		{
			// The start position is kept so the padding fills the area to exactly 32 bytes from
			// here, however much was written.
			long origin = writer.BaseStream.Position;

			writer.Write( parameters.MaxNumberOfSpectralPeaks );

			MfeFile.PadReservedField( writer, origin, ParameterBlockLength );
		}


		public static Mfe.Peak3DDetectionParameters ReadUserParameters( BinaryReader reader )
		{
			Mfe.Peak3DDetectionParameters parameters = new Mfe.Peak3DDetectionParameters();

			long origin = reader.BaseStream.Position;

			// Reads the single Int32 stored by WriteUserParameters; SkipReservedField then moves
			// to origin + 32.
			parameters.MaxNumberOfSpectralPeaks	= reader.ReadInt32();

			MfeFile.SkipReservedField( reader, origin, ParameterBlockLength );

			return parameters;
		}


		public static byte	CurrentFormatVersion				{ get { return Peak3DBlockIO.FormatVersion; } }
		internal static void	WritePeakAttributes( BinaryWriter writer, Peak3D peak )
		{
			writer.Write( peak.RT );
			writer.Write( peak.MZ );
			writer.Write( peak.Volume );
			writer.Write( peak.Height );
			writer.Write( peak.QScore );
			writer.Write( (byte)peak.QualityCode );
			writer.Write( peak.SNRatio );
		}
		internal static Peak3D	ReadPeakAttrbuts( BinaryReader reader, ChromMetadata metadata )
		{
			float	rt			= reader.ReadSingle();
			double	mz			= reader.ReadDouble();
			float	volume		= reader.ReadSingle();
			float	height		= reader.ReadSingle();
			float	quality		= reader.ReadSingle();
			byte	qualityCode	= reader.ReadByte();
			float	snRatio		= reader.ReadSingle();

			// The -1f argument and the scan widths go to the Peak3D constructor as given; height,
			// quality and S/N ratio are set afterwards.
			Peak3D peak = new Peak3D( mz, rt, volume, -1f, metadata.ScanWidths );
			peak.Height = height;
			Peak.Tag tag = (Peak.Tag)qualityCode;
			// A stored Forbiden tag is never restored as such; it is loaded as
			// StatisticsOnConstituentNeeded. The same mapping is used by every reader in these
			// files.
			if( tag == Peak.Tag.Forbiden )
				tag = Peak.Tag.StatisticsOnConstituentNeeded;
			peak.SetQualityCode( tag );
			peak.QScore		= quality;
			peak.SNRatio	= snRatio;
			return peak;
		}


		internal static void WritePeakDetails( BinaryWriter writer, Peak3D peak )
		{
			Signal3D[] signals = peak.Signals;
			writer.Write( (short)signals.Length );
			foreach( Signal3D s in signals )
			{
				writer.Write( s.ScanIndex );
				writer.Write( s.MZ );
				writer.Write( s.Height );
				writer.Write( (byte)s.QualityCode );
			}
		}
		internal static void ReadPeakDetails( BinaryReader reader, ChromMetadata metadata, Peak3D peak )
		{
			// A negative count read from a corrupt file fails CheckCount.
			short signalCount = reader.ReadInt16();
			CheckCount( reader, signalCount, Signal3DLength );
			Signal3D[] signals = new Signal3D[ signalCount ];
			for( int i = 0; i < signalCount; i++ )
			{
				ushort scanIndex	= reader.ReadUInt16();
				double mz			= reader.ReadDouble();
				float height		= reader.ReadSingle();
				byte qualityCode	= reader.ReadByte();

				Peak.Tag tag = (Peak.Tag)qualityCode;
				if( tag == Peak.Tag.Forbiden )
					tag = Peak.Tag.StatisticsOnConstituentNeeded;

				// Retention time is not stored per signal. It is looked up from the scan index,
				// which must fall within metadata.ScanTimes.
				float rt = metadata.ScanTimes[scanIndex];
				Signal3D s = new Signal3D(
					height, 
					mz, 
					rt,
					scanIndex, 
					tag );

				signals[ i ] = s;
			}

			peak.Signals = signals;
		}


		private static void CheckCount( BinaryReader reader, int count, int itemLength )
		{
			Stream stream = reader.BaseStream;
			// Throws InvalidDataException when count is negative or count * itemLength exceeds the
			// unread bytes. The product is taken in long, so for example 100,000,000 * 29 cannot
			// overflow int.
			if( count < 0 || (long)count * itemLength > stream.Length - stream.Position )
				throw new InvalidDataException();
		}


		static void WritePeaks( BinaryWriter writer, IList<Peak3D> peaks, float rtPeakWidth )
		{
			// This layout matches MetadataLength: 4 + 4 bytes plus 24 reserved bytes.
			writer.Write( rtPeakWidth );
			writer.Write( peaks.Count );
			MfeFile.PadField( writer, ReservedMetadataLength );

			foreach( Peak3D peak in peaks )
				WritePeakAttributes( writer, peak );
			// All attributes come before all details; ReadPeaks relies on this split to stop after
			// the attributes.
			foreach( Peak3D peak in peaks )
				WritePeakDetails( writer, peak );
		}
	}
}
