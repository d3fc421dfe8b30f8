// Stand-in for the interop interfaces of the clone-engine ActiveX control EasyUI, with the
// signatures that AxInterop.EasyUILib calls.
namespace EasyUILib
{
    public interface _DEasyUI
    {
        string DoRequest(uint ulCmd, string strCmd);
        uint DoDispatch(uint ulCmd, string strCmd);
    }

    public interface _DEasyUIEvents
    {
        void NotifyEvent(uint ulCmd, string strEvent);
    }
}
