/*
 * Runs the start-up splash: on load it reads first-start flags from the config, picks a logo and
 * title by Program.registerInfo.ProductType, and then checks registration, sends command 62 to the
 * hidden ActiveX control, or calls SendCommand. Two timers then meet: timer2 drives the progress
 * bar and sets LoadFalgs to 6 once the bar passes 50, while timer1 waits for that and for LoadFalg
 * to be 1 or 5 before hiding the splash and showing Main. LoadFalg is written by ShowRegister,
 * SendCommand and the COM reply handler, which parses each reply's cmd and dwErr nodes.
 */
using DALNETOR.MessageForms;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

namespace DALNETOR
{
    public partial class LoadMain : Form
    {
        /// <summary>
        /// Only ever set to true, by FirstStartApplication; SendCommand reads it, so the config
        /// must be read before ShowTextBySys runs.
        /// </summary>
        public static bool firstStart = false;
        public static StackTrace sTrace = new StackTrace(new StackFrame(true));
        //External function
        public static AxEasyUILib.AxEasyUI efbComOcx;

        /// <summary>
        /// Splash countdown flag: 0 until timer2 sees the progress bar at 50 or more, then 6 from
        /// then on; timer1 opens Main only when it is 6.
        /// </summary>
        private int LoadFalgs = 0;
        /// <summary>
        /// LoadFalg holds the start-up stage. 1, and 5 from the cmd 62 reply, let timer1 open the
        /// main window; 3 and 4 are set by COM replies, and 0 by a failed reply.
        /// </summary>
        private int LoadFalg = 0;

        /// <summary>
        /// Registion result
        /// </summary>
        public static bool isRegist = true;

        /// <summary>
        /// Get project list result
        /// </summary>
        private static String getProjListResult;
        public static String GetProjListResult
        {
            get { return getProjListResult; }
            set { getProjListResult = value; }
        }

        /// <summary>
        /// Get disk number result
        /// </summary>
        private static String getDiskNumberResult;
        public static String GetDiskNumberResult
        {
            get { return getDiskNumberResult; }
            set { getDiskNumberResult = value; }
        }

        /// <summary>
        /// Get PE start method result
        /// </summary>
        private static String getPEStartTypeResult;
        public static String GetPEStartTypeResult
        {
            get { return getPEStartTypeResult; }
            set { getPEStartTypeResult = value; }
        }

        /// <summary>
        /// Get registration number result
        /// </summary>
        private static String getRegisterResult;
        public static String GetRegisterResult
        {
             get { return getRegisterResult; }
             set { getRegisterResult = value; }
        }

        public static Point mouseOffset;
        public static bool isMouseDown = false;        

        public static bool serverfirstStart = false;
        /// <summary>
        /// Filled by ShowRegister from Setting.ini; the reads pass sizes of 10, 10 and 50
        /// characters.
        /// </summary>
        public static System.Text.StringBuilder RegID = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder RegType = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder RegVer = new System.Text.StringBuilder(100);


        public LoadMain()
        {
            InitializeComponent();
        }

        private void LoadMain_Load(object sender, EventArgs e)
        {
            // FirstStartApplication must come first, because SendCommand, reached from
            // ShowTextBySys, decides by firstStart.
            FirstStartApplication();


            ShowTextBySys();

            // timer2 runs for every product type; with no Interval set it ticks at the Timer
            // default of 100 ms, so LoadFalgs reaches 6 after about five seconds.
            this.timer2.Start();
       }

        /// <summary>
        /// According to different type of software to show different form main
        /// </summary>
        private void ShowTextBySys()
        {
            try
            {
                // Publishes the hidden control statically before any command is sent, so other
                // code uses the same instance.
                LoadMain.efbComOcx = this.axEasyUI1;
                if (Program.registerInfo.ProductType == "2")
                {
                    // Type 2 does not start timer1 here; the cmd 62 reply in axEFBCOM1_EfbComEvent
                    // sets LoadFalg to 5 and starts it.
                    LoadMain.efbComOcx.DoDispatch(62, "<EFB><cmd>62</cmd></EFB>");
                    this.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\Image\\logo_PE.bmp");
                    this.Text = ReadXmlSource.ReadNodeString(4, "ABOUT_PRODUCT_NAME_PE");
                }
                else if (Program.registerInfo.ProductType == "0")
                {
                    // ShowRegister sets LoadFalg to 1; if it throws, for example on a non-numeric
                    // value in Setting.ini, timer1 is never started and the catch below runs.
                    ShowRegister();
                    this.timer1.Start();
                    this.Text = ReadXmlSource.ReadNodeString(4, "ABOUT_PRODUCT_NAME");
                    this.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\Image\\logo.bmp");
                }
                else
                {                    
                    // The title keeps its designer text here. SendCommand sets the stage on a
                    // first start.
                    SendCommand();
                    this.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\Image\\logo.bmp");
                    // Here Main opens only if LoadFalg is already 1, a first start that
                    // FirstStartApplication can flag only for type 1, or later becomes 5 from a
                    // cmd 62 reply.
                    this.timer1.Start();
                }
            }
            catch (Exception ex)
            {
                // Logs the failure, falls back to the generic logo and leaves the title as it was.
                // If this load also throws, the exception leaves the Load handler.
                Program.WriteLog(2, "Show start text failed with " + ex.Message
                    + " file " + Program.GetCurrentCodeFileName() + " line " + Program.GetCurrentCodeLineNumber());
                this.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\Image\\logo.bmp");
                
            }
        }

        /// <summary>
        /// Is the first time open
        /// </summary>
        private void FirstStartApplication()
        {
            // Only types 0 and 1 read the flags; for other types both stay false.
            if (Program.registerInfo.ProductType == "0" || Program.registerInfo.ProductType == "1")
            {
                //for  main process & task process 
                try
                {
                    // A missing key yields the default "true", so an absent entry counts as a
                    // first start.
                    if (Program.ReadConfigFile("Start", "FsMain_FirstStart", "true") == "true")
                    {
                        firstStart = true;
                    }
                    
                    //for  server process 
                    if (Program.ReadConfigFile("Start", "FsMain_ServerFirstStart", "true") == "true")
                    {
                        serverfirstStart = true;
                    }
                    
                }
                catch (Exception ex)
                {
                    Program.WriteLog(2, "Write config information failed:" + "failed with " + ex.Message
                        + " falied file " + Program.GetCurrentCodeFileName()+" failed line "+Program.GetCurrentCodeLineNumber());
                }
            }
        }

        /// <summary>
        /// Is registion
        /// </summary>
        private void ShowRegister()
        {
            //IF regid is not register
            Program.GetPrivateProfileString("REG", "regid", "9", RegID, 10, Program.m_DMexePath + @"Config\Setting.ini");
            Program.GetPrivateProfileString("REG", "regtype", "22", RegType, 10, Program.m_DMexePath + @"Config\Setting.ini");
            Program.GetPrivateProfileString("REG", "regversion", "2304", RegVer, 50, Program.m_DMexePath + @"Config\Setting.ini");

            int CounterNum = 0;

            // With the defaults the call gets 9, 22 and 2304. int.Parse throws on text that is not
            // a number, such as an empty value; ShowTextBySys catches it, and ProductGuid and
            // LoadFalg stay unchanged.
            int iRetCode = Program.QueryRegisterEx(out CounterNum, int.Parse(RegID.ToString()), int.Parse(RegType.ToString()), int.Parse(RegVer.ToString()));
            if (iRetCode == 1) 
            {
                Program.registerInfo.ProductGuid = "0";
            }
            else
            {
                Program.registerInfo.ProductGuid = "1";
            }
            // Set whatever the query returned, so timer1 can open Main for type 0 once the
            // countdown passes.
            LoadFalg = 1;
        }

        /// <summary>
        /// Send command 
        /// </summary>
        private void SendCommand()
        {
            // A repeat start changes nothing; a first start sets stage 1 so timer1 can open Main.
            if (!firstStart)
            {
                if (Program.registerInfo.ProductType == "0")
                {
                    return;
                }
            }
            else
            {
                LoadFalg = 1;
            }
        }
        
        /// <summary>
        /// Get project list
        /// </summary>
        private void GetProjectList(string strXml)
        {
            
        }

        private void GetDiskNumber_PE(string strXml)
        {
            
        }

        /// <summary>
        /// Get operate system start method 
        /// </summary>
        private void GetStartType_PE(string strXml)
        {
            
        }
        /// <summary>
        /// Last raw reply for cmd 5, 62 or 53; other replies leave it unchanged.
        /// </summary>
        private string returnXml = "";
        
        /// <summary>
        /// COM event,Dispose the work from COM
        /// </summary>
        private void axEFBCOM1_EfbComEvent(uint cmd, string szXML)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(szXML);
                XmlNode root = xmlDoc.DocumentElement;

                // Replies with cmd 69 or 9 are not logged. A reply with no cmd node makes
                // SelectSingleNode return null, and the resulting exception lands in the catch
                // below.
                if (root.SelectSingleNode("cmd").InnerText != "69" && root.SelectSingleNode("cmd").InnerText != "9")
                {
                    Program.DebugMsg("PrintXml" + szXML, "", 40);
                    Program.WriteLog(0, "axefbcom:To finish work,Receive xml:" + szXML);
                }

                if (root.SelectSingleNode("cmd").InnerText == "5")
                {
                    returnXml = szXML;

                    XmlDocument xmlDoc1 = new XmlDocument();
                    xmlDoc1.XmlResolver = null;
                    xmlDoc1.LoadXml(szXML);
                    XmlNode root1 = xmlDoc1.DocumentElement;
                    // dwErr "0" gives stage 3; any other value resets the stage to 0 and is
                    // logged. Neither stage lets timer1 open Main.
                    if (root1.SelectSingleNode("dwErr").InnerText == "0")
                    {
                        LoadFalg = 3;
                    }
                    else
                    {
                        LoadFalg = 0;
                        Program.WriteLog(2, "Get jobcount<cmd>5</cmd>error with: " + root1.SelectSingleNode("dwErr").InnerText
                            + " file " + Program.GetCurrentCodeFileName()+" line "+Program.GetCurrentCodeLineNumber()); 
                    }
                }
                else if (root.SelectSingleNode("cmd").InnerText == "62")
                {
                    returnXml = szXML;
                    // Stage 5 is set without checking dwErr, and timer1 starts here because the
                    // type 2 path in ShowTextBySys does not start it.
                    LoadFalg = 5;
                    this.timer1.Start();
                }
                else if (root.SelectSingleNode("cmd").InnerText == "53")
                {
                    returnXml = szXML;

                    XmlDocument xmlDoc1 = new XmlDocument();
                    xmlDoc1.XmlResolver = null;
                    xmlDoc1.LoadXml(szXML);
                    XmlNode root1 = xmlDoc1.DocumentElement;
                    // Same dwErr rule as cmd 5, but stage 4 on success and no log on failure.
                    if (root1.SelectSingleNode("dwErr").InnerText == "0")
                    {
                        LoadFalg = 4;
                    }
                    else
                    {
                        LoadFalg = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Also reached for malformed XML; the raw text is logged next so the reply can be
                // inspected.
                Program.WriteLog(3, "xml file without cmd node notice with: "+ex.Message+" file "+Program.GetCurrentCodeFileName()+" line "+Program.GetCurrentCodeLineNumber()); 
                Program.WriteLog(3, "Without cmd xml" + szXML);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
           
            // Both conditions must hold: the splash countdown has passed (LoadFalgs is 6) and the
            // start-up stage is 1 or 5. Stopping both timers first keeps a later tick from opening
            // a second Main.
            if (LoadFalgs == 6 && (LoadFalg == 1 || LoadFalg == 5))
            {
                this.timer1.Stop();
                this.timer2.Stop();
                this.Visible = false;

                Main main = new Main();
                main.Show();
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The bar counts up one per tick and wraps: at 100 it resets to 0 and the increment
            // below makes it 1. From 50 on, each tick sets LoadFalgs to 6, so the flag is raised
            // on the 51st tick and stays set after a wrap.
            if (this.progressBar1.Value >= 100)
            {
                this.progressBar1.Value = 0;
            }
            else if (this.progressBar1.Value >= 50)
            {
                LoadFalgs = 6;
            }
            this.progressBar1.Value += 1;
        }


    }
}
