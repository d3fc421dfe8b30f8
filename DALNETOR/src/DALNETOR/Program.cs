/*
 * Starts the application and holds process-wide state: the executable folder, the product settings
 * read from Config\Setting.ini when the class is first used, and a lock-guarded log file. Settings
 * and config values come through the Win32 private-profile functions, so a missing file or key
 * yields the given default rather than an error. Other classes call its static helpers to log,
 * print debug text and find the calling source line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DALNETOR
{
    static class Program
    {
        /// <summary>
        /// Always ends with a directory separator, so file names are appended directly.
        /// </summary>
        public static string m_DMexePath = System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Declared above registerInfo, since static initializers run in textual order.
        /// </summary>
        public static StringBuilder ProductID = new StringBuilder(100);
        public static StringBuilder ProductLanguage = new StringBuilder(100);
        public static StringBuilder ProductType = new StringBuilder(100);
        public static StringBuilder ProductVersion = new StringBuilder(100);
        public static StringBuilder ProductReg = new StringBuilder(100);
        /// <summary>
        /// Computed once, at the first use of Program; changing m_DMexePath afterwards does not
        /// re-read Setting.ini.
        /// </summary>
        public static registerInfo registerInfo = getRegisterInfo();

        public static Timer timer2 = new Timer();

        /// <summary>
        /// Serializes WriteLog, so lines from different threads are appended whole and no two
        /// writes open the log file at once.
        /// </summary>
        private static readonly object logLock = new object();

        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32.dll")]
        public static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", ExactSpelling = false, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint OutputDebugString(string debugMsg);

        /// <summary>
        /// Bound at its first call, so a missing reg\RegKern.dll throws DllNotFoundException only
        /// then, not at startup.
        /// </summary>
        [DllImport("reg\\RegKern.dll")]
        public static extern int QueryRegisterEx(out int counterNum, int regID, int regType, int regVersion);

        [STAThread]
        static void Main()
        {
            // Both must run before any window is created; SetCompatibleTextRenderingDefault throws
            // once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until LoadMain closes.
            Application.Run(new LoadMain());
        }

        /// <summary>
        /// Reads Config\Setting.ini beside the executable, as Wi.Program.getRegisterInfo reads
        /// Setting.ini.
        /// </summary>
        public static registerInfo getRegisterInfo()
        {
            registerInfo m_info = new registerInfo();
            string file = m_DMexePath + @"Config\Setting.ini";
            // Size 10 keeps at most 9 characters of each value; with no file or key the default is
            // stored, so ProductID becomes "0" and ProductVersion "9".
            GetPrivateProfileString("ProdType", "ProductID", "0", ProductID, 10, file);
            GetPrivateProfileString("ProdType", "ProductLanguage", "409", ProductLanguage, 10, file);
            GetPrivateProfileString("ProdType", "ProductType", "0", ProductType, 10, file);
            GetPrivateProfileString("ProdType", "ProductVersion", "9", ProductVersion, 10, file);
            GetPrivateProfileString("ProdType", "ProductReg", "0", ProductReg, 10, file);
            m_info.ProductID = ProductID.ToString();
            m_info.ProductLanguage = ProductLanguage.ToString();
            m_info.ProductType = ProductType.ToString();
            m_info.ProductVersion = ProductVersion.ToString();
            // The ProductReg value is stored as ProductGuid.
            m_info.ProductGuid = ProductReg.ToString();
            return m_info;
        }

        /// <summary>
        /// A value of Config\Config.ini, or def when the key is missing.
        /// </summary>
        public static string ReadConfigFile(string section, string key, string def)
        {
            StringBuilder value = new StringBuilder(1024);
            // Values longer than 1023 characters are cut, because one of the 1024 characters holds
            // the terminator.
            GetPrivateProfileString(section, key, def, value, 1024, m_DMexePath + @"Config\Config.ini");
            return value.ToString();
        }

        /// <summary>
        /// Appends a dated line with its level to DALNETOR.log beside the executable.
        /// </summary>
        public static void WriteLog(int level, string msg)
        {
            lock (logLock)
            {
                // A call WriteLog(2, "x") appends the timestamp, then " [2] x" and a newline.
                File.AppendAllText(m_DMexePath + "DALNETOR.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + msg + Environment.NewLine);
            }
        }

        public static void DebugMsg(string msg, string file, int line)
        {
            OutputDebugString("Robin-->" + msg + ", file=" + file + ", line=" + line);
        }

        /// <summary>
        /// The caller's source file, or null without symbols.
        /// </summary>
        public static string GetCurrentCodeFileName()
        {
            return new StackTrace(true).GetFrame(1).GetFileName();
        }

        public static int GetCurrentCodeLineNumber()
        {
            // Gives 0 when no symbols are present.
            return new StackTrace(true).GetFrame(1).GetFileLineNumber();
        }

        public static void FlushMemory()
        {
            GC.Collect();
            // Waiting lets pending finalizers finish, but objects they release are reclaimed only
            // by a later collection.
            GC.WaitForPendingFinalizers();
        }
    }
}
