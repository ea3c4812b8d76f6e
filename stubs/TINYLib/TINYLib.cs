// Stand-in for TINYLib, the COM interop of the "Tiny" hardware licence lock (dongle). No lock is
// attached here and none is made up: every query ends with error 2, "lock not found".
namespace TINYLib
{
    public interface Tiny
    {
        bool Initialize { set; }
        string UserPassWord { set; }
        bool ShowTinyInfo { set; }
        int TinyErrCode { get; }
    }

    public class TinyClass : Tiny
    {
        const int LockNotFound = 2;

        public bool Initialize { set { } }
        public string UserPassWord { set { } }
        public bool ShowTinyInfo { set { } }
        public int TinyErrCode { get { return LockNotFound; } }
    }
}
