using System;
using System.Collections;
using System.Runtime.Remoting.Lifetime;
using Agilent.ChemStation.Util.WinSDKLib;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.BspProxyLib
{
	#region Delegates


	#endregion Delegates

	/// <summary>
	///		BSP proxy class, used to implement the communication with the CHEMSTATION BSP. 
	/// </summary>
	/// <remarks>
	/// The right way of using this class:
	/// <para>
	///      SampleClass src = new SampleClass();
	///		 BspProxy probe = new BspProxy();
	/// </para>
	/// <para>
	///      Link link;
	///      if ( nLocalInst == 0 ) 
	///			link = new Link( new Subject(0, (uint)Subjects.RSM_ORIGIN_SCP_TERMINATE, 0), myCallback);
	///      else
	///			link = new Link( new Subject( (uint) ((scpOrigin << 24) + nLocalInst), 0, 0), myCallback);
	/// </para>
	/// <para>
	///      probe += link;
	/// </para>
	/// <para>
	/// where:
	/// <para>
	/// 	 private void myCallback( BspProxy bspObj, BspEventArgs e );
	/// </para>
	/// </para>
	/// </remarks>
	public class BspProxy : System.MarshalByRefObject, IDisposable
	{
		//// members

		private BroadcastEventHandler d;

		private LinkList m_links;

		/// <summary>
		/// When true, at most one link is ever attached. Further CreateLink calls return null, and
		/// ConnectLink calls do nothing.
		/// </summary>
		private bool m_singleLinkMode;

		private IntPtr m_handleCp;

		// added for message handling
		MessageWindow m_msgWindow = null;

		/// <summary>
		/// Maps a hash code to its BspEventArgs. It holds each message's data between the
		/// first-stage and second-stage window messages.
		/// </summary>
		private SortedList m_messageParameters;

		/// <summary>
		/// BspProxy contructor
		/// </summary>
		/// <param name="hCpHandle">CHEMSTATION execution process handle</param>
		public BspProxy(IntPtr hCpHandle)
			: base()
		{
			CommonBspProxyConstructor( hCpHandle, false );
		}
		/// <summary>
		/// BspProxy contructor used to create a proxy with single link mode
		/// </summary>
		/// <param name="hCpHandle">CHEMSTATION execution process handle</param>
		/// <param name="mode">single link mode flag: <B>true</B> means that only one link can be attached to the proxy</param>
		public BspProxy(IntPtr hCpHandle, bool mode)
			: base()
		{
			CommonBspProxyConstructor( hCpHandle, mode );
		}
		
		/// <summary>
		/// BspProxy constructor handling
		/// </summary>
		/// <param name="hCpHandle">CHEMSTATION execution process handle</param>
		/// <param name="mode">single link mode flag</param>
		protected void CommonBspProxyConstructor(IntPtr hCpHandle, bool mode)
		{
			// Each proxy has its own message window. Its handle is what BspConnect registers and
			// where messages are re-posted.
			m_msgWindow = new MessageWindow();
			m_msgWindow.OnMessage += new MessageWindow.OnMessageHandler( this.MyWndProc );
			m_handleCp = hCpHandle;
			m_links = new LinkList();
			m_singleLinkMode = mode;
			// It is synchronized because it is accessed under the list's SyncRoot in MyWndProc and
			// also cleared by Dispose.
			m_messageParameters = SortedList.Synchronized( new SortedList() );
		}

		/// <summary>
		///		Internally used event
		/// </summary>
		internal event BroadcastEventHandler Broadcast
		{
			// A Synchronized accessor locks on this instance while it changes d.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				d += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				d -= value;
			}
		}

		/// <summary>
		///		Gets or sets the CHEMSTATION execution process handle
		/// </summary>
		public IntPtr HandleCp
		{
			get
			{
				return m_handleCp;
			}
			set
			{
				// A zero handle is ignored, so once a handle is set it cannot be cleared through
				// this setter.
				if ( value != IntPtr.Zero )
					m_handleCp = value;
			}
		}

		/// <summary>
		///		Gets the first link of the links collection (for compatibility)
		/// </summary>
		public BspLink Link
		{
			get
			{
				// Returns null when no link is attached.
				if ( m_links.Count > 0 )
					return m_links[0];
				return null;
			}
		}

		/// <summary>
		///		Gets the collection of links
		/// </summary>
		public LinkList Links
		{
			get
			{
				return m_links;
			}
		}

		/// <summary>
		/// BspProxy destructor
		/// </summary>
		~BspProxy()
		{
		}
		//// methods

		/// <summary>
		///		Handling of the message window
		/// </summary>
		/// <param name="m">Message object</param>
		/// <returns>true if message has been handled</returns>
		protected bool MyWndProc( ref System.Windows.Forms.Message m )
		{
			// Handles the broadcast messages in two stages. The first stage stores the message's
			// data and re-posts the message to this window, and the second stage takes the data
			// back and broadcasts it. Any other message returns false so the window processes it
			// as usual.
			WindowsMessages message = (WindowsMessages) Enum.ToObject( typeof( WindowsMessages ), m.Msg );
			switch ( (uint) message )
			{
				// These five first-stage ids share one path. Adding 0x14 gives each one its
				// second-stage id, so 0x6008 becomes 0x601C.
				case 0x6008:
				case 0x6009:
				case 0x600A:		
				case 0x600B:
				case 0x600C:
				{
					// The event args are built here, while the message's data is still at hand.
					// Only the hash code travels in the re-posted message.
					BspEventArgs parms = new BspEventArgs(ref m);
					int hashCode = parms.GetHashCode();
					// The check and the add are one locked step, so no other thread can store the
					// same key in between.
					lock( m_messageParameters.SyncRoot )
					{
						if (m_messageParameters.ContainsKey(hashCode))
						{
							// If a pending entry already has this hash code, the new message is
							// consumed without being posted or broadcast.
							return true; 
						}
						m_messageParameters.Add(hashCode, parms );
					}
					// LParam now carries the key instead of the original value, and WParam is
					// passed on unchanged.
					m.LParam = new IntPtr(hashCode);
					WinSDK.PostMessage( m_msgWindow.Handle, ((int)message)+0x14 , m.WParam, m.LParam );

					return true;

				}
				// Second-stage ids, which are the first-stage ids plus 0x14, as posted above.
				case 0x6008+0x14:
				case 0x6009+0x14:
				case 0x600A+0x14:		
				case 0x600B+0x14:
				case 0x600C+0x14:
				{
					BspEventArgs parms = null;
					IntPtr param = m.LParam;
					// The key was created from an int, so it fits in Int32.
					int hashCode = param.ToInt32();
					lock( m_messageParameters.SyncRoot )
					{
						if (m_messageParameters.ContainsKey(hashCode))
						{
							int index = m_messageParameters.IndexOfKey( hashCode );
							if(index > -1)
							{
								parms = (BspEventArgs)m_messageParameters.GetByIndex( index );
								// Each entry is removed on first use, so each stored message is
								// broadcast at most once.
								m_messageParameters.RemoveAt( index );
							}
						}
					}
					// No entry is found if the list was cleared by Dispose after the post. The
					// message is still reported as handled.
					if ( parms != null )
						OnBroadcast( ref parms );
					return true;
				}
				default:
				{
					return false;
				}
			}
		}

		/// <summary>
		///		Creates a new BspLink object. <BR> This BspLink has to manage a new Subject.
		/// </summary>
		/// <returns>new BspLink object</returns>
		protected virtual BspLink CreateLink()
		{
			if ( m_singleLinkMode && m_links.Count > 0 )
				return null;
			BspLink link = new BspLink( this );
			m_links.Add( link );
			d += new BroadcastEventHandler( link.ChangeBroadcasted );
			return link; 
		}

		/// <summary>
		///		Creates a new BspLink object. <BR> This BspLink has to manage the new Subject
		///		passed as parameter.
		/// </summary>
		/// <param name="sub">Subject object to be used for linkage</param>
		/// <returns></returns>
		protected virtual BspLink CreateLink( Subject sub )
		{
			if ( m_singleLinkMode && m_links.Count > 0 )
				return null;
			BspLink link = new BspLink( this, sub);
			m_links.Add( link );
			d += new BroadcastEventHandler( link.ChangeBroadcasted );
			return link; 
		}

		/// <summary>
		///		Creates a new BspLink object. <BR> This BspLink has to manage the new Subject
		///		passed as parameter. The callback function is also passed to cat as handler.
		/// </summary>
		/// <param name="sub">Subject object to be used for linkage</param>
		/// <param name="fun">Callback function (handler)</param>
		/// <returns></returns>
		protected virtual BspLink CreateLink( Subject sub, BspLink.BspLinkHandler fun)
		{
			if ( m_singleLinkMode && m_links.Count > 0 )
				return null;
			BspLink link = new BspLink( this, sub, fun );
			m_links.Add( link );
			d += new BroadcastEventHandler( link.ChangeBroadcasted );
			return link; 
		}

		/// <summary>
		///		Operator, adding a link to a proxy object.
		/// </summary>
		/// <param name="proxy">reference to BspProxy</param>
		/// <param name="link">reference to BspLink</param>
		/// <returns>reference to BspProxy</returns>
		public static BspProxy operator +( BspProxy proxy, BspLink link )
		{
			proxy.ConnectLink( link );
			return proxy;
		}
		/// <summary>
		///		Operator, removing a link from the proxy object.
		/// </summary>
		/// <param name="proxy">reference to BspProxy</param>
		/// <param name="link">reference to BspLink</param>
		/// <returns>reference to BspProxy</returns>
		public static BspProxy operator -( BspProxy proxy, BspLink link )
		{
			if ( proxy.m_links.Contains(link) )
			{
				link.ClearMySubjectChanged();
				link.RemoveAllSubjects();
				link.MyProxy = null;
				proxy.m_links.Remove( link );
			}
			return proxy;
		}

		/// <summary>
		///		adds a link to proxy object. The method has the same functional as 
		///		the operator "+" for the proxy class
		/// </summary>
		/// <param name="link">BspLink object</param>
		public void AddLink( BspLink link )
		{
			ConnectLink( link );
		}

		/// <summary>
		///		removes a link from proxy object. The method has the same functional as 
		///		the operator "-" for the proxy class
		/// </summary>
		/// <param name="link">BspLink object</param>
		public void RemoveLink( BspLink link )
		{
			if ( m_links.Contains(link) )
			{
				link.ClearMySubjectChanged();
				link.RemoveAllSubjects();
				link.MyProxy = null;
				m_links.Remove( link );
			}
		}

		/// <summary>
		///		adds a link to proxy object. 
		/// </summary>
		/// <param name="link">BspLink object</param>
		internal void ConnectLink( BspLink link )
		{
			// A link that already belongs to a proxy is ignored, and so is any link beyond the
			// first in single link mode. Neither case is reported to the caller.
			if ( link.MyProxy != null )
				return;

			if ( m_singleLinkMode && m_links.Count > 0 )
				return;
			
			link.MyProxy = this;
			// Subjects are registered before the link is added to m_links. As a result,
			// SubjectRegistered(sub, link) sees only the other links, and BspConnect is called
			// only for subjects that no other link holds.
			foreach ( Subject item in link.Subjects )
			{
				RegisterSubject( item, link );
			}
			m_links.Add( link );
			d += new BroadcastEventHandler( link.ChangeBroadcasted );
		}

		/// <summary>
		///		checks, if the subject <P>sub</P> is registered with any link.
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <returns>True  if subject is in use, otherwise  false.</returns>
		internal bool SubjectRegistered( Subject sub )
		{
			bool retval = false;
			// Returns false when no link is attached.
			foreach ( BspLink item in m_links )
			{
				retval = item.SubjectRegistered( sub );
				if ( retval )
					break;
			}
			return retval;
		}

		/// <summary>
		///		checks, if subject <P>sub</P> is registered with any link other than
		///		<P>link</P>.
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <param name="link">BspLink object</param>
		/// <returns>True  if subject is in use by another link, otherwise  false.</returns>
		internal bool SubjectRegistered( Subject sub, BspLink link )
		{
			bool retval = false;
			foreach ( BspLink item in m_links )
			{
				if ( item == link )
					continue;
				retval = item.SubjectRegistered( sub );
				if ( retval )
					break;
			}
			return retval;
		}

		/// <summary>
		///		adds a subject to the links. The method will add the new subject <P>sub</P>
		///		to all links.
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <returns>true if ok, otherwise false</returns>
		internal bool AddSubject( Subject sub )
		{
			foreach ( BspLink item in m_links )
			{
				item.AddSubject( sub );
			}
			return true;
		}

		/// <summary>
		///		removes a subject from the links. The method will check
		///		every link and delete the subject.
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <returns>true if ok, otherwise false</returns>
		internal bool RemoveSubject( Subject sub )
		{
			foreach ( BspLink item in m_links )
			{
				item.RemoveSubject( sub );
			}
			return true;
		}

		/// <summary>
		///		Registering the subject to send messages.
		///		<para>The method registers the subject only if it is not
		///    registered with any link. Otherwise it recognizes that it 
		///    is in use.
		///		</para>     
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <param name="link">BspLink object</param>
		/// <returns>true if ok, otherwise false</returns>
		internal bool RegisterSubject( Subject sub, BspLink link )
		{
			// A CP variable subject without its own handle takes the proxy's handle. Registering
			// it throws if the proxy has no handle either.
			if ( sub.Type == (uint) Subjects.SELECT_CP_VAR_SUBJECT && sub.m_cpvar.hCp == IntPtr.Zero )
			{
				if ( HandleCp != IntPtr.Zero )
					sub.m_cpvar.hCp = HandleCp;
				else
					throw new BspServerException("BspServer: Subject is CP Var, but no CP Handle given!", (short)ErrorCode.BSPSERVER_NO_CPHANDLE );
			}
			// Connects only when no other link holds the subject, so each subject is connected
			// once no matter how many links share it.
			if ( !SubjectRegistered( sub, link ) )
			{
				BspInterop.BspConnect( m_msgWindow.Handle, sub );
			}
			return true;
		}
		
		/// <summary>
		///		Unregistering the subject.
		///		<para>The method unregisters the subject only if it is not
		///		registered with any other link. Otherwise it recognizes 
		///		that it is in use.
		///		</para>
		/// </summary>
		/// <param name="sub">Subject object</param>
		/// <param name="link">BspLink object</param>
		/// <returns>true if ok, otherwise false</returns>
		internal bool UnregisterSubject( Subject sub, BspLink link )
		{
			// Disconnects only when no other link still holds the subject. Unlike registration, a
			// missing CP handle does not throw here.
			if ( !SubjectRegistered( sub, link ) )
			{
				if ( sub.Type == (uint) Subjects.SELECT_CP_VAR_SUBJECT && sub.m_cpvar.hCp == IntPtr.Zero && HandleCp != IntPtr.Zero  )
					sub.m_cpvar.hCp = HandleCp;
				try
				{
					BspInterop.BspDisconnect( m_msgWindow.Handle, sub );
				}
				catch (BspServerException)
				{
					// Ignore connection issues - may happen due to racing conditions at shutdown.
				}
			}
			return true;
		}

		/// <summary>
		///		Method invokes a broadcast of the callbacks.
		/// </summary>
		/// <param name="e">BspEventArgs reference</param>
		protected void OnBroadcast( ref BspEventArgs e )
		{
			if ( d != null )
			{			
				try
				{
					foreach( Delegate elem in d.GetInvocationList() )
					{
						BroadcastEventHandler func = (BroadcastEventHandler)elem;
						// Handlers whose target implements ISynchronizeInvoke (for example a
						// Control) are run on that target's thread when required. Invoke blocks
						// until the handler finishes.
						System.ComponentModel.ISynchronizeInvoke tgt = func.Target as System.ComponentModel.ISynchronizeInvoke;
						// Each handler has its own try, so an exception in one link does not stop
						// delivery to the links after it.
						try
						{
							if ( tgt != null && tgt.InvokeRequired )
								tgt.Invoke( func, new object[]{this, e} );
							else
								func( this, e );
						}
						catch
						{}
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Clear broadcast
		/// </summary>
		public void ClearBroadcast()
		{
			if ( object.Equals( d, null ) ) 
				return;

			// Works on a snapshot of the invocation list because d changes on every removal. When
			// the loop finishes, d is null.
			Delegate[] list = d.GetInvocationList();
			foreach( Delegate del in list )
			{
				d -= (BroadcastEventHandler)del;
			}
		}

		/// <summary>
		///		IDisposable implementation that disposes all registered links and
		///		clears the broadcast handlers and pending message parameters.
		/// </summary>
		public void Dispose()
		{
			// Links are disposed before the handlers are cleared. Clearing the pending parameters
			// means second-stage messages that are still queued find no entry and are not
			// broadcast.
			foreach( BspLink lnk in m_links )
			{
				lnk.Dispose();
			}
			
			ClearBroadcast();

			m_links.Clear();

			m_messageParameters.Clear();
		}
	}

	#region BspServerException
	/// <summary>
	///		Exception class used to encapsulate the error codes delivered
	///		by CHEMSTATION. The external object should not be deal with this exception type
	/// </summary>
	[Serializable]
	public class BspServerException : System.ApplicationException
	{
		private ErrorCode m_internalErrorCode;

		/// <summary>
		///		constructor
		/// </summary>
		/// <param name="name">exception name</param>
		/// <param name="errorCode">error code</param>
		public BspServerException( string name, short errorCode ) : base( name )
		{
			m_internalErrorCode = (ErrorCode)errorCode;
		}


	}
	#endregion BspServerException
}
