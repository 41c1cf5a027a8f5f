/*
 * Exposes a table's columns and header items as enumerable collections, and wraps one header item
 * for reading and writing. TabColFilter and TabHdrFilter each hand out a TabEnumerator. The
 * enumerator walks one index range of the table's name list and takes a short READ lock for each
 * step; the header range comes after the column range. Each header it finds is returned as a
 * TabHdr tied to the Tab, whose Value, Type and Exists reread the table through DopApi under the
 * Tab's lock. The public TabHdr constructors instead build detached headers that only hold a
 * value, and writes to an attached header go to the table and then send a TABHDR notification.
 */
using System;
using System.Collections;

using Agilent.ChemStation.Util.DopApiLib;
using Agilent.ChemStation.Util.BspProxyLib;
using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;


namespace Agilent.ChemStation.Util.DopFacade
	{
	/// <summary>
	/// Shared by both filters; the TabEnumType chosen at construction decides which index range it
	/// walks and what Current returns.
	/// </summary>
	internal class TabEnumerator : System.MarshalByRefObject, System.Collections.IEnumerator
		{
		// --------------------------------
		// TYPE
		// --------------------------------
		internal enum TabEnumType{ HEADER, COLUMN }


		// --------------------------------
		// MEMBERS
		// --------------------------------
		private Tab		m_tab;
		private TabEnumType m_enumtype;
		private TabHdr	m_tabhdr;
		private String		m_colname;
		/// <summary>
		/// Last name-list index read; -2 marks a table that did not exist at Reset, which makes
		/// MoveNext return false at once.
		/// </summary>
		private int			m_index;
		/// <summary>
		/// Exclusive upper bound of the index range.
		/// </summary>
		private int			m_maxindex;


		// --------------------------------
		// METHODS
		// --------------------------------
		public TabEnumerator( Tab tab, TabEnumType enumtype )
			{
			m_tab	= tab;
			m_enumtype	= enumtype;
			m_colname	= "";
			m_tabhdr	= null;
			
			// Reset takes and releases the table's lock itself, so the column and header counts
			// are read once here.
			Reset();
			}

		public void Reset()
			{
			if ( m_tab.Exists )
				{
				m_tab._lock( DopApi.RegLockMode.READ );

				// Names are indexed columns first, then header items. With 3 columns and 2 header
				// items, COLUMN walks 0..2 (start -1, bound 3) and HEADER walks 3..4 (start 2,
				// bound 5).
				if ( m_enumtype == TabEnumType.COLUMN )
					{
					m_index		= -1;
					m_maxindex	= DopApi._TabGetNumberOfCols( m_tab.GetId() );
					}
				else
					{
					m_index		= DopApi._TabGetNumberOfCols( m_tab.GetId() ) - 1;
					m_maxindex	= DopApi._TabGetNumberOfCols( m_tab.GetId() ) + DopApi._TabGetNumberOfHeaderItems( m_tab.GetId() );
					}

				m_tab._unlock();
				}
			else
				m_index = -2;
			}

		public Object Current
			{
			// Before the first successful MoveNext this is null for HEADER and the empty string
			// for COLUMN.
			get		{ return (m_enumtype==TabEnumType.HEADER) ? (Object)m_tabhdr : (Object)m_colname; }
			}

		public bool MoveNext()
			{
			short	status;
			String	name = "";

			// Counts are not reread here, so columns or headers added after Reset fall outside the
			// range.
			if ( m_index == -2 )
				return false;

			m_tab._lock( DopApi.RegLockMode.READ );

			// The increment comes before the bound check, so the first call reads the first index
			// of the range; past the end the substituted status 1795 takes the same path as a
			// failed read.
			if ( ( m_index += 1 ) < m_maxindex )
				status = DopApi._TabGetNVName( m_tab.GetId(), (ushort) m_index, ref name );
			else
				status = 1795;

			// The lock is released before Current is updated, so a TabHdr built here rereads the
			// table later under its own lock.
			m_tab._unlock();

			if ( status == 0 )
				{
				switch ( m_enumtype )
					{
					case TabEnumType.COLUMN:
						m_colname = name;
						break;

					case TabEnumType.HEADER:
						// The new TabHdr holds only the table and the name; its value is fetched
						// when Value, Type or Exists is read.
						m_tabhdr = new TabHdr( m_tab, name );
						break;
					}
				return true;
				}
			else
				return false;
			}
		}



/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdrFilter"]/*'/>
	public class TabHdrFilter : System.MarshalByRefObject, System.Collections.IEnumerable
		{
		// --------------------------------
		// MEMBERS
		// --------------------------------
		private Tab	m_tab;


		// --------------------------------
		// METHODS
		// --------------------------------
		public TabHdrFilter( Tab tab )
			{
			m_tab	= tab;
			}


///	<include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdrFilter"]/method[@name="GetEnumerator"]/*'/>
		public System.Collections.IEnumerator GetEnumerator()
			{
			// Each call returns a fresh enumerator, so separate foreach loops over the same filter
			// do not share a position.
			return new TabEnumerator( m_tab, TabEnumerator.TabEnumType.HEADER );
			}
		}



/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabColFilter"]/*'/>
	public class TabColFilter : System.MarshalByRefObject, System.Collections.IEnumerable
		{
		// --------------------------------
		// MEMBERS
		// --------------------------------
		private Tab m_tab;


		// --------------------------------
		// METHODS
		// --------------------------------
		public TabColFilter( Tab tab )
			{
			m_tab	= tab;
			}


/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabColFilter"]/method[@name="GetEnumerator"]/*'/>
		public System.Collections.IEnumerator GetEnumerator()
			{
			return new TabEnumerator( m_tab, TabEnumerator.TabEnumType.COLUMN );
			}
		}



/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/*'/>
	public class TabHdr : System.MarshalByRefObject
		{
		// --------------------------------
		// MEMBERS
		// --------------------------------
		internal Tab	m_tab;
		internal String		m_name;
        internal Object		m_ovalue;


		// --------------------------------
		// METHODS
		// --------------------------------
		// inner object
		public TabHdr( String name, double dValue)
			{
			// A detached header has a null m_tab, so its lock calls do nothing, Value returns the
			// stored value and Exists is always true.
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= dValue;
			}

		public TabHdr( String name, String sValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= sValue;
			}

		public TabHdr( String name, int iValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= iValue;
			}

		public TabHdr( String name, bool bValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= bValue;         
			}

		public TabHdr( String name, char cValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= cValue;
			}

		public TabHdr( String name, System.DateTime dtValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= dtValue;
			}

		public TabHdr( String name, binArray binValue)
			{
			m_tab	= null;	// no parent
			m_name	= name;
			// A new binArray is built from the argument's Data instead of storing the argument
			// object itself.
			m_ovalue		= new binArray( binValue.Data );
			}


		// register access object
		internal TabHdr( Tab tab, String name )
			{
			// Attached header: m_ovalue stays null until a read fills it from the table.
			m_tab	= tab;
			m_name	= name;
			}

		internal TabHdr( String name, Object ovalue )
			{
			m_tab	= null;	// no parent
			m_name	= name;
			m_ovalue		= ovalue;
			}


		// identification
/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/method[@name="GetParent"]/*'/>
		public Tab GetParent()
			{
			return m_tab;
			}

/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/method[@name="ToString"]/*'/>
		public override string ToString()
			{
			String	s = "";
			if ( m_tab != null )
				s += m_tab.ToString() + ".";
			// For a header named Title this gives hdr("Title"), prefixed by the table's ToString
			// and a dot when attached.
			s += "hdr(\"" + m_name + "\")";
			return s;
			}


		// manipulation
/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/method[@name="Copy#1"]/*'/>
		public TabHdr Copy()
			{
			// Copy does not read the table, so for an attached header it carries whatever value
			// was last read or set (null if none); the result is always detached.
			return new TabHdr( m_name, m_ovalue );
			}

/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/method[@name="Copy#2"]/*'/>
		public TabHdr Copy(String NewName)
			{
			return new TabHdr( NewName, m_ovalue );
			}


		// properties
/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/property[@name="Exists"]/*'/>
		public bool Exists
			{
			get
				{
				bool	exists = false;
				// Checking existence also refreshes m_ovalue from the table. A zero table id or a
				// nonzero status gives false.
				_lock( DopApi.RegLockMode.READ );
				if ( m_tab != null )
					{
					IntPtr	tabid = m_tab.GetId();
					if ( tabid != (IntPtr)0 )
						{
						short	status = DopApi._TabGetHeaderValue( m_tab.GetId(), m_name, ref m_ovalue );
						if ( status == 0 )
							{
							exists = true;
							}
						}
					}
				else
					exists = true;
				_unlock();
				return exists;
				}
			}


/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/property[@name="Value"]/*'/>
		public Object Value
			{
			get
				{
				_lock( DopApi.RegLockMode.READ );
				if ( m_tab != null )
					{
					// Every read of an attached header goes back to the table. A null value counts
					// as an error just like a nonzero status, and the lock is dropped before the
					// throw.
					short status = DopApi._TabGetHeaderValue( m_tab.GetId(), m_name, ref m_ovalue );
					if ( m_ovalue == null || status != 0 )
						{
						_unlock();
						DopFacadeException	e = new DopFacadeException( "error getting value of " + ToString() + " (returns " + status + ")", 408, status );
						e.Source = "Tab";
						throw e;
						}
				
					// Byte arrays from the table are wrapped in binArray, so callers get the same
					// type the setter accepts.
					if ( m_ovalue.GetType() == typeof(byte[]) )
						m_ovalue = new binArray( (byte[]) m_ovalue );
					}
				_unlock();		
				return m_ovalue;
				}

			set
				{
				_lock( DopApi.RegLockMode.WRITE );
				m_ovalue = value;
				if ( m_tab != null )
					{
					// A binArray is unwrapped to its Data before it goes to the table; after a
					// successful write m_ovalue holds that raw data until the next read wraps it
					// again.
					if ( m_ovalue != null && m_ovalue.GetType() == typeof(binArray) )
						m_ovalue = ( (binArray) m_ovalue ).Data;

					short status = DopApi._TabSetHeaderValue( m_tab.GetId(), m_name, (Object)m_ovalue );
					if ( status != 0 )
						{
						_unlock();
						// Status 1547 is reported as id 408 with an illegal value message; any
						// other nonzero status is reported as id 409 (does not exist).
						if ( status == 1547 )
							{
							DopFacadeException e = new DopFacadeException( "error setting value of " + ToString() + " => illegal value or data type (returns " + status + ")", 408, status );
							e.Source = "Tab";
							throw e;
							}
						else
							{
							DopFacadeException e = new DopFacadeException( "error setting value of " + ToString() + " => does not exist (returns " + status + ")", 409, status );
							e.Source = "Tab";
							throw e;
							}
						}
					}
				_unlock();	
				// Runs after the unlock, and does nothing for a detached header because BspNotify
				// needs a parent table.
				BspNotify( NotificationType.TABHDR );
				}
			}


/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/property[@name="Name"]/*'/>
		public System.String Name
			{
			get
				{
				return m_name;
				}
			}


/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/property[@name="Type"]/*'/>
		public System.Type Type
			{
			get
				{
				_lock( DopApi.RegLockMode.READ );
				if ( m_tab != null )
					{
					short status = DopApi._TabGetHeaderValue( m_tab.GetId(), m_name, ref m_ovalue );
					if ( m_ovalue == null || status != 0 )
						{
						_unlock();
						DopFacadeException	e = new DopFacadeException( "error getting type of " + ToString() + " (returns " + status + ")", 408, status );
						e.Source = "Tab";
						throw e;
						}
					if ( m_ovalue.GetType() == typeof(byte[]) )
						m_ovalue = new binArray( (byte[]) m_ovalue );
					}
				_unlock();
				// For a detached header the type comes straight from the stored value without any
				// table access.
				Type	t = m_ovalue.GetType();
				return t;
				}
			}


/// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="TabHdr"]/property[@name="BspSubject"]/*'/>
		public System.String BspSubject
			{
			get
				{
				return BspSubjectString();
				}
			}


		// locking
		// ##### very dangerous to use #####
		internal long _lock( DopApi.RegLockMode LockMode )
			{
			return (m_tab!=null) ? m_tab._lock( LockMode ) : 0;
			}

		internal void _unlock()
			{
			if ( m_tab != null )
				m_tab._unlock();
			}


		// notification
		internal String BspSubjectString()
			{
			// Example: a header named Title gives .Title, which the parent table extends into its
			// own subject; a detached header returns .Title as it is.
			String	subject = "." + m_name;
			if ( m_tab != null )
				subject = m_tab.BspSubjectString( subject );
			return subject;
			}

		internal void BspNotify( Agilent.ChemStation.Util.BspProxyLib.BspTypes.NotificationType notifyType )
			{
			if ( m_tab != null )
				m_tab.BspNotify( notifyType, "." + m_name, null );
			}
		}
	}
