/*
 * Serializes proteins into a block in three passes and reads them back at a requested depth. The
 * first pass stores a protein count and a 20-byte attribute record per protein. The second stores,
 * for each protein, its charge states, each with an optional inline Peak3D attribute record. The
 * third stores the signal details of those peaks in the same protein and charge-state order. Peak
 * records use Peak3DBlockIO's layout, and the reader stops after the first or second pass when
 * less detail is requested.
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
	/// Providing capabilities to write block of peaks.
	/// </summary>
	internal class ProteinBlockIO
	{
		/// <summary>
		/// RT 4 + mass 8 + abundance 4 + QScore 4 = 20 bytes.
		/// </summary>
		static int	ProteinAttributeLength = 
			sizeof( float ) + 
			sizeof( double ) + 
			sizeof( float ) + 
			sizeof( float ) ;

		static byte FormatVersion = 0;
		static int ParameterBlockLength = 32;

		public static void WriteBlock( BinaryWriter writer, MfeFile.BlockInfo blockInfo, IList<Protein> proteins )
		{
			// Compute the size of the current block.
			int length = sizeof( int ) + proteins.Count * ProteinAttributeLength;
			PeakList peaks;
			foreach( Protein protein in proteins )
			{
				length += sizeof( short );
				peaks = protein.PeakList;
				// Each charge state adds a 2-byte Z and a 1-byte flag, and each peak in the
				// protein's PeakList adds 29 bytes of attributes plus its details. Example: one
				// protein with 2 charge states and one peak of 5 signals gives 4 + 20 + 2 + 6 + 29
				// + 77 = 138.
				length += 
					( 
						sizeof( short ) + // Z
						sizeof( byte ) ) // has peak
					*
					protein.ChargeStateCount +
					Peak3DBlockIO.PeakAttributeLength * peaks.Length;
				foreach( Peak3D peak in peaks )
				{
					length += Peak3DBlockIO.GetPeakDetailLength( peak );
				}
			}

			// Write the block header.
			MfeFile.WriteBlockHeader( writer, length, FormatVersion, blockInfo, ParameterBlockLength );

			// Write the block contents.
			Mfe.ProteinFormationParameters parameters = blockInfo.UserParameters as Mfe.ProteinFormationParameters;
			WriteUserParameters( writer, parameters );

			WriteProteins( writer, proteins );
		}

		public static IList<Protein>	ReadProteins( BinaryReader reader, ChromMetadata metadata, MfeFile.FeatureInfoLevel requestedInfoLevel )
		{
			// Polarity comes from the metadata rather than the file and is given to every protein.
			SpectrumSetMetadata.MSPolarity polarity = metadata.Ionization.ThePolarity;
			int proteinCount = reader.ReadInt32();
			// Checked against 20 bytes per protein before the array is allocated.
			CheckCount( reader, proteinCount, ProteinAttributeLength );
			Protein[] proteins = new Protein[ proteinCount ];
			Protein protein;
			for( int i = 0; i < proteinCount; i++ )
			{
				protein = new Protein( polarity );
				protein.RT		= reader.ReadSingle();
				protein.Mass	= reader.ReadDouble();
				protein.Abundance	= reader.ReadSingle();
				protein.QScore	= reader.ReadSingle();
				proteins[ i ] = protein;
			}

			// At the ProteinMass level, proteins are returned without any charge states.
			if( requestedInfoLevel == MfeFile.FeatureInfoLevel.ProteinMass )
				return proteins;


			// Read the charge states and the attributes of each peak, if exists.

			Protein.ChargeState[][] cs = new Protein.ChargeState[ proteinCount ][];
			for( int i = 0; i < proteinCount; i++ )
			{
				int count = reader.ReadInt16();
				// Only the 3 fixed bytes per charge state are checked; the optional inline peak
				// record is not counted.
				CheckCount( reader, count, sizeof( short ) + sizeof( byte ) );

				cs[ i ] = new Protein.ChargeState[ count ];
				for( int j = 0; j < count; j++ )
				{
					short z = reader.ReadInt16();
					bool hasPeaks = reader.ReadBoolean( );
					Peak3D peak = null;
					// The flag decides whether a 29-byte attribute record follows inline.
					if( hasPeaks )
						peak = Peak3DBlockIO.ReadPeakAttrbuts( reader, metadata );

					cs[ i ][ j ] = new Protein.ChargeState( z, peak );
				}
			}

			// At this level the peaks carry attributes but no signals, and the reader is left at
			// the start of the detail pass.
			if( requestedInfoLevel == MfeFile.FeatureInfoLevel.UpToPeak3DAttributes )
			{
				for( int i = 0; i < proteinCount; i++ )
				{
					proteins[ i ].ChargeStates = cs[ i ];
				}
				return proteins;
			}

			for( int i = 0; i < proteinCount; i++ )
			{
				foreach( Protein.ChargeState c in cs[ i ] )
				{
 				  // Only charge states written with a peak have a detail record, and they appear
 				  // in the same order as in the second pass.
 				  if( c.Peak != null )
					{
						Peak3D peak = (Peak3D)c.Peak;
						Peak3DBlockIO.ReadPeakDetails( reader, metadata, peak );
					}
				}
			}
			for( int i = 0; i < proteinCount; i++ )
			{
				proteins[ i ].ChargeStates = cs[ i ];
			}
			return proteins;
		}

		private static void CheckCount( BinaryReader reader, int count, int itemLength )
		{
			Stream stream = reader.BaseStream;
			// Throws InvalidDataException on a negative count or one needing more bytes than
			// remain; the product is taken in long.
			if( count < 0 || (long)count * itemLength > stream.Length - stream.Position )
				throw new InvalidDataException();
		}

		public static Mfe.ProteinFormationParameters ReadUserParameters( BinaryReader reader )
		{
			Mfe.ProteinFormationParameters parameters = new Mfe.ProteinFormationParameters();
			long blockParametersOrigin = reader.BaseStream.Position;
			// The parameter area holds a single float; the rest of the 32 bytes is skipped.
			parameters.Dummy = reader.ReadSingle();
			MfeFile.SkipReservedField( reader, blockParametersOrigin, ParameterBlockLength );
			return parameters;
		}

		public static byte			CurrentFormatVersion				{ get { return ProteinBlockIO.FormatVersion; } }

		static void WriteUserParameters( BinaryWriter writer, Mfe.ProteinFormationParameters parameters )
		{
			long origin = writer.BaseStream.Position;

			writer.Write( parameters.Dummy );

			MfeFile.PadReservedField( writer, origin, ParameterBlockLength );
		}


		static void WriteProteins( BinaryWriter writer, IList<Protein> proteins )
		{
			writer.Write( proteins.Count );
			foreach( Protein protein in proteins )
			{
				writer.Write( protein.RT );
				writer.Write( protein.Mass );
				// Abundance is narrowed to float to fit the 4-byte field.
				writer.Write( (float)protein.Abundance );
				writer.Write( protein.QScore );
			}

			foreach( Protein protein in proteins )
			{
				// The count and Z are written as 16-bit values, matching ReadInt16 in the reader.
				writer.Write( (short)protein.ChargeStates.Count );
				foreach( Protein.ChargeState c in protein.ChargeStates )
				{
					writer.Write( (short)c.Z );

					if( c.Peak == null )
						writer.Write( false );
					else
					{
						writer.Write( true );

						Peak3D peak = c.Peak as Peak3D;
						Peak3DBlockIO.WritePeakAttributes( writer, peak );
					}
				}
			}
			// The third pass writes details in the same protein and charge-state order as the
			// second, and only for charge states with a peak.
			foreach( Protein protein in proteins )
			{
				foreach( Protein.ChargeState c in protein.ChargeStates )
				{
  				  if( c.Peak != null )
					{
						Peak3D peak = c.Peak as Peak3D;
						Peak3DBlockIO.WritePeakDetails( writer, peak );
					}
				}
			}
		}
	}
}
