// Stand-in for the interop interfaces of the disk-selector ActiveX control SelDisk, with the
// signatures that AxInterop.SelDiskLib calls.
namespace SelDiskLib
{
    public interface _DSelDisk
    {
        string DoRequest(int lCmd, string strInfo);
    }

    public interface _DSelDiskEvents
    {
        void NotifyEvent(int lCmd, string strInfo);
    }
}
