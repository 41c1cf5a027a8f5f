/*
 * Enumerating this yields only the table entries of the given Obj, as Tab objects. Each
 * GetEnumerator call starts a fresh walk from the first index.
 */
using System;
using System.Collections ;
using Agilent.ChemStation.Util.BspProxyLib;
using Agilent.ChemStation.Util.DopFacade;

namespace Agilent.ChemStation.Util.DopFacade
{
	/// <summary>
	/// filter ObjNdrEnumerator for Tab type
	/// </summary>
	public class ObjTabFilter : MarshalByRefObject , IEnumerable
	{
		private Obj m_obj ;

		public ObjTabFilter ( Obj obj )
		{
			m_obj = obj ;
		}

		public IEnumerator GetEnumerator()
		{
			return new NdrEnumerator ( m_obj, NdrEnumerator.NdrEnumType.TAB ) ;
		}
	}
}
