/*
 * Receives NotifyEvent calls through the _DEasyUIEvents interface, wraps the command code and
 * string into an event-argument object, and forwards it to the owning AxEasyUI control.
 */
namespace AxEasyUILib{

    #pragma warning disable 1591

    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface to COM, so callers reach this
    /// object only through _DEasyUIEvents.
    /// </summary>
    [
        System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)
    ]
    public class AxEasyUIEventMulticaster :
            EasyUILib._DEasyUIEvents {
        
        private AxEasyUI parent;
        
        public AxEasyUIEventMulticaster(AxEasyUI parent) {
            this.parent = parent;
        }
        
        public virtual void NotifyEvent(uint ulCmd, string strEvent) {
            AxEasyUILib._DEasyUIEvents_NotifyEventEvent e = new AxEasyUILib._DEasyUIEvents_NotifyEventEvent(ulCmd, strEvent);
            // The parent control is passed as the sender.
            this.parent.RaiseOnNotifyEvent(parent, e);
        }
    }
    #pragma warning restore 1591
}
