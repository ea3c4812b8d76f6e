// Stand-in for lcgsmSMS, the COM interop of a GSM-modem SMS component that needs its own licence.
// No licence is granted here: License refuses, and the unlicensed component sends nothing and
// reports that through ErrorNo / ErrorDescription.
namespace lcgsmSMS
{
    public interface GSMSMS
    {
        void License(string code, string owner, string company);
        string COMPort { set; }
        int CharEncoding { set; }
        void SendMessage(string text, string number, bool isPrivate, bool isFlash);
        int ErrorNo { get; }
        string ErrorDescription { get; }
        void CloseCOMPort();
    }

    public class GSMSMSClass : GSMSMS
    {
        const int NotLicensed = 1;

        public string COMPort { set { } }
        public int CharEncoding { set { } }
        public int ErrorNo { get; private set; }
        public string ErrorDescription { get; private set; }

        public void License(string code, string owner, string company) { Refuse(); }
        public void SendMessage(string text, string number, bool isPrivate, bool isFlash) { Refuse(); }
        public void CloseCOMPort() { }

        void Refuse()
        {
            ErrorNo = NotLicensed;
            ErrorDescription = "The SMS component is not licensed";
        }
    }
}
