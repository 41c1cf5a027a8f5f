// ///////////////////////////////////////////////////////////////////
//
// AFID     	:   DOP
// project description : helper functions
//
// *** Helper.cs [.cs] Methods for the Helper class
//
// 	created on: 15-Jun-2001
//
// ///////////////////////////////////////////////////////////////////
//
// 	options: (default)
//
// ///////////////////////////////////////////////////////////////////
using System;
using System.Text ;
using System.Xml ;
using System.IO ;


namespace Agilent.ChemStation.Util.DopFacade
{
	/// <summary>
	///  some common helper functions for conversion of datatypes
	///  (e.g. short => int, long => double etc.)
	/// </summary>
	public class Helper
	{
		/// <summary>
		/// Private, so the class is used only through its static methods.
		/// </summary>
		private Helper()
		{
		}

		/// <summary>
		/// converts an short/int/bool to int, e.g. true => 1
		/// </summary>
		public static int ConvertToInt ( object ovalue )
		{
			// The type match is exact, so a boxed long, byte or enum is rejected. A null ovalue
			// throws on GetType before any check. Examples: (short)-5 gives -5, true gives 1.
			int	returnval ;
			if ( ovalue.GetType () == typeof ( int ) )
			{
				returnval = (int)ovalue ;
			}
			else if ( ovalue.GetType () == typeof ( short ) )
			{
				returnval = (short)ovalue ;
			}
			else if ( ovalue.GetType () == typeof ( ushort ) )
			{
				// A ushort always fits in an int, so 65535 stays 65535.
				returnval = (ushort) ovalue ;
			}
			else if ( ovalue.GetType () == typeof ( bool ) )
			{
				bool temp = (bool) ovalue ;
				if ( temp )
				{
					returnval = 1 ;
				}
				else
				{
					returnval = 0 ;
				}
			}
			else
			{
				// Every other type ends here with error 501 (INVALID_DATATYPE).
				DopFacadeException dopexcept =
							new DopFacadeException (	"Error in ConvertToInt(): invalid input data type" ,
														(int)Exceptions.INVALID_DATATYPE ) ;
				dopexcept.Source = "Helper" ;
				throw dopexcept ;
			}
			return returnval ;	
		}

		/// <summary>
		/// converts a double/float/integer to double, e.g. 1286321 => 1286321.0 
		/// </summary>
		public static double ConvertToDouble ( object ovalue )
		{
			double	returnval ;
			// double and float are unboxed directly. All other types go through ConvertToInt, so
			// true gives 1.0, and a long throws with ConvertToInt's error.
			if ( ovalue.GetType () == typeof ( double ) )
			{
				returnval = (double)ovalue ;
			}
			else if ( ovalue.GetType () == typeof ( float ) )
			{
				// Widening to double keeps the float's binary value, so 0.1f becomes
				// 0.100000001490116…, not 0.1.
				returnval = (float)ovalue ;
			}
			else
			{
				int unboxbuf = ConvertToInt ( ovalue ) ;
				returnval = (double)unboxbuf ;
			}
			return returnval ;	
		}

		/* ***** makeup *******************************************/
		/// <summary>
		/// dumps an DOP object to an XML strem (FileName)
		/// </summary>
		public static void DumpXml ( object DopObj ,
									 String FileName ,
									 bool bAppend )
		{
			XmlTextWriter xmlw = new XmlTextWriter ( FileName ,
													Encoding.UTF8 ) ;
			xmlw.Indentation = 2 ;
			xmlw.IndentChar = ' ' ;
			xmlw.Formatting = System.Xml.Formatting.Indented ;
			xmlw.WriteStartDocument () ;

			// A null StreamWriter makes _dump write only its XML branches.
			_dump ( DopObj ,
					null ,
					xmlw ) ;

			xmlw.WriteEndDocument () ;
			xmlw.Close () ;
		}

		/// <summary>
		/// dumps an DOP object as text to an File (FileName)
		/// </summary>
		public static void DumpTxt ( object DopObj ,
									 String FileName ,
									 bool bAppend )
		{
			StreamWriter sw = new StreamWriter ( FileName , bAppend ) ;
			// A null XmlTextWriter makes _dump write only its text branches. bAppend true adds to
			// an existing file, and false overwrites it.
			_dump ( DopObj ,
					sw ,
					null ) ;
			sw.Close () ;
		}

		/// <summary>
		/// Dispatches on the exact runtime type and recurses RegLib → Reg → Obj → Ndr/Tab → TabHdr.
		/// Each XML branch opens an element before its children and closes it after them, so the
		/// nesting stays balanced. The two writers are checked independently, so one, both or
		/// neither may be passed.
		/// </summary>
		private static void _dump ( object DopObj , StreamWriter sw , XmlTextWriter xw )
		{
			if ( DopObj.GetType() == typeof(RegLib) ) 
			{
				RegLib	rl	= (RegLib)DopObj ;

				if ( xw != null )
				{
					xw.WriteStartElement ( "RegLib" ) ;
				}
				if ( sw != null )
				{
					sw.WriteLine ( "Register Library" ) ;
				}

				foreach ( Reg reg in rl )
				{
					_dump ( reg , sw , xw );
				}
				if ( xw != null )
				{
					xw.WriteEndElement () ;
				}
			}
			else if ( DopObj.GetType () == typeof ( Reg ) ) 
			{
				Reg		reg	= (Reg)DopObj ;
				int		numobjs = reg.NumObjs ;

				if ( xw != null )
				{
					xw.WriteStartElement ( "Reg" ) ;
					xw.WriteAttributeString ( "name" , reg.Name ) ;
					xw.WriteAttributeString ( "numobjs" , reg.NumObjs.ToString () ) ;
				}
				if ( sw != null )
				{
					sw.WriteLine ( reg.ToString () ) ;
				}

				foreach ( Obj obj in reg )
				{
					_dump ( obj , sw , xw );
				}
				if ( xw != null )
				{
					xw.WriteEndElement () ;
				}
			}
			else if ( DopObj.GetType () == typeof ( Obj ) ) 
			{
				Obj		obj	= (Obj)DopObj ;

				if ( xw != null )
				{
					xw.WriteStartElement ( "Obj" ) ;
					xw.WriteAttributeString ( "index" , obj.ObjIndex.ToString () ) ;
					xw.WriteAttributeString ( "type" , obj.Type.ToString () ) ;
					xw.WriteAttributeString ( "numndrs" , obj.NumNdrs.ToString () ) ;
					xw.WriteAttributeString ( "numtables" , obj.NumTables.ToString () ) ;
				}
				if ( sw != null )
				{
					sw.WriteLine ( obj.ToString () ) ;
				}

				// Within each object, Ndr entries are dumped before tables, because the two
				// filters are walked one after the other.
				foreach ( Ndr ndr in obj.NdrFilter () )
				{
					_dump ( ndr , sw , xw );
				}
				foreach ( Tab tab in obj.TabFilter () )
				{
					_dump ( tab , sw , xw );
				}
				if ( xw != null )
				{
					xw.WriteEndElement () ;
				}
			}
			else if ( DopObj.GetType () == typeof ( Tab ) ) 
			{
				Tab		tab	= (Tab)DopObj ;

				if ( xw != null )
				{
					// The header count has to be known before the start tag is complete, since
					// attributes must come before child elements. In XML mode the headers are
					// therefore enumerated twice.
					int		numhdrs = 0 ;
					foreach ( TabHdr hdr in tab )
					{
						numhdrs++ ;
					}
					xw.WriteStartElement ( "Tab" ) ;
					xw.WriteAttributeString ( "name" , tab.Name ) ;
					xw.WriteAttributeString ( "numrows" , tab.Rows.ToString () ) ;
					xw.WriteAttributeString ( "numcols" , tab.Cols.ToString () ) ;
					xw.WriteAttributeString ( "numhdrs" , numhdrs.ToString () ) ;
				}
				if ( sw != null )
				{
					sw.WriteLine ( tab.ToString () ) ;
				}

				foreach ( TabHdr hdr in tab )
				{
					_dump ( hdr , sw , xw );
				}

				if ( xw != null )
				{
					// The default value is read from row 0, and data rows start at 1. With 3
					// columns, tab[0,1] through tab[0,3] give the defaults.
					xw.WriteStartElement ( "Cols" ) ;
					for ( int colnum = 1 ; colnum <= tab.Cols ; colnum++ )
					{
						xw.WriteStartElement ( "Col" ) ;
						xw.WriteAttributeString ( "name" , tab.GetColName ( colnum ) ) ;
						xw.WriteAttributeString ( "type" , tab.GetColType ( colnum ).ToString () ) ;
						xw.WriteAttributeString ( "default" , tab[0,colnum].ToString () ) ;
						xw.WriteEndElement () ;
					}
					xw.WriteEndElement () ;
				}

				// Rows and columns are 1-based and inclusive. A table with Rows 0 gets no Row
				// output.
				for ( int rownum = 1 ; rownum <= tab.Rows ; rownum++ )
				{
					object value ;
					if ( xw != null )
					{
						xw.WriteStartElement ( "Row" ) ;
						xw.WriteAttributeString ( "rownum" , rownum.ToString () ) ;
					}
					for ( int colnum = 1 ; colnum <= tab.Cols ; colnum++ )
					{
						// A failed cell read is caught for that cell only, so the dump goes on. In
						// XML the error text is written directly inside Row, with no Col element.
						try
						{
							value = tab[rownum,colnum] ;
							if ( xw != null )
							{
								xw.WriteStartElement ( "Col" ) ;
								xw.WriteAttributeString ( "name" , tab.GetColName ( colnum ) ) ;
								xw.WriteAttributeString ( "type" , tab.GetColType ( colnum ).ToString () ) ;
								xw.WriteString ( value.ToString () ) ;
								xw.WriteEndElement () ;
							}
							if ( sw != null )
							{
								sw.WriteLine ( "{0}[{1},{2}] type:{3}({4}) value=\"{5}\"" ,
												tab.ToString () ,
												rownum ,
												tab.GetColName ( colnum ) ,
												tab.GetColType ( colnum ).ToString () ,
												value.GetType ().ToString () ,
												value ) ;
							}
						}
						catch
						{
							if ( xw != null )
							{
								string errormsg = string.Format (	"ERROR reading {0}[{1},{2}]" ,
																	tab.ToString () ,
																	rownum ,
																	tab.GetColName ( colnum ) );
								xw.WriteString ( errormsg ) ;
							}
							if ( sw != null )
							{
								sw.WriteLine (  "ERROR reading {0}[{1},{2}]" ,
												tab.ToString () ,
												rownum ,
												tab.GetColName ( colnum ) );
							}
						}
					}
					if ( xw != null )
					{
						xw.WriteEndElement () ;
					}
				}
				if ( xw != null )
				{
					xw.WriteEndElement () ;
				}
			}
			else if ( DopObj.GetType () == typeof ( Ndr ) ) 
			{
				Ndr		ndr	= (Ndr)DopObj ;

				try
				{
					// The value is read before any element is started. If reading fails, the empty
					// catch skips this Ndr without leaving an open element. Text mode reads Value
					// a second time.
					object value = ndr.Value ;
					if ( xw != null )
					{
						xw.WriteStartElement ( "Ndr" ) ;
						xw.WriteAttributeString ( "name" , ndr.Name ) ;
						xw.WriteAttributeString ( "type" , ndr.Type.ToString () ) ;
						xw.WriteString ( value.ToString () ) ;
						xw.WriteEndElement () ;
					}
					if ( sw != null )
					{
						sw.WriteLine (	"{0} type:{1}({2}) value=\"{3}\"" ,
										ndr.ToString () ,
										ndr.Type.ToString () ,
										value.GetType ().ToString () ,
										ndr.Value.ToString () ) ;
					}
				}
				catch
				{
				}
			}
			else if ( DopObj.GetType () == typeof ( TabHdr ) ) 
			{
				TabHdr		hdr	= (TabHdr)DopObj ;

				try
				{
					// The header value string is built before any output, so a failing read writes
					// nothing for this header.
					string valuestr = hdr.Value.ToString () ;
					if ( xw != null )
					{
						xw.WriteStartElement ( "Hdr" ) ;
						xw.WriteAttributeString ( "name" , hdr.Name ) ;
						xw.WriteAttributeString ( "type" , hdr.Type.ToString () ) ;
						xw.WriteString ( valuestr ) ;
						xw.WriteEndElement () ;
					}
					if ( sw != null )
					{
						sw.WriteLine (	"{0} type:{1} value=\"{2}\"" ,
										hdr.ToString () ,
										hdr.Type.ToString () ,
										hdr.Value.ToString () ) ;
					}
				}
				catch
				{
				}
			}
			else
			{
				// Types that are not DOP types are reported only in text mode. XML output gets
				// nothing for them.
				if ( sw != null )
				{
					sw.WriteLine ( "ERROR: Invalid type (object is not a DOP type)" ) ;
				}
			}
			// Flushes after every call, nested ones included, so output written before a later
			// exception is already passed to the writer's stream.
			if ( xw != null )
			{
				xw.Flush () ;
			}
			if ( sw != null )
			{
				sw.Flush () ;
			}
		}

		///	<summary>
		///  Exceptions that may occur in the globals class
		/// <remarks>some are like in dop_errnos.h and dop_facade_api.h</remarks>
		///	</summary>
		public enum Exceptions
		{
			/// <summary>
			/// Raised by ConvertToInt for unsupported input types.
			/// </summary>
			INVALID_DATATYPE = 501	///< (Err:501)
		}
	}
}
