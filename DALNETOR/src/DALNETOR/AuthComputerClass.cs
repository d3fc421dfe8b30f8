/*
 * Holds one computer's sign-in details as six strings: an identifier, a name, an IP, a saved-auth
 * value, a user name and a password. Each private field is read and written only through its
 * matching property with a 1 suffix, which adds no checks, so null or empty values pass through
 * unchanged.
 */
namespace DALNETOR
{
    public class AuthComputerClass
    {
         private string ID;

        public string ID1
        {
            get { return ID; }
            set { ID = value; }
        }
        private string ComputerName;

        public string ComputerName1
        {
            get { return ComputerName; }
            set { ComputerName = value; }
        }
        private string IP;

        public string IP1
        {
            get { return IP; }
            set { IP = value; }
        }
        private string AuthInfoSaved;

        public string AuthInfoSaved1
        {
            get { return AuthInfoSaved; }
            set { AuthInfoSaved = value; }
        }
        private string AuthUserName;

        public string AuthUserName1
        {
            get { return AuthUserName; }
            set { AuthUserName = value; }
        }
        /// <summary>
        /// The password is stored exactly as given; this class neither encodes nor checks it.
        /// </summary>
        private string AuthPassword;

        public string AuthPassword1
        {
            get { return AuthPassword; }
            set { AuthPassword = value; }
        }
    }
}
