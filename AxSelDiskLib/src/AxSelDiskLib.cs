/*
 * Hosts a COM ActiveX control in Windows Forms through AxHost, exposing its DoRequest method and
 * its NotifyEvent event. AxHost calls AttachInterfaces to obtain the control's interface, then
 * CreateSink to connect a multicaster to the control's event connection point, and DetachSink to
 * disconnect it. RaiseOnNotifyEvent is internal so that the sink can hand events to the subscribed
 * .NET handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace AxSelDiskLib
{
    [DefaultEvent("NotifyEvent"), DesignTimeVisible(true), AxHost.Clsid("{b08e57d9-a56c-40ff-931f-a8e05dc2bc06}")]
    public class AxSelDisk : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, because a failed cast is swallowed there;
        /// DoRequest relies on this null to detect an unusable control.
        /// </summary>
        private SelDiskLib._DSelDisk ocx;
        private AxSelDiskEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        private _DSelDiskEvents_NotifyEventEventHandler notifyEventHandler;
        public AxSelDisk() 
            : base("b08e57d9-a56c-40ff-931f-a8e05dc2bc06")
        {
        }

        public event _DSelDiskEvents_NotifyEventEventHandler NotifyEvent
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.notifyEventHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.notifyEventHandler -= value;
            }
        }

        public virtual string DoRequest(int lCmd, string strInfo)
        {
            // Calls made before the control is attached, or after attaching failed, throw instead
            // of hitting a null reference.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DoRequest", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DoRequest(lCmd, strInfo);
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxSelDiskEventMulticaster(this);
                // Any failure here is swallowed, leaving the cookie null, and NotifyEvent then
                // never fires.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SelDiskLib._DSelDiskEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, the cookie is null; the resulting exception is caught
                // here.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (SelDiskLib._DSelDisk)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnNotifyEvent(object sender, _DSelDiskEvents_NotifyEventEvent e)
        {
            // With no subscribers the event is simply dropped.
            if (this.notifyEventHandler != null)
            {
                this.notifyEventHandler(sender, e);
            }
        }
    }

    public delegate void _DSelDiskEvents_NotifyEventEventHandler(object sender, _DSelDiskEvents_NotifyEventEvent e);

    /// <summary>
    /// Carries the event's command number and text as public fields.
    /// </summary>
    public class _DSelDiskEvents_NotifyEventEvent
    {
        
        public int lCmd;
        
        public string strInfo;
        
        public _DSelDiskEvents_NotifyEventEvent(int lCmd, string strInfo)
        {
            this.lCmd = lCmd;
            this.strInfo = strInfo;
        }
    }
}
