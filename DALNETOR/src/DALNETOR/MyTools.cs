using System.Windows.Forms;
using System.Diagnostics;

namespace DALNETOR
{
    public class MyTools
    {
        /// <summary>
        /// Stop timer2
        /// </summary>
        public void StopTimer2()
        {
            if (Program.timer2.Enabled == true)
            {
                Program.timer2.Stop();
            }
        }

        /// <summary>
        /// Start timer2
        /// </summary>
        public void StartTimer2(int since)
        {
            // Interval is in milliseconds and is applied only when the timer is stopped, so a call
            // while it runs keeps the old interval. A value of 0 or less makes the setter throw.
            if (Program.timer2.Enabled == false)
            {
                Program.timer2.Interval = since;
                Program.timer2.Start();
            }
        }

        #region Debug helpers
        /// <summary>
        /// Current code line as text
        /// </summary>
        public string GetCurrentCodeContent()
        {
            StackTrace st = new StackTrace(true);
            // Frame 1 is the caller. Without PDB line data the line is 0, so GetFlag returns
            // false.
            return st.GetFrame(1).GetFileLineNumber().ToString();
        }

        /// <summary>
        /// Obtain flag bit 
        /// </summary>
        public bool GetFlag()
        {
            if (GetCurrentCodeContent() == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Get current code line number
        /// </summary>
        public int GetCurrentCodeLineNumber()
        {
            StackTrace st = new StackTrace(true);
            return st.GetFrame(1).GetFileLineNumber();
        }

        /// <summary>
        /// Get current code file name
        /// </summary>
        public string GetCurrentCodeFileName()
        {
            StackTrace st = new StackTrace(true);
            // Returns null when the caller's symbol file is not available.
            return st.GetFrame(1).GetFileName();
        }
        #endregion
    }
}
