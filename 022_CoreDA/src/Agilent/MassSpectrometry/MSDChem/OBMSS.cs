/*
 * Holds mass spectra as m/z and intensity point sets, and wraps a list of them in a dispatcher
 * object. MassSpectrum collects points through a put sequence: SetNumPoints, then InitPut, then
 * PutData or PutPair, then FinPut. FinPut builds the underlying spectrum with FxDataImport.MakeMS
 * and drops the temporary lists; reads then go by index through GetXData and GetYData. Alongside
 * the points it keeps origin data, modification flags and strings, and uses them in GetContents to
 * make a description when none was set. OBJ_MS owns a list of MassSpectrum objects, which it
 * duplicates, links sub-objects to, swaps with another OBJ_MS, writes to XML and rebuilds from ms
 * elements whose d children carry x and y attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.MSDChemCPUtil;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Globalization; // CultureInfo.InvariantCulture
using System.Xml;
using Agilent.MassSpectrometry.PBMSearch; // CPbmSearchResults

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// One mass spectrum
	/// </summary>
	public class MassSpectrum
	{
		/// <summary>
		/// Ordinals parsed from the modification string. GetContents puts " + " between the two
		/// descriptions for ADD and " - " for SUB; OTHER adds no operator text.
		/// </summary>
		private const ushort MS_OPERATION_OTHER = 0 ;
		private const ushort MS_OPERATION_ADD = 1 ;
		private const ushort MS_OPERATION_SUB = 2 ;

		#region Some legacy Math Binary format stuff to maintain XML readability 
		/// <summary>
		/// Only an exact "+" gives ADD and only an exact "-" gives SUB. Anything else, including
		/// null or an empty string, compares non-zero and gives OTHER.
		/// </summary>
		private static void GetOperationOrdinal( string opName, out ushort usOrdinal )
		{
			const string addOperationName = "+" ;
			if ( string.Compare( opName, addOperationName ) == 0 ) 
			{
				usOrdinal = MS_OPERATION_ADD ;
			}
			else
			{
				const string subtractOperationName = "-" ;
				if ( string.Compare( opName, subtractOperationName ) == 0 ) 
				{
					usOrdinal = MS_OPERATION_SUB ;
				}
				else
				{
					usOrdinal = MS_OPERATION_OTHER ;
				}
			}
		}
		#endregion

		#region Member Variables

	/// <summary>
	/// Stays null until FinPut runs or the copy constructor clones another spectrum. GetXData and
	/// GetYData return 0.0 while it is null, but GetSize, the range methods, the peak accessors and
	/// StoreXML read it directly, so they need a built spectrum.
	/// </summary>
	private	Agilent.MassSpectrometry.DataAnalysis.IMassSpectrum iMassSpectrum ;
	/// <summary>
	/// Number of binary operations combined into this spectrum; zero means a plain spectrum.
	/// CombineContents sets it to both operands' counts plus one: two plain spectra give 1, and
	/// that result combined with another plain spectrum gives 2. GetContents picks its description
	/// form from this value.
	/// </summary>
	private		ushort m_usBinOpCount ;
	private const int OBJ_MS_NUM_SUBOBJ = 4 ;

		#endregion

		#region FXData
		/// <summary>
		/// FXData of this mass spectrum.
		/// Part of COM interface, not scripting interface.
		/// </summary>
		internal IFXData Data
		{
			get
			{
				// Null until the spectrum has been built.
				return iMassSpectrum ;
			}
		}
		#endregion

		#region CDDataObject methods

		/// <summary>
		/// Only resets the alternation, so the next PutData value is taken as an m/z. The lists
		/// themselves come from SetNumPoints, which must run before any PutData, PutPair or FinPut.
		/// </summary>
		public void InitPut()
		{
			bPuttingMZ = true ;
		}

		/// <summary>
		/// True when the next PutData value is an m/z. PutData flips it after every value.
		/// </summary>
		private bool bPuttingMZ = true ;

		/// <summary>
		/// Pads empty lists so MakeMS always receives at least one value in each array. With no
		/// points put, the spectrum becomes a single point at m/z 1.0 with intensity 0.0.
		/// Afterwards the lists are nulled, so putting again needs a new SetNumPoints. The name set
		/// by put_DataFileName must be in place before this call to reach the built spectrum.
		/// </summary>
		public void FinPut()
		{
			if ( temporaryMZ.Count == 0 )
			{
				temporaryMZ.Add( 1.0 ) ;
			}
			if ( temporaryIntensity.Count == 0 )
			{
				temporaryIntensity.Add( 0.0 ) ;
			}

			iMassSpectrum = FxDataImport.MakeMS(
				temporaryMZ.ToArray(), 
				temporaryIntensity.ToArray(),
				"Scan ", m_strDataFileName ) ;
			temporaryIntensity = null ;
			temporaryMZ = null ;
		}

		public void InitGet( )
		{
		}

		public void FinGet( )
		{
		}

		public void GetXData( int i32Index, out double mz)
		{
			// Indexes are 0-based, as RetrieveMs uses them.
			mz = 0.0 ;
			if ( null != iMassSpectrum ) 
			{
				mz = iMassSpectrum.XYStore.GetX( i32Index ) ;
			}
		}

		public void GetYData( int i32Index, out double intensity )
		{
			intensity = 0.0 ;
			if ( null != iMassSpectrum ) 
			{
				intensity = iMassSpectrum.XYStore.GetY( i32Index ) ;
			}
		}

		/// <summary>
		/// Number of ions in the mass spectrum.
		/// Since each ion requires two pieces of information (mass and intensity)
		/// you might think that this routine will return double the number of items.
		/// Not so.
		/// </summary>
		/// <returns></returns>
		public int GetSize( )
		{
			// Needs a built spectrum; this method has no null check.
			return iMassSpectrum.Count ;
		}

		/// <summary>
		/// Until this method is called "size" number of times, all it will do
		/// is build up a list of mass values
		/// </summary>
		public void PutData( double dValue )
		{
			// Values alternate between the lists. The sequence 100, 5, 101, 7 leaves m/z [100,
			// 101] and intensity [5, 7].
			if ( bPuttingMZ )
			{
				temporaryMZ.Add( dValue ) ;
			}
			else
			{
				temporaryIntensity.Add( dValue ) ;
			}

			bPuttingMZ = ! bPuttingMZ ;
		}

		/// <summary>
		/// Appends to both lists at once and leaves bPuttingMZ unchanged.
		/// </summary>
		public void PutPair( double mz, double intensity )
		{
			temporaryMZ.Add( mz ) ;
			temporaryIntensity.Add( intensity ) ;
		}

		/// <summary>
		/// Replaces both lists with new empty ones, discarding anything put before. The count is
		/// only a starting capacity, and the lists still grow past it.
		/// </summary>
		public void SetNumPoints( uint iNumPoints )
		{
			temporaryMZ = new List<double>( (int)iNumPoints ) ;
			temporaryIntensity = new List<double>( (int)iNumPoints ) ;
		}

		private List<double> temporaryMZ ;
		private List<double> temporaryIntensity ;
		#endregion

		#region My methods
		/// <summary>
		/// Modifications flags we need to put in a Summary Box for a spectrum
		/// </summary>
		private ushort m_DataModifications ;
		/// <summary>
		/// Bit flags ORed into m_DataModifications. GetSpectrumModifiers tests them in this order.
		/// </summary>
		public const ushort MODIFY_ADDED		= (ushort)0x1 ;
		public const ushort MODIFY_SUBTRACTED	= (ushort)0x2 ;
		public const ushort MODIFY_SCALED		= (ushort)0x4 ;
		public const ushort MODIFY_CLIPPED		= (ushort)0x8 ;
		public const ushort MODIFY_TRUNCATED	= (ushort)0x10 ;

		/// <summary>
		/// Replaces the whole mask. The union methods below only add bits.
		/// </summary>
		public void SetDataModifications( ushort i16Modifications )
		{
			m_DataModifications = i16Modifications ;
		}

		public ushort DataModifications
		{
			get
			{
				return m_DataModifications ;
			}
		}

		/// <summary>
		/// ORs the bits in and returns the new mask. A mask of 0x1 combined with 0x4 gives 0x5, and
		/// no bit is ever cleared here.
		/// </summary>
		public ushort DataModificationsUnion( ushort i16Modifications )
		{
			return m_DataModifications = (ushort) ( m_DataModifications | i16Modifications ) ;
		}

		/// <summary>
		/// Same OR as DataModificationsUnion, meant for a single flag.
		/// </summary>
		public ushort DataModificationsFlag( ushort i16Flag )
		{
			return m_DataModifications = (ushort)( m_DataModifications | i16Flag ) ;
		}

		/// <summary>
		/// GetContents also reads this string to decide between " + " and " - " when it describes a
		/// combined spectrum.
		/// </summary>
		private string m_modifString = string.Empty ;

		public string GetModificationString() 
		{
			return m_modifString ;
		}


		public void SetModificationString( string modificationString ) 
		{
			m_modifString = modificationString ;
		}

		/// <summary>
		/// Returns an empty string when no flag is set. Otherwise it starts with the modified-tab
		/// text and appends the text for each set flag in the fixed order added, subtracted,
		/// scaled, clipped, truncated. Flags 0x6 give the subtracted then scaled texts, joined with
		/// no separator added here.
		/// </summary>
		internal void GetSpectrumModifiers( out string rModString )
		{
			if ( m_DataModifications == 0 )
			{
				rModString = string.Empty ;
				return ;
			}
			rModString = CoreDA.Properties.Resources.IDS_TAB_MODIFIED ;

			TestAppendModifierString( ref rModString, MODIFY_ADDED, 
				CoreDA.Properties.Resources.IDS_DACOM_ADDED ) ;

			TestAppendModifierString( ref rModString, MODIFY_SUBTRACTED, 
				CoreDA.Properties.Resources.IDS_DACOM_SUBTRACTED ) ;

			TestAppendModifierString( ref rModString, MODIFY_SCALED, 
				CoreDA.Properties.Resources.IDS_DACOM_SCALED ) ;

			TestAppendModifierString( ref rModString, MODIFY_CLIPPED, 
				CoreDA.Properties.Resources.IDS_DACOM_CLIPPED ) ;

			TestAppendModifierString( ref rModString, MODIFY_TRUNCATED, 
				CoreDA.Properties.Resources.IDS_DACOM_TRUNCATED ) ;
		}

		private void TestAppendModifierString( ref string rModString, ushort usMod, 
			string oneModifier )
		{
			if ( ( m_DataModifications & usMod ) != 0 )
			{
				rModString = rModString + oneModifier ;
			}
		}

	/// <summary>
	/// Origin of one spectrum. usOriginType decides which other fields DescribeMS and
	/// GetTimeRangeMin read: scan number and retention time for an experimental scan, start and end
	/// times for an average.
	/// </summary>
	internal	class MS_ORIGIN_TYPE
		{
	internal	ObjMassSpectrumSubtype usOriginType ;
	internal	uint ulScanNumber ;
	internal	double dRetTimeMin ;
	internal	uint u32Corrupt ; // flag for integrity of data. If zero, spectrum is okay
	internal	string dataFileName ;
	internal	 double dAvgStartTimeMin ;
	internal	 double dAvgEndTimeMin ;

			public MS_ORIGIN_TYPE( )
			{
			}
		}

		/// <summary>
		/// m_primary is this spectrum's own origin and is filled by the public setters. m_secondary
		/// is read for the second operand of a combined spectrum.
		/// </summary>
		private 	MS_ORIGIN_TYPE m_primary = new MS_ORIGIN_TYPE( ) ;	
		private 	MS_ORIGIN_TYPE m_secondary = new MS_ORIGIN_TYPE( ) ;	
		/// <summary>
		/// Only the first matching branch of the if-else chain assigns a file name, and the other
		/// name stays empty for the comparison. When neither origin is an average or experimental
		/// spectrum, it returns true. GetContents suppresses file names only when this returns
		/// false and one operation was combined.
		/// </summary>
		private bool BinopDifferentFiles( )
		{
			string secondFileName = string.Empty ;
			string firstFileName = string.Empty ;
			if ( ObjMassSpectrumSubtype.OBJ_MS_AVERAGE == m_primary.usOriginType )
			{
				firstFileName = m_primary.dataFileName ;
			}
			else
			if ( ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL == m_primary.usOriginType )
			{
				firstFileName = m_primary.dataFileName ;
			}
			else
			if ( ObjMassSpectrumSubtype.OBJ_MS_AVERAGE == m_secondary.usOriginType )
			{
				secondFileName = m_secondary.dataFileName ;
			}
			else
			if ( ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL == m_secondary.usOriginType )
			{
				secondFileName = m_secondary.dataFileName ;
			}
			else
			{
				return true ;
			}

			return string.Compare( firstFileName, secondFileName ) != 0 ;
		}

		/// <summary>
		/// Keeps the last directory and the file name. On Windows, "C:\data\run1\file.ms" becomes
		/// "run1\file.ms".
		/// </summary>
		private static void MakeShortFileName( string strLongFileName,
			out string strShortFileName )
		{
			string fileName = System.IO.Path.GetFileName( strLongFileName ) ;
			string dirName = System.IO.Path.GetFileName(
				System.IO.Path.GetDirectoryName( strLongFileName ) ) ;
			strShortFileName = dirName ;
			strShortFileName += System.IO.Path.DirectorySeparatorChar  ;
			strShortFileName += fileName ;
		}

		/// <summary>
		/// An empty type gives an empty string, and an unknown type gives defaultStr. Experimental
		/// and average types fill a resource format with times rounded to three decimals in the
		/// current culture, so 12.3456 becomes "12.346". The short file name always comes from
		/// m_primary, even when the origin passed in is m_secondary.
		/// </summary>
		private void DescribeMS( 
			MS_ORIGIN_TYPE msOriginData,
			out string strDescriptionInput,
			string defaultStr,
			bool fSuppressFileName )
		{
			string strBuiltFromScratch = string.Empty ;
			string strShortFileName, startTimeString, endTimeString ;
			
			string rv ;
			switch ( msOriginData.usOriginType )
			{
			case ObjMassSpectrumSubtype.OBJ_MS_NULL:
			{
				rv = strBuiltFromScratch ;
			}
				break ;
			case ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL:
			{
				if ( fSuppressFileName ) 
				{
					strShortFileName = string.Empty ;
				}
				else
				{
					MakeShortFileName( m_primary.dataFileName, out strShortFileName ) ;
				}

				// Any non-zero flag selects the corrupt scan format.
				string specificString = msOriginData.u32Corrupt != 0
					? CoreDA.Properties.Resources.IDS_MS_SCAN_DESCRIPTION_CORRUPT
					: CoreDA.Properties.Resources.IDS_MS_SCAN_DESCRIPTION ;
				
				startTimeString = string.Format( "{0:F3}",
					msOriginData.dRetTimeMin ) ;

				strBuiltFromScratch = string.Format( specificString,
					msOriginData.ulScanNumber, startTimeString, strShortFileName ) ;

				rv = strBuiltFromScratch ;
			}
				break ;
			case ObjMassSpectrumSubtype.OBJ_MS_AVERAGE:
			{
				if ( fSuppressFileName ) 
				{
					strShortFileName = string.Empty ;
				}
				else
				{
					MakeShortFileName( m_primary.dataFileName, out strShortFileName ) ;
				}

				string specificString ;
				// 1 selects the corrupt format and 2 the saturated format; any other value, 0
				// included, gives the normal average format.
				switch ( msOriginData.u32Corrupt )
				{
				case 1 :
					specificString = CoreDA.Properties.Resources.IDS_MS_AVG_DESCRIPTION_CORRUPT ;
					break ;
				case 2 :
					specificString = CoreDA.Properties.Resources.IDS_AVG_DISP_FMT_SATURATED ;
					break ;
				default:
					specificString = CoreDA.Properties.Resources.IDS_MS_AVG_DESCRIPTION ;
					break ;
				}

				startTimeString = string.Format( 
					"{0:F3}", msOriginData.dAvgStartTimeMin ) ;
				endTimeString = string.Format( 
					"{0:F3}", msOriginData.dAvgEndTimeMin ) ;

				strBuiltFromScratch = string.Format( specificString,
					startTimeString, endTimeString, strShortFileName ) ;

				rv = strBuiltFromScratch ;
			}
				break ;
			default:
			{
				rv = defaultStr ;
			}
				break ;
			}

			strDescriptionInput = rv ;
		}

		/// <summary>
		/// Explicit description set by SetContents or CombineContents. When it is non-empty,
		/// GetContents returns it as it is.
		/// </summary>
		string m_strContents = string.Empty  ;

		public void SetContents( string strContents )
		{
			m_strContents = strContents ;
		}

		/// <summary>
		/// Get string that describes the mass spectrum
		/// </summary>
		/// <param name="strContents">Output string</param>
		public void GetContents( out string strContents )
		{
			if ( ! string.IsNullOrEmpty( m_strContents ) ) 
			{
				strContents = m_strContents ;
			}
			else
			{
				// No description was explicitly set, so let's make one up anyway.
				strContents = string.Empty ;
				string firstDescription  ;

				// For a plain spectrum, only the primary origin is described, with its file name.
				if ( m_usBinOpCount == 0 )
				{
					DescribeMS( m_primary, out firstDescription, string.Empty, false ) ;
					strContents += firstDescription  ;
				}
				else
				{
					bool fSuppressFileName ;
					if ( ! BinopDifferentFiles()
						&& m_usBinOpCount == 1 ) 
					{
						fSuppressFileName = true ;
					}
					else 
					{
						fSuppressFileName = false ;
					}
				
					DescribeMS( m_primary, out firstDescription, 
						string.Empty, fSuppressFileName ) ;
					strContents += firstDescription  ;

					ushort operationOrdinal ;
					// The operator comes from the modification string, not from the flag mask.
					GetOperationOrdinal( m_modifString, out operationOrdinal ) ;
					
					string operationString = string.Empty ;
					if ( operationOrdinal == MS_OPERATION_ADD )
					{
						operationString = " + " ;
					}
					else if ( operationOrdinal == MS_OPERATION_SUB )
					{
						operationString = " - " ;
					}

					strContents += operationString  ;

					string secondDescription ;
					// After more than one combined operation, the second part is only a count,
					// such as "[3 MS]".
					if ( m_usBinOpCount > 1 )
					{
						secondDescription = string.Format( "[{0} MS]", m_usBinOpCount ) ;
					}
					else
					{
						// m_strContents is empty on this branch, so a secondary origin of unknown
						// type is described as an empty string.
						DescribeMS( m_secondary, out secondDescription, 
							m_strContents, false ) ;
					}

					strContents += secondDescription  ;
				}
			}
		}

		public string GetContents( )
		{
			string rv ;
			GetContents( out rv ) ;
			return rv ;
		}

	/// <summary>
	/// Only stored and returned; nothing else here reads it.
	/// </summary>
	string	m_strOrigin		= string.Empty ;

		
		public void SetOrigin( string strOrigin )
		{
			m_strOrigin = strOrigin ;
		}

		public void GetOrigin( out string strOrigin )
		{
			strOrigin = m_strOrigin  ;
		}

		public string GetOrigin( )
		{
			return m_strOrigin ;
		}

	/// <summary>
	/// Name passed to MakeMS by FinPut. It is separate from m_primary.dataFileName, which is set
	/// through DataFileName and used by the descriptions.
	/// </summary>
	string	m_strDataFileName	= string.Empty ;

		public void put_DataFileName( string strDataFileName )
		{
			m_strDataFileName  = strDataFileName ;
		}

		/// <summary>
		/// Intensity (Y) limits of the built spectrum, or 0 and 0 when it has no points.
		/// </summary>
		public void GetOrdinateRange( out double min, out double max )
		{
			int size = GetSize() ;
			if ( size == 0 )
			{
				min = 0 ;
				max = 0 ;
				return ;
			}
			min  = iMassSpectrum.Limits.YMin ;
			max = iMassSpectrum.Limits.YMax ;
		}
		/// <summary>
		/// m/z (X) limits, or 0 and 0 when the spectrum has no points.
		/// </summary>
		internal void GetAbscissaRange( out double dAbscissaLow,
			out double dAbscissaHigh )
		{
			int size = GetSize() ;
			if ( size == 0 )
			{
				dAbscissaLow = 0 ;
				dAbscissaHigh = 0 ;
				return ;
			}
			dAbscissaLow  = iMassSpectrum.Limits.XMin ;
			dAbscissaHigh = iMassSpectrum.Limits.XMax ;
		}
		internal void GetMzRange( out double dMzAmuLow,
			out double dMzAmuHigh )
		{
			GetAbscissaRange( out dMzAmuLow, out dMzAmuHigh ) ;
		}

		public int GetNumIntegrationPeaks( )
		{
			// A null peak list means the spectrum was never integrated, the same test
			// HasBeenIntegrated uses.
			if ( null == iMassSpectrum.PeakList )
			{
				return 0 ;
			}
			return iMassSpectrum.PeakList.Count ;
		}

		/// <summary>
		/// The index is 1-based. With three peaks, index 3 reads PeakList[2], and 0 or 4 leaves
		/// peak null. The "as" cast gives null for an element that is not an IChromPeak, and that
		/// null is passed on to INTEGRATED_PEAK.
		/// </summary>
		public void GetIntegrationPeak( out INTEGRATED_PEAK peak, int index1Based )
		{
			peak = null ;
			if ( null == iMassSpectrum.PeakList )
			{
				return ;
			}
			if ( 1 > index1Based || iMassSpectrum.PeakList.Count < index1Based ) 
			{
				return ;
			}

			IChromPeak basePeak = iMassSpectrum.PeakList[index1Based-1] as IChromPeak ;
			peak = new INTEGRATED_PEAK( basePeak ) ;
		}

		public bool HasBeenIntegrated
		{
			get
			{
				return null != iMassSpectrum.PeakList ;
			}
		}

		/// <summary>
		/// Bar drawing (1) is the default, and continuous is 2. The setter does not check the
		/// value.
		/// </summary>
		private ushort m_usDrawMethod = MS_DRAWBAR ;
		public const ushort MS_DRAWBAR = 1 ;
		public const ushort MS_DRAWCONT = 2 ;
		public void SetDrawMethod( ushort usDrawMethod )
		{
			m_usDrawMethod = usDrawMethod ;
		}

		public ushort GetDrawMethod( )
		{
			return m_usDrawMethod ;
		}

		/// <summary>
		/// Joins both operands' descriptions, with no separator, into the explicit contents, so
		/// GetContents later returns that string directly. The count step reads both operands:
		/// counts of 1 and 0 give 2.
		/// </summary>
		internal void CombineContents( MassSpectrum oldMs, MassSpectrum ms2 )
		{
			string str = string.Empty ;

			if ( null != oldMs )
			{
				str += oldMs.GetContents() ;
			}
			if ( null != ms2 ) 
			{
				str += ms2.GetContents() ;
			}

			SetContents( str ) ;

			m_usBinOpCount = (ushort)( oldMs.m_usBinOpCount + ms2.m_usBinOpCount + 1 ) ;
		}

		#region internal methods for MassSpectrum
		/// <summary>
		/// Unlike the ScanNumber property, this leaves the origin type unchanged.
		/// </summary>
		internal void SetScanNumber( uint ulScanNum )
		{
			m_primary.ulScanNumber = ulScanNum ;
		}

		internal void GetScanNumber( out uint ulScanNum )
		{
			// Returns 0 for any origin other than an experimental scan.
			if ( m_primary.usOriginType == ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL )
			{
				ulScanNum = m_primary.ulScanNumber ;
			}
			else
			{
				ulScanNum = 0 ;
			}
		}

		internal string GetFileName( )
		{
			return m_primary.dataFileName ;
		}

		/// <summary>
		/// Pairs values up to the shorter array's length, so 5 m/z values and 3 responses give 3
		/// points. A null array gives no points, and FinPut then builds the single padded point
		/// (1.0, 0.0). Any earlier spectrum is replaced.
		/// </summary>
		internal void SetData( double[] mz, double[] response )
		{
			uint numPoints ;
			if ( null == mz || null == response )
			{
				numPoints = 0 ;
			}
			else
			{
				numPoints = (uint) Math.Min( mz.Length, response.Length ) ;
			}

			SetNumPoints( numPoints ) ;
			InitPut() ;
			for ( int index = 0 ; index < numPoints ; ++index )
			{
				PutPair( mz[index], response[index] ) ;
			}
			FinPut() ;
		}

		/// <summary>
		/// Copies the points into new arrays sized by GetSize. InitGet and FinGet do nothing but
		/// keep the get sequence.
		/// </summary>
		internal void RetrieveMs( out double[] mz, out double[] intensity )
		{
			int size = GetSize() ;
			mz = new double[size] ;
			intensity = new double[size] ;

			InitGet() ;
			for ( int index = 0 ; index < size ; ++index )
			{
				GetXData( index, out mz[index] ) ;
				GetYData( index, out intensity[index] ) ;
			}
			FinGet() ;
		}

		/// <summary>
		/// The scan-number setter marks the origin as a scan; the average-time setters mark it as
		/// an average, so GetTimeRangeMin then returns the average range.
		/// </summary>
		public string DataFileName { set { m_primary.dataFileName  = value; } }
		public uint ScanNumber { set{ m_primary.ulScanNumber =  value ;
				m_primary.usOriginType = ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL ; } }
		/// <summary>
		/// Leaves the origin type unchanged, so the retention time counts only after ScanNumber
		/// marks the origin as a scan. Whichever type-setting property is set last decides the
		/// type.
		/// </summary>
		public double RetTimeMin { set { m_primary.dRetTimeMin =  value; } }
		public double AvgEndTimeMin { set { m_primary.dAvgEndTimeMin =  value ;
				m_primary.usOriginType = ObjMassSpectrumSubtype.OBJ_MS_AVERAGE ; } }
		public double AvgStartTimeMin { set { m_primary.dAvgStartTimeMin =  value ;
				m_primary.usOriginType = ObjMassSpectrumSubtype.OBJ_MS_AVERAGE ; } }
		/// <summary>
		/// 0 means the data is fine. DescribeMS checks any non-zero value for scans, and 1 and 2
		/// for averages.
		/// </summary>
		public uint Corrupt { set { m_primary.u32Corrupt =  value ; } }

		public bool HasBeenLibrarySearched
		{
			get
			{
				// True once m_PbmSearchResults has been assigned.
				return null != m_PbmSearchResults ;
			}
		}

		public ObjMassSpectrumSubtype GetSubType()
		{
			return m_primary.usOriginType ;
		}

		/// <summary>
		/// A scan gives equal start and end at its retention time, an average gives its stored
		/// range, and any other type gives 0 for both.
		/// </summary>
		public void GetTimeRangeMin( out double dStartTimeMin, out double dEndTimeMin )
		{
			if ( ObjMassSpectrumSubtype.OBJ_MS_EXPERIMENTAL
				== m_primary.usOriginType ) 
			{
				 dEndTimeMin = dStartTimeMin = m_primary.dRetTimeMin ;
			}	
			else
			if ( ObjMassSpectrumSubtype.OBJ_MS_AVERAGE == m_primary.usOriginType ) 
			{
				dStartTimeMin = m_primary.dAvgStartTimeMin ;
				dEndTimeMin = m_primary.dAvgEndTimeMin ;
			}	
			else
			{
				dEndTimeMin = dStartTimeMin = 0.0 ;
			}	
		}
		#endregion
		#endregion

		#region internal methods called from OBJOP_MEMDUMP
		/// <summary>
		/// Only the built spectrum writes here. This class's origin, modification and description
		/// fields are not passed to the writer.
		/// </summary>
		internal void StoreXML( XmlWriter theXMLWriter ) 
		{
			// This takes care of <xy>...</xy>
			iMassSpectrum.WriteXML( theXMLWriter ) ;
		}
		#endregion

		#region subobjects
	/// <summary>
	/// Null until the first Link, so readers check for null.
	/// </summary>
	public	System.Collections.Generic.List<OBJ_BASECLASS> CPSubObjects { get; private set; }
		
		/// <summary>
		/// Creates the list on first use. The same object can be linked more than once.
		/// </summary>
		internal void Link( OBJ_BASECLASS obj )
		{
			if ( null == CPSubObjects ) 
			{
				CPSubObjects = new List<OBJ_BASECLASS>() ;
			}
			CPSubObjects.Add( obj ) ;
		}
		#endregion


		/// <summary>
		/// Library search results; invoked only within PBM code.
		/// </summary>
	public	 CPbmSearchResults m_PbmSearchResults ;

		public MassSpectrum( )
		{
		}

		/// <summary>
		/// Clones the built spectrum, so other must have one. Only sub-objects that implement
		/// ICloneable are copied, and others are skipped. Origin, flags, descriptions, draw method,
		/// operation count and search results are not copied and keep their defaults.
		/// </summary>
		public MassSpectrum( MassSpectrum other )
		{
			this.iMassSpectrum = other.iMassSpectrum.Clone() ;

			if( other.CPSubObjects != null )
			{
				for ( int index = 0 ; index < other.CPSubObjects.Count ; ++index )
				{
					OBJ_BASECLASS b = other.CPSubObjects[ index ] ;
					if ( b is ICloneable )
					{
						ICloneable cl = b as ICloneable ;
						OBJ_BASECLASS oNew = ( OBJ_BASECLASS ) cl.Clone() ;
						this.Link( oNew ) ;
					}
				}
			}
		}
	} // MassSpectrum
	/// <summary>
	/// dispatcher for like OBJ_MS_ABSTIME mass spectrum
	/// </summary>
	public class OBJ_MS : OBJ_BASECLASS
	{
		#region Member variables
		/// <summary>
		/// returns equal to number of spectra defined for this instance
		/// </summary>
		/// <returns>length of massSpectra.Count</returns>
		public int iNumSpectra
		{ 
			// Zero when the list is null.
			get
			{
				if ( this.massSpectra == null )
				{
					return 0 ;
				}
				return massSpectra.Count ;
			}
		}
		#endregion

		#region Member properties
		/// <summary>
		/// array of MassSpectrum objects
		/// </summary>
		private List<MassSpectrum> massSpectra ;
		/// <summary>
		/// Returns the live list, so changes through it affect this object.
		/// </summary>
		public List<MassSpectrum> pMassSpectra { get { return massSpectra ; } }
		#endregion

		public static string  OBJOP_GETCLASS()
		{
			return "Mass Spectrum" ;
		}

		#region OBJOP methods
		public override string ToString()
		{
			return this.DescribeMassSpectrum() ;
		}

		/// <summary>
		/// same as ".ToString()"
		/// </summary>
		/// <returns>description of the mass spectra</returns>
		private string DescribeMassSpectrum()
		{
			// One spectrum gives its own description, or empty when that entry is null. Any other
			// count, zero included, gives the set format with the count.
			string rv = string.Empty ;

			// If one spectrum
			if ( 1 == this.iNumSpectra )
			{
				if ( (this.pMassSpectra[0]) != null )
				{
					rv = (this.pMassSpectra[0]).GetContents() ;
				}
			}
			else
			{
				rv = string.Format( CoreDA.Properties.Resources.IDS_SET_OF_MASS_SPECTRA, this.iNumSpectra ) ;
			}

			return rv ;
		}

		/// <summary>
		/// Starts from an empty OBJ_MS and adds a copy of each spectrum made by the MassSpectrum
		/// copy constructor.
		/// </summary>
		public override void OBJOP_DUPLICATE( out OBJ_BASECLASS objDuplicate )
		{
			OBJ_MS obj ;
			OBJ_MS.OBJOP_CREATE(  (ushort) 0, out obj ) ;

			for ( int i = 0 ; i < this.massSpectra.Count ; ++i )
			{
				obj.massSpectra.Add( new MassSpectrum( this.massSpectra[i] ) ) ;
			}

			objDuplicate = obj ;
		}

		public override void OBJOP_DESTROY()
		{
		}
		
		/// <summary>
		/// Fills the list with iNumSpectra new spectra, whose point data is not yet built.
		/// </summary>
		public static void OBJOP_CREATE( ushort iNumSpectra, out OBJ_MS objMS )
		{
			objMS = new OBJ_MS( iNumSpectra ) ;
		}

		internal OBJ_MS() : this( (ushort)0 )
		{
		}

		private OBJ_MS( ushort iNumSpectra )
		{
			this.massSpectra = new List<MassSpectrum>( iNumSpectra ) ;
			for( int index = 0 ; index < iNumSpectra ; ++index )
			{
				this.massSpectra.Add( new MassSpectrum() ) ;
			}
		}
		#endregion

		#region subobjects
		public void OBJOP_LINKOBJ( OBJ_BASECLASS obj, int iWhichSpectrum )
		{
			// Indexes are 0-based; an index outside the list throws from the List indexer.
			this.pMassSpectra[iWhichSpectrum].Link( obj ) ;
		}

		public void OBJOP_UNLINKOBJ( OBJ_BASECLASS obj, int iWhichSpectrum )
		{
			if ( null == this.pMassSpectra[iWhichSpectrum].CPSubObjects )
			{
				return ;
			}
			// Removes the first matching entry only, and does nothing if none matches.
			this.pMassSpectra[iWhichSpectrum].CPSubObjects.Remove( obj ) ;
		}

		public void OBJOP_GETLINKOBJ( out OBJ_BASECLASS linkedObj,
			int iWhichSpectrum )
		{
			// Reads the sub-objects of spectrum 0 and uses iWhichSpectrum as a position in that
			// list. The result stays null when there is no list or the position is past its end.
			linkedObj = null ;

			List<OBJ_BASECLASS>	bodyObjList = this.pMassSpectra[0].CPSubObjects ;
			if ( null == bodyObjList ) 
			{
				return ;
			}
			if ( iWhichSpectrum >= bodyObjList.Count ) 
			{
				return ;
			}
			linkedObj = this.pMassSpectra[0].CPSubObjects[iWhichSpectrum] ;
		}

		public int OBJOP_GETNUMLINKOBJS()
		{
			// Counts only the sub-objects of spectrum 0, so at least one spectrum must exist.
			List<OBJ_BASECLASS>	bodyObjList = this.pMassSpectra[0].CPSubObjects ;
			if ( null == bodyObjList ) 
			{
				return 0 ;
			}
			return bodyObjList.Count ;
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Swaps the two objects' guts.
		/// </summary>
		/// <param name="other">OBJ_MS object</param>
		internal void SwapGuts( OBJ_MS other )
		{
			// Both lists are copied to temporaries before clearing, because clearing first would
			// lose the items. Each list object stays with its owner and only the contents move. If
			// this holds 2 spectra and other holds 3, this ends with 3 and other with 2.
			int i ;

			// Could directly swap pointers, unless a space (units) 
			// have been allocated, then we must "const " copy
			List<MassSpectrum> oldInsides = new List<MassSpectrum>() ;
			for ( i = 0 ; i < other.massSpectra.Count ; ++ i )
			{
				oldInsides.Add( other.massSpectra[i] ) ;
			}
			List<MassSpectrum> thisInside = new List<MassSpectrum>() ;
			for ( i = 0 ; i < this.massSpectra.Count ; ++ i )
			{
				thisInside.Add( this.massSpectra[i] ) ;
			}

			this.massSpectra.Clear() ;
			other.massSpectra.Clear() ;
		
			for ( i = 0 ; i < thisInside.Count ; ++ i )
			{
				other.massSpectra.Add( thisInside[i] ) ;
			}
			for ( i = 0 ; i < oldInsides.Count ; ++ i )
			{
				this.massSpectra.Add( oldInsides[i] ) ;
			}
		}
		#endregion

		#region MEMDUMP
		public void OBJOP_MEMDUMP( string fileName )
		{
			XmlWriter theXMLWriter = null ;
			try
			{
				 // UTF-16 little-endian with a byte order mark.
				 System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding( false, true ) ;
				 theXMLWriter = new XmlTextWriter( fileName, encoding ) ;
			}
			catch ( System.IO.IOException )
			{
				string msg =
					string.Format( CoreDA.Properties.Resources.SYSERR_FILE_IO_FAILED, fileName ) ;
				
				throw new Agilent.MassSpectrometry.CommandProcessorException(
					"SYSERR_FILE_IO_FAILED", msg ) ;
			}
			try
			{
				int size = this.massSpectra.Count ;
			
				theXMLWriter.WriteStartDocument( ) ;
				// Writes the layout MSDChem-STORE, then Signals with a count, then one ms element
				// per spectrum with its points count before the spectrum's own XML.
				theXMLWriter.WriteStartElement( "MSDChem-STORE" ) ;
				theXMLWriter.WriteAttributeString( "signalType", "ms" ) ;
				theXMLWriter.WriteStartElement( "Signals" ) ;
				theXMLWriter.WriteAttributeString( "count", size.ToString() ) ;
				
				for ( int i = 0 ; i < size ; ++i )
				{
					theXMLWriter.WriteStartElement( "ms" ) ;
					theXMLWriter.WriteAttributeString( "points", this.massSpectra[i].GetSize().ToString() ) ;
					
					( this.massSpectra[i] ).StoreXML( theXMLWriter ) ;
					theXMLWriter.WriteEndElement( ) ;
				}	// for
				
				theXMLWriter.WriteEndElement( ) ;
				theXMLWriter.WriteEndElement( ) ;

				theXMLWriter.WriteEndDocument( ) ;
			}
			finally
			{
				// Runs even when writing fails, so the file is always closed.
				theXMLWriter.Close( ) ;
			}
		}
		#endregion

		#region UNPACKAGE
		public static void OBJOP_UNPACKAGE( out OBJ_MS ms, XmlReader reader, string version )
		{
			List<MassSpectrum> spectra = new List<MassSpectrum>() ;
			// The Signals element is required. Without it, restoring fails with a
			// CommandProcessorException.
			if ( ! reader.ReadToDescendant( "Signals" ) )
			{
				throw new CommandProcessorException( "IDS_DACOR_CANNOT_RESTORE", 
					CoreDA.Properties.Resources.IDS_DACOR_CANNOT_RESTORE ) ;
			}

			int spectrumCount ;
			// A missing or unparsable count leaves 0, and then no spectra are read.
			int.TryParse( reader.GetAttribute( "count" ), out spectrumCount ) ;
			for ( int spectrumIndex = 0 ; spectrumIndex < spectrumCount ; ++spectrumIndex )
			{
				// Each call goes to the next "ms" element in document order after the reader's
				// position following the previous spectrum's points.
				if ( ! reader.ReadToFollowing( "ms" ) )
				{
					throw new CommandProcessorException( "IDS_DACOR_CANNOT_RESTORE", 
						CoreDA.Properties.Resources.IDS_DACOR_CANNOT_RESTORE ) ;
				}

				int pointCount ;
				// A missing points attribute gives 0. No d elements are then read, and FinPut pads
				// the spectrum to the single point (1.0, 0.0).
				int.TryParse( reader.GetAttribute( "points" ), out pointCount ) ;
				MassSpectrum spectrum = new MassSpectrum() ;
				// InitPut may come before SetNumPoints here because PutPair ignores the
				// alternation flag.
				spectrum.InitPut() ;
				spectrum.SetNumPoints( (uint)pointCount ) ;
				// The loop also stops when the reader reaches the end of input.
				for ( int pointIndex = 0 ; pointIndex < pointCount && reader.Read() ; )
				{
					// Nodes are read until the expected number of "d" points has been found;
					// whitespace and other nodes are passed over. Only "d" elements add a pair.
					if ( XmlNodeType.Element == reader.NodeType && "d" == reader.Name )
					{
						double mz ;
						// Parsing uses the current culture, and an unparsable value becomes 0.
						double.TryParse( reader.GetAttribute( "x" ), out mz ) ;
						double intensity ;
						double.TryParse( reader.GetAttribute( "y" ), out intensity ) ;
						spectrum.PutPair( mz, intensity ) ;
						++pointIndex ;
					}
				}
				spectrum.FinPut() ;
				spectra.Add( spectrum ) ;
			}

			// Builds placeholder spectra, then replaces each one with the parsed spectrum at the
			// same position.
			OBJOP_CREATE( (ushort)spectra.Count, out ms ) ;
			for ( int index = 0 ; index < spectra.Count ; ++index )
			{
				ms.massSpectra[index] = spectra[index] ;
			}
		}
		#endregion
	}
}
