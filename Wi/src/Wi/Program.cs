/*
 * Entry point that opens MessageUpgrade as the main window, plus static helpers that read settings
 * and localized strings from INI files in the program's base directory through the Win32
 * GetPrivateProfileString call. Static initialization reads Setting.ini once into registerInfo,
 * and the forms then use it for the language and product ID.
 */
using DALNETOR;
using DALNETOR.MessageForms;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Wi
{
    static class Program
    {
        
        [DllImport("sensapi.dll", EntryPoint = "IsNetworkAlive", CharSet = CharSet.None, ExactSpelling = false,
                    PreserveSig = true, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        private static extern bool IsNetworkAlive(out int conState);

        public static string m_DMexePath = System.AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// This single buffer is shared by every ReadINIResource call. Each call clears it and
        /// copies the result out with ToString before returning.
        /// </summary>
        public static StringBuilder m_profileInfo = new StringBuilder(2048 + 10);
        public static string m_iniFilePath = "";

        public static string m_ErrFile = "";

        public static StringBuilder ProductID = new StringBuilder(100);
        public static StringBuilder ProductLanguage = new StringBuilder(100);
        public static StringBuilder ProductType = new StringBuilder(100);
        public static StringBuilder ProductVersion = new StringBuilder(100);
        public static StringBuilder ProductReg = new StringBuilder(100);
        /// <summary>
        /// Static initializers run in textual order. This line must stay below m_DMexePath and the
        /// five StringBuilders that getRegisterInfo writes into, because above them those fields
        /// would still be null.
        /// </summary>
        public static registerInfo registerInfo = getRegisterInfo();

        public static string clickImagePath = "";

        [DllImport("reg\\RegKern.dll")]
        public static extern bool RegisterProductEx(int productID, int productType, int nVersion, string GUID, string userName, string companyName, string serialNumber, bool checkSN);

        [DllImport("reg\\RegKern.dll")]
        public static extern int QueryRegister(ref int leftDay);

        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32.dll", ExactSpelling = false, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint OutputDebugString(string debugMsg);


        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MessageUpgrade());
        }

        public static bool IsNetworkConnected()
        {
            int conState;
            // Only the boolean result is returned; the connection type written to conState is
            // discarded.
            return IsNetworkAlive(out conState);
        }

        public static string ReadINIResource(string section, string key, int tag, string def)
        {
            if (tag == 1)
            {
                // The section arrives as hexadecimal text and is used in decimal form, so "409"
                // becomes "1033". Text that is not valid hexadecimal makes Convert.ToInt32 throw.
                section = Convert.ToInt32(section, 16).ToString();
            }
            m_profileInfo.Remove(0, m_profileInfo.Length);

            GetPrivateProfileString(section, key, def, Program.m_profileInfo, 2048, Program.m_DMexePath + "reg\\VFsCheck.ini");

            // def is returned when the stored value is empty as well as when the key is missing.
            if (m_profileInfo.Length != 0)
                return m_profileInfo.ToString();
            
            return def;
        }

        public static void DebugMsg(string msg, string file, int line)
        {
            OutputDebugString("Robin-->" + msg + ", file=" + file + ", line=" + line);
        }
        public static registerInfo getRegisterInfo()
        {
            registerInfo m_info = new registerInfo();
            // A buffer size of 10 keeps at most nine characters of each value. Missing keys fall
            // back to the defaults given here, such as "409" for the language.
            GetPrivateProfileString("ProdType", "ProductID", "0", ProductID, 10, Program.m_DMexePath + "Setting.ini");
            GetPrivateProfileString("ProdType", "ProductLanguage", "409", ProductLanguage, 10,  Program.m_DMexePath + "Setting.ini");
            GetPrivateProfileString("ProdType", "ProductType", "0", ProductType, 10,  Program.m_DMexePath + "Setting.ini");
            GetPrivateProfileString("ProdType", "ProductVersion", "9", ProductVersion, 10,  Program.m_DMexePath + "Setting.ini");

            GetPrivateProfileString("ProdType", "ProductReg", "0", ProductReg, 10, Program.m_DMexePath + "Setting.ini");
            m_info.ProductID = ProductID.ToString();
            m_info.ProductLanguage = ProductLanguage.ToString();
            m_info.ProductType = ProductType.ToString();
            m_info.ProductVersion = ProductVersion.ToString();
            m_info.ProductGuid = ProductReg.ToString();

            return m_info;
        }
    }
}
