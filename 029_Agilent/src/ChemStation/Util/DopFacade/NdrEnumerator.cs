/*
 * Walks the entries of an Obj by index through the DOP API and turns each one into a Tab when its
 * code equals TABLE_CODE, or into an Ndr otherwise. The NdrEnumType chosen at construction decides
 * whether both kinds are yielded (ALL) or the other kind is skipped (NDR, TAB). The filter classes
 * create it with NDR or TAB. m_index set to -1 marks an object that did not exist at Reset, and
 * MoveNext then returns false at once.
 */
using System;
using System.Collections;
using Agilent.ChemStation.Util.BspProxyLib;
using Agilent.ChemStation.Util.DopFacade;
using Agilent.ChemStation.Util.DopApiLib;

namespace Agilent.ChemStation.Util.DopFacade
{
	internal class NdrEnumerator : MarshalByRefObject , IEnumerator
	{
		private const short TABLE_CODE = 1539 ;

		private Obj	m_obj ;
		private Ndr	m_ndr ;
		private Tab	m_tab ;
		private NdrEnumType		m_enumtype ;
		private short			m_code ;
		private int				m_index ;	//-1  DopEnum destroyed

		internal enum NdrEnumType
		{
			ALL,
			NDR,
			TAB
		} ;

		public NdrEnumerator (	Obj obj ,
								NdrEnumType enumtype )
		{
			m_obj = obj ;
			m_code = 0 ;
			m_enumtype = enumtype ;
			Reset () ;
		}

		public void Reset ()
		{
			if ( m_obj.Exists )
			{
				m_index = 0 ;
			}
			else
			{
				m_index = -1 ;
			}
			m_ndr = null ;
			m_tab = null ;
		}

		public object Current
		{
			get
			{
				object returnobj ;
				// The pick follows the code read by the latest MoveNext, so Current is the Tab or
				// Ndr just built; before the first MoveNext both are null.
				if ( m_code == TABLE_CODE )
				{
					returnobj = m_tab ;
				}
				else
				{
					returnobj = m_ndr ;
				}
				return returnobj ;
			}
		}

		public bool MoveNext ()
		{
			short		retval ;
			IntPtr		ndrid = (IntPtr)0 ;

			if ( m_index == -1 )
			{
				return false ;
			}
			string		ndrname ;
			do
			{
				// The read lock is held only around the index lookup, so the object is not kept
				// locked between steps of a foreach.
				m_obj._lock ( DopApi.RegLockMode.READ ) ;
				// The pre-increment makes the first lookup after Reset use index 1; NOTFOUND past
				// the last entry ends the walk.
				retval = DopApi._ObjGetNthNdr (	m_obj.GetId () ,
												++m_index ,
												ref ndrid );
				m_obj._unlock () ;
				if ( retval == DopApi.NOTFOUND )
				{
					return false ;
				}

				ndrname ="" ;
				m_code = DopApi._NdrGetCode ( ndrid ) ;
				retval = DopApi._NdrGetName ( ndrid, ref ndrname ) ;
				switch ( m_enumtype )
				{
					case ( NdrEnumType.ALL ) :
						if ( m_code == TABLE_CODE )
						{
							m_tab = new Tab ( m_obj , ndrname ) ;
						}
						else
						{
							m_ndr = new Ndr ( m_obj , ndrname ) ;
						}
						break ;

					case ( NdrEnumType.NDR ) :
						if ( m_code != TABLE_CODE )
						{
							m_ndr = new Ndr ( m_obj , ndrname ) ;
						}
						else
						{
							// Inside the do-while(true), continue goes on to the next index and
							// skips this entry; the break below leaves the loop once an entry is
							// accepted.
							continue ;	// while
						}
						break ;

					case ( NdrEnumType.TAB ) :
						if ( m_code == TABLE_CODE )
						{
							m_tab = new Tab ( m_obj , ndrname ) ;
						}
						else
						{
							continue ;	// while
						}
						break ;

					default :
						break ;

				}
				break ;
			} while ( true );
			return true ;
		}

	}
}
