/*
 * Sends subject-change notifications to the native BSP layer through BspInterop.BspNotifySubject,
 * or holds them back while the cache is locked. After Lock, BspNotify stores each notification as
 * a BspCacheItem in the inherited CollectionBase list. Unlock replays the stored items in the
 * order they arrived, empties the list and returns to sending directly. While Disabled is set,
 * notifications are dropped rather than queued, and items already queued stay queued until Unlock.
 */
using System;
using System.Collections;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.BspProxyLib
{
	/// <summary>
	/// Summary description for BspCacheItem.
	/// </summary>
	public class BspCacheItem
	{
		/// <summary>
		/// Holds the three arguments of one deferred BspNotify call, which Unlock passes unchanged
		/// to _bspNotify.
		/// </summary>
		public NotificationType m_type;
		public string m_subject;
		public string m_subject2;

		public BspCacheItem()
		{}
	}

	/// <summary>
	/// Summary description for BspCache.
	/// </summary>
	public class BspCache : CollectionBase
	{
		private bool m_bLocked;
		private bool m_bDisabled;
		/// <summary>
		/// Passed to BspNotifySubject on every send. It is zero when the parameterless constructor
		/// is used.
		/// </summary>
		private IntPtr m_hCp;

		public bool Disabled
		{
			get{ return m_bDisabled;}
			set{ m_bDisabled = value;}
		}

		public BspCache()
		{
			init((IntPtr)0);
		}

		public BspCache(IntPtr hCp)
		{
			init(hCp);
		}

		private void init(IntPtr hCp)
		{
			m_bLocked = false;
			m_bDisabled = false;
			m_hCp = hCp;
		}

		public void BspNotify(NotificationType notifType, string subject, string subject2)
		{
			// Disabled is checked before the lock, so a dropped notification is neither sent nor
			// queued and cannot be recovered by Unlock.
			if (m_bDisabled)
				return;

			if (m_bLocked)
			{
				BspCacheItem item = new BspCacheItem();
				item.m_type = notifType;
				item.m_subject = subject;
				item.m_subject2 = subject2;
				// Every call while locked adds a new item, including repeats of an item that is
				// already queued.
				List.Add(item);
			}
			else
				this._bspNotify(notifType, subject, subject2);
		}

		protected void _bspNotify(NotificationType notifType, string subject, string subject2)
		{
			// The same handle fills two argument positions, and the first pointer argument is
			// always zero here.
			BspInterop.BspNotifySubject((IntPtr)0, subject, m_hCp, notifType, subject2, m_hCp);
		}

		public void Lock()
		{
			// Lock does not count nesting: after several Lock calls, a single Unlock flushes the
			// queue and unlocks.
			m_bLocked = true;
		}

		public void Unlock()
		{
			if (this.List.Count > 0)
			{
				// make sure there are unique elements in list
				this.Compact();
					
				// broadcast in same 'global' order
				for (int i=0; i<this.List.Count; i++)
				{
					BspCacheItem itm = (BspCacheItem)List[i];
					_bspNotify(itm.m_type, itm.m_subject, itm.m_subject2);
				}
				// The queue is cleared only after the loop and the flag is reset only after that.
				// If a send throws, the items stay queued and the cache stays locked, so a later
				// Unlock replays all of them again.
				List.Clear();
			}
			
			m_bLocked = false;

		}

		private void Compact()
		{
			// for future use only
			// just doing nothing
			for (int i=0; i<List.Count; i++)
			{
				BspCacheItem itm = (BspCacheItem)List[i];
			}
		}
	}
}
