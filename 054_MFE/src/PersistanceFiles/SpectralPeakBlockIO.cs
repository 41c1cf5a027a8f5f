/*
 * Writes spectral peak lists as a block and reads them back either into a plain list or into a
 * SpectralPeakStorage. Each spectrum is stored as an Int32 peak count followed by 13 bytes per
 * peak (m/z double, height float, quality byte). Spectra are kept in scan order with no index, so
 * reaching a scan means walking every earlier record. SpectralPeakStorage uses the same record
 * format for its temporary spill file and reads it back through the public single-list reader. The
 * 128-byte parameter area holds peak-finding settings as a fixed layout of values, one-byte enum
 * codes and padding.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace PersistanceFiles 
{
	internal class SpectralPeakBlockIO
	{
		const byte FormatVersion = 0;
		const int ParameterBlockLength = 128;


		public static void WriteBlock( BinaryWriter writer, MfeFile.BlockInfo blockInfo, SpectralPeakStorage peakLists )
		{
			// Example: 100 spectra holding 5,000 peaks in total give 100 * 4 + 5,000 * 13 = 65,400
			// bytes.
			int length = peakLists.SpectraCount * sizeof( int ) + 
                         peakLists.TotalPeakCount * 
                         ( sizeof( double ) + 
                           sizeof( float ) + // 13
                           sizeof( byte ) );
                           

			MfeFile.WriteBlockHeader( writer, length, FormatVersion, blockInfo, ParameterBlockLength );

			Mfe.PeakFindParameters parameters = blockInfo.UserParameters as Mfe.PeakFindParameters;
			WriteUserParameters( writer, parameters );

			WritePeakLists( writer, peakLists );
		}

		public static void WritePeakLists( BinaryWriter writer, System.Collections.IEnumerable peakLists )
		{
			foreach( PeakList peaks in peakLists )
			{
				// A null list is stored as a zero count, so it reads back as an empty PeakList
				// rather than null.
				if( peaks == null )
				{
					writer.Write( 0 );
				}
				else
				{
					writer.Write( peaks.Length );

					foreach( Peak peak in peaks )
					{
						double mz = peak.Location;
						float height = peak.Height;
						byte qualityCode = (byte)peak.QualityCode;

						writer.Write( mz );
						writer.Write( height );
						writer.Write( qualityCode );
					}
				}
			}
		}


		public static byte	CurrentFormatVersion				{ get { return SpectralPeakBlockIO.FormatVersion; } }

		public static IList<PeakList> ReadPeakLists( BinaryReader reader, RangeInt spectraRange, RangeDouble mzRange, out int totalPeakCount )
		{
			// Array slot i holds scan minIndex + i.
			PeakList[] peakLists = new PeakList[ spectraRange.Span ];

			int minIndex = spectraRange.Min;
			int maxIndex = spectraRange.Max;
			totalPeakCount = 0;
			// Scans are walked from 0 because a record can only be reached by passing the earlier
			// ones. Reading stops after maxIndex, leaving later spectra unread.
			for( int scanIndex = 0; scanIndex <= maxIndex; scanIndex++ )
			{
				int peakCount = reader.ReadInt32();
				CheckPeakCount( reader, peakCount );
				if( scanIndex < minIndex )
				{
					// Scans below the range are passed over by seeking count * 13 bytes;
					// CheckPeakCount has already bounded the count. Example: range 2..4 skips
					// scans 0 and 1 and stores scans 2, 3 and 4 in slots 0, 1 and 2.
					reader.BaseStream.Seek( peakCount * ( sizeof(double) + sizeof(float) + sizeof(byte) ), SeekOrigin.Current );
					continue;
				}

				PeakList peaks = new PeakList( peakCount, -1f );

				for( int mzIndex = 0; mzIndex < peakCount; mzIndex++ )
				{
					double mz			= reader.ReadDouble();
					float height		= reader.ReadSingle();
					byte qualityCode	= reader.ReadByte();

					// Peaks outside mzRange (bounds inclusive) are still read, so the position
					// stays right, but they are not kept.
					if( mz < mzRange.Min || mz > mzRange.Max )
						continue;

					Peak.Tag tag = (Peak.Tag)qualityCode;
					if( tag == Peak.Tag.Forbiden )
						tag = Peak.Tag.StatisticsOnConstituentNeeded;

					// Both location arguments receive the stored m/z.
					Peak peak = new Peak2D( mz, mz, height, tag);

					peaks.Add( peak );
				}
				// TrimToSize drops the capacity reserved for filtered-out peaks; totalPeakCount
				// counts only the kept peaks.
				peaks.TrimToSize();
				peakLists[ scanIndex - minIndex ] = peaks;
				totalPeakCount += peaks.Length;
			}
			System.GC.Collect();

			return peakLists;
		}

		public static PeakList ReadPeakList( BinaryReader reader )
		{
			int peakCount = reader.ReadInt32();
			return ReadPeakList( reader, peakCount );
		}
		private static void CheckPeakCount( BinaryReader reader, int peakCount )
		{
			Stream stream = reader.BaseStream;
			// The same bounds check as in the other block readers, at 13 bytes per peak, with the
			// product taken in long.
			if( peakCount < 0 || (long)peakCount * ( sizeof(double) + sizeof(float) + sizeof(byte) ) > stream.Length - stream.Position )
				throw new InvalidDataException();
		}

		private static PeakList ReadPeakList( BinaryReader reader, int peakCount )
		{
			CheckPeakCount( reader, peakCount );
			PeakList peaks = new PeakList( peakCount, -1f );

			for( int mzIndex = 0; mzIndex < peakCount; mzIndex++ )
			{
				double mz			= reader.ReadDouble();
				float height		= reader.ReadSingle();
				byte qualityCode	= reader.ReadByte();

				Peak.Tag tag = (Peak.Tag)qualityCode;
				if( tag == Peak.Tag.Forbiden )
					tag = Peak.Tag.StatisticsOnConstituentNeeded;

				Peak peak = new Peak2D( mz, mz, height, tag );
				peaks.Add( peak );
			}

			return peaks;
		}

		public static SpectralPeakStorage	ReadPeakLists( BinaryReader reader, string persistanceFilePath, RangeInt spectraRange, IList<float> scanTimes, IList<TOFCalib> calibs )
		{
			// The storage derives its temporary spill file from the persistence file path.
			SpectralPeakStorage peakListStorage = new SpectralPeakStorage( persistanceFilePath );

			int minIndex = spectraRange.Min;
			int maxIndex = spectraRange.Max;
			for( int scanIndex = 0; scanIndex <= maxIndex; scanIndex++ )
			{
				int peakCount = reader.ReadInt32();
				CheckPeakCount( reader, peakCount );
				if( scanIndex < minIndex )
				{
					reader.BaseStream.Seek( peakCount * ( sizeof(double) + sizeof(float) + sizeof(byte) ), SeekOrigin.Current );
					continue;
				}

				PeakList peaks = ReadPeakList( reader, peakCount );
				// scanTimes and calibs are indexed by absolute scan index, so both need at least
				// maxIndex + 1 entries.
				peaks.RT = scanTimes[ scanIndex ];
				peaks.Calib = calibs[ scanIndex ];

				// AddPeakList may spill the accumulated lists to the temporary file; FinishAdding
				// then closes that file so it can be enumerated.
				peakListStorage.AddPeakList( peaks );
			}
			peakListStorage.FinishAdding();

			return peakListStorage;
		}


		private static void WriteUserParameters( BinaryWriter writer, Mfe.PeakFindParameters parameters )
		{
			// Seek(0, Current) returns the current position, which is the start of the 128-byte
			// area.
			long origin = writer.BaseStream.Seek(0, SeekOrigin.Current);

			Mfe.DataRangeParameters dataRangeParameters = parameters.DataRangeParameters;
			// Layout as read back: 4 doubles for the RT and m/z ranges (32 bytes), 2 floats (8), 4
			// pad bytes, saturation threshold (4), algorithm code with 3 pad bytes, 2 floats (8),
			// threshold type with 3 pad bytes, then 4 floats (16). That is 80 bytes before the
			// reserved padding.
			writer.Write( dataRangeParameters.RTRange.Min );
			writer.Write( dataRangeParameters.RTRange.Max );
			writer.Write( dataRangeParameters.MZRange.Min );
			writer.Write( dataRangeParameters.MZRange.Max );

			Mfe.ChromatographyParameters chromatographyParameters = parameters.ChromatographyParameters;
			writer.Write( chromatographyParameters.SmoothingStrength );
			writer.Write( chromatographyParameters.RTPeakWidth );
			MfeFile.PadField( writer, 4 );

			SpectralPeakFinderParameters spectralPeakFinderParameters = parameters.SpectralPeakFinderParameters;
			writer.Write( spectralPeakFinderParameters.SaturationThreshold );
			// Any algorithm not listed keeps the code 0xff, which ReadUserParameters rejects by
			// throwing.
			byte algorithmValue = 0xff;
			switch( spectralPeakFinderParameters.Algorithm )
			{
				case PeakFinderAlgorithmName.ReadFromFile:
					algorithmValue = 0;
					break;
				case PeakFinderAlgorithmName.TofPF:
					algorithmValue = 1;
					break;
				case PeakFinderAlgorithmName.PeakExtractor:
					algorithmValue = 2;
					break;
			}
			writer.Write( algorithmValue );
			MfeFile.PadField( writer, 3 );
			writer.Write( spectralPeakFinderParameters.BaselineRemovalShootingLength );
			writer.Write( spectralPeakFinderParameters.SmoothingKernelLength );
			// The same encoding is used here: threshold types that are not listed stay 0xff.
			byte thresholdTypeValue = 0xff;
			switch( spectralPeakFinderParameters.HeightThresholdType )
			{
				case SpectralPeakThresholdType.Unknown:
					thresholdTypeValue = 0;
					break;
				case SpectralPeakThresholdType.SNRatio:
					thresholdTypeValue = 1;
					break;
				case SpectralPeakThresholdType.Absolute:
					thresholdTypeValue = 2;
					break;
			}
			writer.Write( thresholdTypeValue );
			MfeFile.PadField( writer, 3 );
			writer.Write( spectralPeakFinderParameters.HeightThresholdValue );
			writer.Write( spectralPeakFinderParameters.MinWidthThreshold );
			writer.Write( spectralPeakFinderParameters.MaxWidthThreshold );
			writer.Write( spectralPeakFinderParameters.MinHeightForPeakDetectedData );


			MfeFile.PadReservedField( writer, origin, ParameterBlockLength );

		}
		public static Mfe.PeakFindParameters ReadUserParameters( BinaryReader reader )
		{
		// Populate the block	
			long origin = reader.BaseStream.Position;
			Mfe.PeakFindParameters parameters = new Mfe.PeakFindParameters();

			Mfe.DataRangeParameters dataRangeParameters = parameters.DataRangeParameters;
			double rtMin = reader.ReadDouble();
			double rtMax = reader.ReadDouble();
			dataRangeParameters.RTRange = new RangeDouble( rtMin, rtMax );
			double mzMin = reader.ReadDouble();
			double mzMax = reader.ReadDouble();
			dataRangeParameters.SetMZRange( mzMin, mzMax );

			Mfe.ChromatographyParameters chromatographyParameters = parameters.ChromatographyParameters;
			chromatographyParameters.SmoothingStrength = reader.ReadSingle();
			chromatographyParameters.RTPeakWidth = reader.ReadSingle();
			reader.ReadBytes( 4 );

			SpectralPeakFinderParameters spectralPeakFinderParameters = parameters.SpectralPeakFinderParameters;
			float saturationThreshold = reader.ReadSingle();
			// A stored zero saturation threshold is read back as 0.4.
			if( saturationThreshold == 0 )
				saturationThreshold = 0.4f;
			spectralPeakFinderParameters.SaturationThreshold = saturationThreshold;
			byte b;
			b = reader.ReadByte();
			switch( b )
			{
				case 0:
					spectralPeakFinderParameters.Algorithm = PeakFinderAlgorithmName.ReadFromFile;
					break;
				case 1:
					spectralPeakFinderParameters.Algorithm = PeakFinderAlgorithmName.TofPF;
					break;
				case 2:
					spectralPeakFinderParameters.Algorithm = PeakFinderAlgorithmName.PeakExtractor;
					break;
				// An unknown code closes the reader before the exception is thrown, so the caller
				// cannot go on reading from it.
				default:
					reader.Close();
					throw new Exception();
			}
			reader.ReadBytes( 3 );
			spectralPeakFinderParameters.BaselineRemovalShootingLength = reader.ReadSingle();
			spectralPeakFinderParameters.SmoothingKernelLength = reader.ReadSingle();
			b = reader.ReadByte();
			switch( b )
			{
				case 0:
					spectralPeakFinderParameters.HeightThresholdType = SpectralPeakThresholdType.Unknown;
					break;
				case 1:
					spectralPeakFinderParameters.HeightThresholdType = SpectralPeakThresholdType.SNRatio;
					break;
				case 2:
					spectralPeakFinderParameters.HeightThresholdType = SpectralPeakThresholdType.Absolute;
					break;
				default:
					reader.Close();
					throw new Exception();
			}
			reader.ReadBytes( 3 );
			spectralPeakFinderParameters.HeightThresholdValue = reader.ReadSingle();
			spectralPeakFinderParameters.MinWidthThreshold = reader.ReadSingle();
			spectralPeakFinderParameters.MaxWidthThreshold = reader.ReadSingle();
			spectralPeakFinderParameters.MinHeightForPeakDetectedData = reader.ReadSingle();
			// With an absolute height threshold, a zero minimum height falls back to the threshold
			// value; for example, a threshold of 500 with a stored 0 gives 500.
			if( spectralPeakFinderParameters.MinHeightForPeakDetectedData == 0 &&
				spectralPeakFinderParameters.HeightThresholdType == SpectralPeakThresholdType.Absolute )
				spectralPeakFinderParameters.MinHeightForPeakDetectedData = spectralPeakFinderParameters.HeightThresholdValue;

			// Moves to origin + 128 however many bytes were read.
			MfeFile.SkipReservedField( reader, origin, ParameterBlockLength );

			return parameters;
		}
	}
}
