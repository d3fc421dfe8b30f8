/*
 * Hosts a COM control through the Windows Forms AxHost base, identified by a fixed CLSID, and
 * forwards two methods and one event to .NET callers. AttachInterfaces caches the control's
 * interface in ocx. CreateSink then connects an event sink to the control's event interface, and
 * DetachSink disconnects it. DoRequest and DoDispatch pass their arguments straight to ocx, and
 * throw InvalidActiveXStateException while it is null. NotifyEvent subscribers are invoked through
 * RaiseOnNotifyEvent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AxEasyUILib
{
	/// <summary>
	/// This class wraps the OLE container for the ActiveX control and exposes it as a full-fledged .NET component.
	/// </summary>
	[DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{1ee553af-ed81-44b5-ada0-c6213ecb1e16}")]
	[DefaultEvent("NotifyEvent")]
	public class AxEasyUI : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds, and both forwarding methods check it before
		/// calling.
		/// </summary>
		private EasyUILib._DEasyUI ocx = null;

		private AxEasyUIEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Kept so DetachSink can disconnect the same connection that CreateSink opened.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		public AxEasyUI() : base("1ee553af-ed81-44b5-ada0-c6213ecb1e16")
		{
		}

		#region RaiseEvent

		private _DEasyUIEvents_NotifyEventEventHandler notifyEventHandler = null;
		public event _DEasyUIEvents_NotifyEventEventHandler NotifyEvent
		{
			// Synchronized locks on the instance, so concurrent add and remove calls do not lose
			// handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				notifyEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				notifyEventHandler -= value;
			}
		}

		#endregion

		#region RaiseMethod

		public virtual string DoRequest(System.UInt32 ulCmd,string strCmd)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DoRequest", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.DoRequest(ulCmd,strCmd);
		}

		public virtual System.UInt32 DoDispatch(System.UInt32 ulCmd,string strCmd)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DoDispatch", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.DoDispatch(ulCmd,strCmd);
		}


		#endregion 

		#region Attach/Detach/Init

		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxEasyUIEventMulticaster(this);
				// Reads ocx, so it depends on AttachInterfaces having run first. If either line
				// throws, the exception is swallowed and no events are delivered.
				cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(EasyUILib._DEasyUIEvents));
			}
			catch(Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try 
			{
				cookie.Disconnect();
			}
			catch(Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// A failed cast is swallowed and leaves ocx null, so later method calls throw
				// InvalidActiveXStateException.
				this.ocx = (EasyUILib._DEasyUI)GetOcx();
			}
			catch(Exception)
			{
			}
		}

		#endregion
	

		#region RaiseOnEvent

		internal void RaiseOnNotifyEvent(object sender, _DEasyUIEvents_NotifyEventEvent e)
		{
			// With no subscribers the notification is dropped without error.
			if (notifyEventHandler != null)
				notifyEventHandler(sender,e);
		}

		#endregion
	}

	#region Delegates

	public delegate void _DEasyUIEvents_NotifyEventEventHandler(object sender, _DEasyUIEvents_NotifyEventEvent e);

	#endregion

	#region EventArgs class

	public class _DEasyUIEvents_NotifyEventEvent
	{

		public System.UInt32 ulCmd;
		public string strEvent;

		public _DEasyUIEvents_NotifyEventEvent(System.UInt32 ulCmd,string strEvent)
		{
			this.ulCmd = ulCmd;
			this.strEvent = strEvent;

		}
	}
	#endregion
}
