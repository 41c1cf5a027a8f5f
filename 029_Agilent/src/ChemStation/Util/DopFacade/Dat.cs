// ///////////////////////////////////////////////////////////////////
//
// AFID     	: DOP
// project description : data storage (dat object)
//
// *** Dat.cs [.cs] 
// contains the implementation of the Dat class
//
// 	created: 1-Jun-2001
//
// ///////////////////////////////////////////////////////////////////
//
// 	options: (default)
//
// ///////////////////////////////////////////////////////////////////
using System;
using Agilent.ChemStation.Util.BspProxyLib;
using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;
using Agilent.ChemStation.Util.DopApiLib;

namespace Agilent.ChemStation.Util.DopFacade
{
	/// <summary>
	/// object class for data objects
	/// </summary>
	public class Dat : MarshalByRefObject 
	{
		/// <summary>
		/// m_obj also decides ownership: only when it is null does the finalizer destroy the native
		/// block.
		/// </summary>
		internal Obj m_obj;			// object to which dat belongs (for registered data), null for temporary data...
		private IntPtr m_DatId;		// id if dat object located in global registry
		private long m_LockCount;	// locking count
		/// <summary>
		/// m_LockSignature comes from the owning object's lock; GetId compares it with
		/// m_LockSignatureId to decide when to fetch the id again.
		/// </summary>
		private long m_LockSignature;
		private long m_LockSignatureId;

		private DopApi.RegLockMode m_LockMode;	// type of object locking

		/// <summary>
		/// the different types of dat objects
		/// </summary>
		public enum DatType
		{
			DAT_NODAT=-1,
			DAT_DOUBLESLICED=1281,	/* sliced array of doubles */
			DAT_DOUBLEPACKED,		/* packed array of doubles */
			DAT_INTSLICED,			/* sliced array of long */
			DAT_INTPACKED			/* packed array of long */
		} ;

		/// <summary>
		/// constructor, creates an array with unix filename, numrows, and numcols specified
		/// </summary>
		/// <param name="datType">type of the dat object to create </param>
		/// <param name="XisEquidistant">flag that x-axis is equidistant (Sliced data only </param>
		/// <param name="YisEquidistant">flag that y-axis is equidistant (Sliced data only </param>
		/// <param name="NumRows">number of rows
		/// <param name="NumCols">number of columns
		/// <re/>
		/// <exception cref="DopFacadeException"</exception>" with message described below">
		///	<list>Memory error while creating data (Err:610,10)</list>
		/// </exception>

		public Dat (	DatType datType ,
						bool XisEquidistant ,
						bool YisEquidistant ,
						int NumRows ,
						int NumCols
					)
		{
			// Creates a temporary block that belongs to no object; the finalizer destroys it.
			short retval = DopApi.DOPOK ;

			m_obj = null ;
			m_DatId = (IntPtr) 0 ;
			m_LockCount = 0 ;
			m_LockSignature = 0 ;
			m_LockSignatureId = -1 ;

			m_LockMode = DopApi.RegLockMode.NONE ;

			// The second argument is always false for blocks created through this constructor.
			retval = DopApi._DatCreate ( (short)datType ,
											false ,
											XisEquidistant ,
											YisEquidistant ,
											NumRows ,
											NumCols ,
											out m_DatId ) ;
			if ( retval != DopApi.DOPOK )
			{
				string dopmessage = string.Format ( "error creating data block (returns {0})", retval ) ;
				DopFacadeException dopexcept =
							new DopFacadeException ( dopmessage ,
													(int)Exceptions.CREATE ,
													(int)retval ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}
		}

		/// <summary>
		/// Registered data: the id stays zero here and is fetched from the object by GetId the
		/// first time it is locked.
		/// </summary>
		internal Dat ( Obj obj )
		{
			m_obj = obj ;
			m_DatId = (IntPtr) 0 ;
			m_LockCount = 0 ;
			m_LockSignature = 0 ;
			m_LockSignatureId = -1 ;
			m_LockMode = DopApi.RegLockMode.NONE ;
		}

		~Dat() 
		{
			// Registered blocks belong to their object and are never destroyed here.
			if (m_obj == null && m_DatId != (IntPtr)0) 
			{
				DopApi._DatDestroy(m_DatId) ;
				m_DatId = (IntPtr)0 ;
			}
		}

		/// <summary>
		/// property for the type of data
		/// </summary>
		public DatType Type
		{
			get
			{
				_lock ( DopApi.RegLockMode.READ ) ;
				DatType retval = (DatType)DopApi._DatGetCode ( m_DatId ) ;
				_unlock () ;
				return retval ;
			}
		}

		/// <summary>
		/// read-only property for the number of rows in a data object
		/// </summary>
		public int Rows
		{
			get
			{
				int NumRows = 0 ;
				int NumCols = 0 ;

				_lock ( DopApi.RegLockMode.READ ) ;
				if ( m_DatId != (IntPtr)0 )
				{
					// Both counts come through the out parameters; the return value is not used.
					DopApi._DatGetSize ( m_DatId , out NumRows , out NumCols );
				}
				_unlock () ;
				return NumRows ;
			}
		}

		/// <summary>
		/// read-only property for the number of columns in a data object
		/// </summary>
		public int Cols
		{
			get
			{
				int NumRows = 0 ;
				int NumCols = 0 ;

				_lock ( DopApi.RegLockMode.READ ) ;
				if ( m_DatId != (IntPtr)0 )
				{
					NumRows = DopApi._DatGetSize ( m_DatId , out NumRows , out NumCols );
				}
				_unlock () ;
				return NumCols ;
			}
		}

		/// <summary>
		/// read-only property for the Xis-equidistant flag
		/// </summary>
		public bool XisEquidistant
		{
			get
			{
				bool		retval = false ;
				bool		XisEquidistant = false ;
				bool		YisEquidistant = false ;

				_lock ( DopApi.RegLockMode.READ ) ;
				if ( m_DatId != (IntPtr)0 )
				{
					DopApi._DatGetFlags ( m_DatId ,
							out retval ,
							out XisEquidistant ,
							out YisEquidistant ) ;
				}
				_unlock () ;
				return XisEquidistant ;
			}
		}

		/// <summary>
		/// read-only property for the Yis-equidistant flag
		/// </summary>
		public bool YisEquidistant
		{
			get
			{
				bool		retval = false ;
				bool		XisEquidistant = false ;
				bool		YisEquidistant = false ;

				_lock ( DopApi.RegLockMode.READ ) ;
				if ( m_DatId != (IntPtr)0 )
				{
					DopApi._DatGetFlags ( m_DatId ,
							out retval ,
							out XisEquidistant ,
							out YisEquidistant ) ;
				}
				_unlock () ;
				return YisEquidistant ;
			}
		}

		/// <summary>
		/// item access to a dat object 
		/// </summary>
		public double this[int Row, int Col]
		{
			// Values are stored raw. When a row has a nonzero slope, reading returns
			// raw*slope+intercept, e.g. raw 100, slope 0.5, intercept 2 gives 52.
			get // get the value at a location
			{
				short		retval = DopApi.DOPERR ;
				double		doubleval ;

				DatType		type ;
				string		dopmessage ;
				DopFacadeException	dopexcept ;

				_lock ( DopApi.RegLockMode.READ ) ;
				if ( m_DatId == IntPtr.Zero )
				{
					_unlock () ;
					dopmessage = string.Format (	"error getting value of {0} => does not exist" ,
													this.ToString () ) ;
					dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}

				// Any code that is not a double type, unknown ones included, is read as an
				// integer.
				type = (DatType)DopApi._DatGetCode ( m_DatId ) ;
				switch ( type )
				{
					case DatType.DAT_DOUBLEPACKED :
					case DatType.DAT_DOUBLESLICED :
						retval = DopApi._DatGetDouble ( m_DatId ,
														Row ,
														Col,
														out doubleval );
						break ;

					case DatType.DAT_INTPACKED :
					case DatType.DAT_INTSLICED :
					default :
						int intval ;
						retval = DopApi._DatGetLong (	m_DatId ,
														Row ,
														Col,
														out intval );
						doubleval = (double)intval ;
						break ;
				}
				// Scaling is applied only after a successful read. A failing slope/intercept call
				// makes the whole get throw.
				if ( retval == DopApi.DOPOK )
				{
					double Slope = 0 ;
					double intercept ;
					retval = DopApi._DatGetSlopeIntercept (	m_DatId ,
															Row,
															out Slope,
															out intercept ) ;
					// A slope of 0 means no scaling for the row.
					if ( Slope != 0 )
					{
						doubleval = doubleval * Slope  + intercept ;
					}
				}

				_unlock () ;

				if ( retval != DopApi.DOPOK )
				{
					dopmessage = string.Format (	"error getting value of {0}[{1},{2}] (returns {3})" ,
													this.ToString () ,
													Row ,
													Col ,
													retval );
					dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.VALUE ,
														(int)retval ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}
				return doubleval ;
			}

			// Writing reverses the read scaling: raw = (value-intercept)/slope, e.g. 52 with slope
			// 0.5, intercept 2 stores 100.
			set // set the value at a position
			{
				short retval = DopApi.DOPERR ;

				_lock ( DopApi.RegLockMode.READWRITE ) ;
				DatType Type ;
				string dopmessage ;
				DopFacadeException dopexcept ;

				if ( m_DatId == IntPtr.Zero )
				{
					_unlock () ;
					dopmessage = string.Format (	"error setting value of {0} => does not exist" ,
													this.ToString () ) ;
					dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.NOTEXIST ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}

				double Slope = 0 ;
				double Intercept ;
				retval = DopApi._DatGetSlopeIntercept (	m_DatId ,
														Row,
														out Slope,
														out Intercept ) ;
				// The slope/intercept return code is overwritten by the store call that follows.
				if ( Slope != 0 )
				{
					value = ( value - Intercept ) / Slope ;
				}

				Type = (DatType)DopApi._DatGetCode ( m_DatId ) ;
				if ( 	Type == DatType.DAT_INTPACKED ||
						Type == DatType.DAT_INTSLICED )
				{
					retval = DopApi._DatSetLong (	m_DatId ,
							Row ,
							Col ,
							(int) value) ;
				}
				else if ( 	Type == DatType.DAT_DOUBLEPACKED ||
						Type == DatType.DAT_DOUBLESLICED )
				{
					retval = DopApi._DatSetDouble (	m_DatId ,
							Row ,
							Col ,
							value );
				}
				else
				{
					// Unlike the getter, unknown codes are rejected here instead of being written
					// as integers.
					_unlock () ;
					dopmessage = string.Format (
							"error setting value for {0}[{1},{2}] => data type does not match" ,
							this.ToString () ,
							Row ,
							Col );
					dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.DATATYPE_MISMATCH ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}
				_unlock () ;
				if ( retval != DopApi.DOPOK )
				{
					dopmessage = string.Format (	"error setting value of {0}[{1},{2}] (returns {3})" ,
							this.ToString () ,
							Row ,
							Col ,
							retval );
					dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.VALUE ,
													(int)retval ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}
				// Notification is sent only after a successful store, and only for registered
				// data.
				BspNotifyData ( Row , Col ) ;
			}
		}

		/// <summary>
		/// gets the axis information (label, field width and precision) for a row
		/// </summary>
		public bool GetAxisInfo (	int		Row ,
									out string Label ,
									out int	FieldWidth ,
									out int	Precision )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READ ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format ( "error getting value of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException ( dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatGetAxisInfo (	m_DatId ,
												Row ,
												out Label ,
												out FieldWidth ,
												out Precision );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// sets the axis information (label, field width and precision) for a row
		/// </summary>
		public bool SetAxisInfo (	int		Row ,
									string	Label ,
									int	FieldWidth ,
									int	Precision )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READWRITE ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format ( "error setting value of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException ( dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatSetAxisInfo (	m_DatId ,
												Row ,
												Label ,
												FieldWidth ,
												Precision );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// gets the start and step values of a row in a sliced table
		/// </summary>
		public bool GetStartStep (	int Row ,
									out double Start ,
									out double Step )
		{

			short retval = DopApi.DOPOK ;

			_lock ( DopApi.RegLockMode.READ ) ;
			string dopmessage;
			DopFacadeException dopexcept;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
												this.ToString () ) ;
				dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			DatType Type = (DatType)DopApi._DatGetCode ( m_DatId ) ;

			int StartInt , StepInt ;
			double Slope , Intercept ;
			switch ( Type )
			{
				case DatType.DAT_DOUBLEPACKED :
				case DatType.DAT_DOUBLESLICED :
					retval = DopApi._DatGetDoubleStartStep (	m_DatId ,
																Row,
																out Start,
																out Step );
					break ;

				case DatType.DAT_INTPACKED :
				case DatType.DAT_INTSLICED :
				default :
					retval = DopApi._DatGetLongStartStep (	m_DatId ,
															Row,
															out StartInt,
															out StepInt );
					Start = StartInt ;
					Step = StepInt ;
					break ;
			}

			if ( retval == DopApi.DOPOK )
			{
				Slope = 0 ;
				retval = DopApi._DatGetSlopeIntercept ( m_DatId ,
														Row,
														out Slope,
														out Intercept );
				// Start gets the full linear transform; Step is a difference, so only the slope
				// applies, e.g. step 2 with slope 0.5 gives 1.
				if ( Slope != 0 )
				{
					Start = Start * Slope + Intercept;
					Step = Step * Slope ;
				}
			}
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// sets the start and step values of a row in a sliced table
		/// </summary>
		public bool SetStartStep (	int Row ,
									double Start ,
									double Step )
		{
			short retval = DopApi.DOPOK ;

			_lock ( DopApi.RegLockMode.READWRITE ) ;
			string dopmessage;
			DopFacadeException dopexcept;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				dopmessage = string.Format (	"error setting info of {0} => does not exist" ,
												this.ToString () ) ;
				dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}


			double Slope = 0 ;
			double Intercept ;
			retval = DopApi._DatGetSlopeIntercept ( m_DatId ,
													Row,
													out Slope,
													out Intercept );
			if ( Slope != 0 )
			{
				// Inverse of GetStartStep: the intercept is removed from Start only, and both are
				// divided by the slope.
				Start = ( Start - Intercept ) / Slope ;
				Step = Step / Slope ;
			}

			DatType Type = (DatType)DopApi._DatGetCode ( m_DatId ) ;
			switch ( Type )
			{
				case DatType.DAT_DOUBLEPACKED :
				case DatType.DAT_DOUBLESLICED :
					retval = DopApi._DatSetDoubleStartStep (	m_DatId ,
																Row,
																Start,
																Step );
					break ;

				case DatType.DAT_INTPACKED :
				case DatType.DAT_INTSLICED :
				default :
					retval = DopApi._DatSetLongStartStep (	m_DatId ,
															Row,
															(int)Start,
															(int)Step );
					break ;
			}
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// gets the slope and intercept of a row in a sliced table
		/// </summary>
		public bool GetSlopeIntercept (	int Row ,
										out double Slope ,
										out double Intercept )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READ ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatGetSlopeIntercept ( m_DatId ,
													Row,
													out Slope,
													out Intercept );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// sets the slope and intercept of a row in a sliced table
		/// </summary>
		public bool SetSlopeIntercept (	int Row ,
										double Slope ,
										double Intercept )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READWRITE ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatSetSlopeIntercept ( m_DatId ,
													Row,
													Slope,
													Intercept );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// sets the number of columns of a dat object
		/// </summary>
		public bool SetNumColumns (	int NumColumns )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READWRITE ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatSetNumColumns ( m_DatId ,
												NumColumns );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// sets the number of rows of an existing dat object
		/// </summary>
		public bool SetNumRows (	int NumRows )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READWRITE ) ;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				string dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
													this.ToString () ) ;
				DopFacadeException dopexcept =
								new DopFacadeException (dopmessage ,
														(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			retval = DopApi._DatSetNumRows ( m_DatId ,
											NumRows );
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/// <summary>
		/// gets the minimum and maximum value of a row
		/// </summary>
		public bool GetMinMax (	int Row ,
								out double Min ,
								out double Max )
		{
			short retval = DopApi.DOPERR ;

			_lock ( DopApi.RegLockMode.READ ) ;
			string dopmessage;
			DopFacadeException dopexcept;
			if ( m_DatId == IntPtr.Zero )
			{
				_unlock () ;
				dopmessage = string.Format (	"error getting info of {0} => does not exist" ,
												this.ToString () ) ;
				dopexcept =
							new DopFacadeException (dopmessage ,
													(int)Exceptions.NOTEXIST ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}

			DatType Type = (DatType)DopApi._DatGetCode ( m_DatId ) ;
			int IntMin , IntMax ;
			double Slope , Intercept ;
			switch ( Type )
			{
				case DatType.DAT_DOUBLEPACKED :
				case DatType.DAT_DOUBLESLICED :
					retval = DopApi._DatGetDoubleMinMax (	m_DatId ,
															Row,
															out Min,
															out Max );
					break ;

				case DatType.DAT_INTPACKED :
				case DatType.DAT_INTSLICED :
				default :
					retval = DopApi._DatGetLongMinMax (	m_DatId ,
														Row,
														out IntMin,
														out IntMax );
					Max = IntMax ;
					Min = IntMin ;
					break ;
			}
			if ( retval == DopApi.DOPOK )
			{
				Slope = 0 ;
				retval = DopApi._DatGetSlopeIntercept ( m_DatId ,
														Row,
														out Slope,
														out Intercept );
				// With a negative slope the scaled Min ends up larger than the scaled Max; they
				// are not swapped.
				if ( Slope != 0 )
				{
					Min = Min * Slope + Intercept;
					Max = Max * Slope + Intercept;
				}
			}
			_unlock () ;
			return ( retval == DopApi.DOPOK ) ;
		}

		/* ***** utility **************************************/
		/// <summary>
		///  Converts a Dat object to a string.
		/// </summary>
		/// <returns> Dat name </returns>
		public override String ToString() 
		{
			string name = "";
			if (m_obj != null) 
			{
				name = name + m_obj.ToString () + "." ;
			}
			name += "dat";
			return name;
		}

		/// <summary>
		/// Valid only while locked. For registered data the id is fetched again from the object
		/// whenever the lock signature has changed since the last fetch.
		/// </summary>
		internal IntPtr GetId() 
		{
			IntPtr retval = m_DatId ;
			if ( m_LockCount > 0 )
			{
				if ( m_obj != null )
				{
					if(m_LockSignature != m_LockSignatureId)
					{
						retval = m_obj.GetDatId();
					}
				}
				// The id is cached and the signature recorded, so later calls under the same lock
				// skip fetching it.
				m_DatId = retval ;
				m_LockSignatureId = m_LockSignature ;
			}
			else
			{
				DopFacadeException dopexcept =
							new DopFacadeException ( "Call to GetId(): previous lock missing" ,
													(int)Exceptions.INTERNAL ) ;
				dopexcept.Source = "Dat" ;
				throw dopexcept ;
			}
			return retval;
		}

		/// <summary>
		/// Gets the string representation of data
		/// </summary>
		public string	BspSubject
		{
			get
			{
				return BspSubjectString () ;
			}
		}

		// Used to get Object/Variable part of notifications.
		internal string	BspSubjectString ()
		{
			string retval = "._DAT" ;
			if ( m_obj != null )
			{
				retval = m_obj.BspSubjectString ( retval ) ;
			}
			return retval ;
		}

		// Used to send Object/Variable part of notifications
		internal void BspNotifyData ( int Row , int Col )
		{
			if ( m_obj != null )
			{
				string variabelname ;

				variabelname = "._DAT[" ;
				variabelname += Row.ToString () ;
				variabelname += "," ;
				variabelname += Col.ToString () ;
				variabelname += "]" ;
				m_obj.BspNotify (	BspTypes.NotificationType.STORE ,
									variabelname ,
									null );
			}
		}

		/* **** locking  *********************************/
		internal long _lock ( DopApi.RegLockMode LockMode )
		{
			long retval = m_LockSignature ;
			if ( m_LockCount++ == 0 )
			{
				m_LockMode = LockMode ;
				if ( m_obj != null )
				{
					try
					{
						retval = m_obj._lock ( LockMode ) ;
					}
					catch
					{
						// A lock that failed is not counted, so the next lock tries again.
						m_LockCount-- ;
						throw ;
					}
					m_LockSignature = retval ;
					// Called after m_LockCount has been raised, so GetId's lock check succeeds and
					// the id is refreshed.
					GetId () ;
				}
				m_LockSignature = retval ;
			}
			else
			{
				// This relies on the enum ordering, where a higher value means a stronger lock.
				if ( LockMode > m_LockMode )
				{
					string dopmessage = string.Format (	"Dat locking: can not lock for WRITE during lock for READ in {0}" ,
														this.ToString () ) ;
					DopFacadeException dopexcept =
								new DopFacadeException ( dopmessage ,
														(int)Exceptions.LOCKING ) ;
					dopexcept.Source = "Dat" ;
					throw dopexcept ;
				}
			}
			return retval ;
		}

		internal void _unlock ()
		{
			// Extra unlocks at a count of zero are ignored instead of throwing.
			if ( m_LockCount > 0 )
			{
				if ( --m_LockCount == 0 )
				{
					if ( m_obj != null )
					{
						m_obj._unlock () ;
					}
					m_LockMode = DopApi.RegLockMode.NONE ;
				}
			}
		}

		/* ***** Exceptions ************************************/
		///	<summary>
		///  Exceptions that may occur in the Dat class
		/// <remarks>0 and negative values are like in dop_errnos.h and dop_facade_api.h</remarks>
		///	</summary>
		public enum Exceptions
		{
			UNSPECIFIED = 0 ,				///<summary>(Err:0)</summary>
			INTERNAL = 601 ,				///<summary>(Err:601)</summary>
			DATATYPE_MISMATCH ,				///<summary>(Err:602)</summary>
			APPEND ,						///<summary>(Err:603)</summary>
			COPY ,							///<summary>(Err:604)</summary>
			DELETE ,						///<summary>(Err:605)</summary>
			LOCKING ,						///<summary>(Err:606)</summary>
			EXTRACT ,						///<summary>(Err:607)</summary>
			VALUE ,							///<summary>(Err:608)</summary>
			NOTEXIST ,						///<summary>(Err:609)</summary>
			CREATE							///<summary>(Err:610)</summary>
		}
	}
}
