/*
 * Forwards each NotifyEvent call received through _DSelDiskEvents to the owning AxSelDisk, packing
 * the command number and text into an event object.
 */
#pragma warning disable 1591

namespace AxSelDiskLib {
    
    
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSelDiskEventMulticaster : SelDiskLib._DSelDiskEvents {AxSelDisk parent;
        public AxSelDiskEventMulticaster(AxSelDisk parent) {this.parent = parent;}

        /// <summary>
        /// The parent is passed as sender, so handlers see the control rather than this forwarder.
        /// </summary>
        public virtual void NotifyEvent(int lCmd, string strInfo) {_DSelDiskEvents_NotifyEventEvent e = new _DSelDiskEvents_NotifyEventEvent(lCmd, strInfo);parent.RaiseOnNotifyEvent(parent, e);}
    }
}
#pragma warning restore 1591
