/*
 * Starts a disk clone or a virtual-disk conversion through the engine control and shows its
 * progress on one page. On load it reads four Config.ini flags and the registration state and sets
 * the captions. It then sends one start request, and only if the reply's err is 0 does it
 * subscribe to engine notifications and start the 800 ms poll timer. Each tick sends one progress
 * query, and the notify handler passes replies to the UI thread for display, error handling or
 * dialogs that answer the engine with command 1001. Completion, Finish and errors unsubscribe,
 * give the menu back and start the 2 s timer that opens the quick start page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace DALNETOR {
    // 因爲是 AxEasyUILib 的事件處理存在 response another event is processing so quit的狀態.所以使用委嘆.
    // ShowError 時遇到同樣的問題,另外發起訊息處理.
    public class CloneProgressControl : UserControl {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_main;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Label lbl_Restore_Context;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Por;
        private System.Windows.Forms.ProgressBar progressBar1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Label lbl_Time;
        private System.Windows.Forms.Button btn_Finish;
        private System.Windows.Forms.LinkLabel Main_Click_Here;
        public SplitContainer panlControl;
        /// <summary>
        /// Tick count taken when the start request succeeds; ShowProgress subtracts it from the
        /// current ticks to get the elapsed time.
        /// </summary>
        private long beginTime;
        /// <summary>
        /// Stays 0 until the first progress report of at least 1 enables Cancel or until Cancel is
        /// clicked; once it is 1, ShowProgress no longer changes the button's enabled state.
        /// </summary>
        public int cancelHandled;
        private Navigation nav;
        /// <summary>
        /// Set to 1 when the registration GUID is "0", else 0, and sent as the addAdv element of
        /// both clone requests.
        /// </summary>
        public int addAdv;
        /// <summary>
        /// Starts at 1, so the first tick after a successful start queries at once.
        /// </summary>
        public int canQueryProgress = 1; //控制要不要即時更新進度狀態
        /// <summary>
        /// Describes the job. A null VmType means a physical clone and any other value a
        /// conversion, and UiFalg, Dstname and VmPath then pick the request. The parameterless
        /// constructor keeps this empty instance.
        /// </summary>
        private diskDetailResize diskDetail = new diskDetailResize();

        /// <summary>
        /// Removes the notify handler on disposal, in addition to the finishing paths. This runs
        /// whenever disposing is true, because InitializeComponent creates components in both
        /// constructors.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
                LoadMain.efbComOcx.NotifyEvent -= efbComOcx_NotifyEvent;
                Program.FlushMemory();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel and Finish share one position and only one is visible at a time. Cancel starts
        /// disabled, the failed-file list and its count label start hidden, timer1 ticks every 800
        /// ms and timer2 every 2 s.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneProgressControl));
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_main = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lbl_Restore_Context = new System.Windows.Forms.Label();
            this.lbl_Time = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Por = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.btn_Finish = new System.Windows.Forms.Button();
            this.Main_Click_Here = new System.Windows.Forms.LinkLabel();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label5.BackColor = System.Drawing.Color.FromArgb(49, 101, 182);
            this.label5.Location = new System.Drawing.Point(9, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(686, 1);
            this.label5.TabIndex = 2;
            // 
            // lbl_main
            // 
            this.lbl_main.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.lbl_main.ForeColor = System.Drawing.Color.FromArgb(49, 101, 182);
            this.lbl_main.Location = new System.Drawing.Point(7, 3);
            this.lbl_main.Name = "lbl_main";
            this.lbl_main.Size = new System.Drawing.Size(684, 24);
            this.lbl_main.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "磁盘",
            "卷",
            "文件"});
            this.comboBox1.Location = new System.Drawing.Point(75, 2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(196, 20);
            this.comboBox1.TabIndex = 65;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_cancel.AutoEllipsis = true;
            this.btn_cancel.BackColor = System.Drawing.Color.White;
            this.btn_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_cancel.BackgroundImage")));
            this.btn_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cancel.Enabled = false;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(613, 555);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 0;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_cancel.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // lbl_Restore_Context
            // 
            this.lbl_Restore_Context.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Restore_Context.Location = new System.Drawing.Point(10, 38);
            this.lbl_Restore_Context.Name = "lbl_Restore_Context";
            this.lbl_Restore_Context.Size = new System.Drawing.Size(684, 30);
            this.lbl_Restore_Context.TabIndex = 3;
            this.lbl_Restore_Context.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_Time
            // 
            this.lbl_Time.AutoSize = true;
            this.lbl_Time.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Time.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Time.Location = new System.Drawing.Point(9, 76);
            this.lbl_Time.Name = "lbl_Time";
            this.lbl_Time.Size = new System.Drawing.Size(0, 15);
            this.lbl_Time.TabIndex = 3;
            this.lbl_Time.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(648, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "0%";
            // 
            // lbl_Por
            // 
            this.lbl_Por.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Por.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Por.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Por.Location = new System.Drawing.Point(6, 8);
            this.lbl_Por.Name = "lbl_Por";
            this.lbl_Por.Size = new System.Drawing.Size(669, 35);
            this.lbl_Por.TabIndex = 0;
            this.lbl_Por.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar1.Location = new System.Drawing.Point(6, 47);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(630, 22);
            this.progressBar1.TabIndex = 1;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(6, 120);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(666, 184);
            this.listBox1.TabIndex = 5;
            this.listBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.Location = new System.Drawing.Point(6, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 15);
            this.label2.TabIndex = 4;
            this.label2.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lbl_Time);
            this.groupPanel1.Controls.Add(this.listBox1);
            this.groupPanel1.Controls.Add(this.label1);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.lbl_Por);
            this.groupPanel1.Controls.Add(this.progressBar1);
            this.groupPanel1.Location = new System.Drawing.Point(10, 71);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(684, 324);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.White;
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.AliceBlue;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.Black;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 4;
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // btn_Finish
            // 
            this.btn_Finish.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Finish.AutoEllipsis = true;
            this.btn_Finish.BackColor = System.Drawing.Color.White;
            this.btn_Finish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Finish.BackgroundImage")));
            this.btn_Finish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Finish.FlatAppearance.BorderSize = 0;
            this.btn_Finish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Finish.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_Finish.ForeColor = System.Drawing.Color.White;
            this.btn_Finish.Location = new System.Drawing.Point(613, 555);
            this.btn_Finish.Name = "btn_Finish";
            this.btn_Finish.Size = new System.Drawing.Size(75, 24);
            this.btn_Finish.TabIndex = 5;
            this.btn_Finish.UseVisualStyleBackColor = true;
            this.btn_Finish.Visible = false;
            this.btn_Finish.Click += new System.EventHandler(this.btn_Finish_Click);
            // 
            // Main_Click_Here
            // 
            this.Main_Click_Here.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Main_Click_Here.Font = new System.Drawing.Font("Arial", 9F);
            this.Main_Click_Here.Location = new System.Drawing.Point(13, 396);
            this.Main_Click_Here.Name = "Main_Click_Here";
            this.Main_Click_Here.Size = new System.Drawing.Size(672, 47);
            this.Main_Click_Here.TabIndex = 6;
            this.Main_Click_Here.TabStop = true;
            this.Main_Click_Here.Text = resources.GetString("Main_Click_Here.Text");
            this.Main_Click_Here.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Main_Click_Here_LinkClicked);
            // 
            // CloneProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Main_Click_Here);
            this.Controls.Add(this.btn_Finish);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.lbl_Restore_Context);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_main);
            this.Name = "CloneProgressControl";
            this.Size = new System.Drawing.Size(704, 603);
            this.Load += new System.EventHandler(this.CloneProgressControl_Load);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region 实例

        public CloneProgressControl() {
            InitializeComponent();
        }
        /// <summary>
        /// The container's parent must hold panel2 with menuStrip1, because Load disables that menu
        /// and later paths re-enable it by those names.
        /// </summary>
        public CloneProgressControl(SplitContainer panl, diskDetailResize diskDetail) {
            InitializeComponent();
            this.panlControl = panl;
            this.diskDetail = diskDetail;
        }
        #endregion
        #region public 静态变量
        /// <summary>
        /// Buffers for the four Config.ini flags. They are static, so every instance shares them
        /// and each Load overwrites them.
        /// </summary>
        public static StringBuilder ApplicationState = new StringBuilder(100);
        public static StringBuilder ApplicationState2 = new StringBuilder(100);
        public static StringBuilder ApplicationState3 = new StringBuilder(100);
        public static StringBuilder ApplicationState4 = new StringBuilder(100);
        /// <summary>
        /// Animated suffix for the time-left text, cycling through one to seven dots.
        /// </summary>
        private string waitDots = ".";
        #endregion
        /// <summary>
        /// 在视图中的Load事件
        /// </summary>
        private void CloneProgressControl_Load(object sender, EventArgs e) {
            // Load_Control_Source must run first, because CloneDrive reads the ini flags and addAdv
            // that it fills in.
            Load_Control_Source();
            CloneDrive();
        }
        //UI源 读取XML源控件显示
        private void Load_Control_Source() {
            //操作UI控制权
            this.panlControl.Parent.Controls["panel2"].Controls["menuStrip1"].Enabled = false;
            //获取搁置源
            Program.GetPrivateProfileString("Setting", "CHK_SETTING1", "0", ApplicationState,
                10, Program.m_DMexePath + @"Config\Config.ini");//clone/update离线
            // As with the call above, size 10 limits the value to nine characters plus the
            // terminator, and a missing key yields the default "0".
            Program.GetPrivateProfileString("Setting", "CHK_SETTING2", "0", ApplicationState2,
                10, Program.m_DMexePath + @"Config\Config.ini");//save in VMDK file
            Program.GetPrivateProfileString("Setting", "CHK_SETTING3", "0", ApplicationState3,
                10, Program.m_DMexePath + @"Config\Config.ini");//Autoboot VMWARE
            Program.GetPrivateProfileString("Setting", "CHK_SETTING4", "0", ApplicationState4,
                10, Program.m_DMexePath + @"Config\Config.ini");//Excluate hidden Partition
            //无注册广告
            if (Program.registerInfo.ProductGuid == "0") {
                this.addAdv = 1;
            }
            else {
                this.addAdv = 0;
            }
            // A null VmType selects the clone title and the purchase link; any other value hides
            // the link and picks one of the conversion titles.
            if (this.diskDetail.VmType == null) {
                this.lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
                this.Main_Click_Here.Text = ReadXmlSource.ReadNodeString(1, "Main_Click_Here");
                try {
                    // The link runs from the last occurrence of the link text to the last
                    // occurrence of the number text, plus 8 characters. For example, first 20 and
                    // end 45 give LinkArea(20, 33). If setting it throws, the catch keeps the
                    // previous link area.
                    int first = this.Main_Click_Here.Text.LastIndexOf(ReadXmlSource.ReadNodeString(1, "Link_Click_Here"));
                    int end = this.Main_Click_Here.Text.LastIndexOf(ReadXmlSource.ReadNodeString(1, "Link_Click_Here_Num"));
                    int lengNum = end - first;
                    this.Main_Click_Here.LinkArea = new LinkArea(first, lengNum + 8);
                }
                catch (Exception) {

                }

            }
            else {
                this.Main_Click_Here.Visible = false;
                // These two conditions match the type 4 and type 3 requests in CloneDrive; the
                // remaining case is the plain conversion.
                if (this.diskDetail.Dstname == "" || this.diskDetail.VmPath != null) {
                    this.lbl_main.Text = ReadXmlSource.ReadNodeString(1, "CloneConvert_Title");
                }
                else {
                    this.lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Convert_Title");
                }
            }
            this.btn_cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
            // Placeholder until a progress report replaces it with the name of the file being
            // processed.
            this.lbl_Por.Text = ReadXmlSource.ReadNodeString(2, "LessThanOneMinute");
        }
        /// <summary>
        /// 克隆磁盘
        /// </summary>
        private void CloneDrive() {
            // Exactly one start request is sent, and the branches below choose its command and
            // body.
            string resultXml = "";
            if (this.diskDetail.VmType == null) {
                // 克隆类型  物理驱动器
                if (this.diskDetail.UiFalg == null) {
                    // Physical clone with command 1 and an empty resize. exctemp and quick take
                    // only the first character of their flags, while save takes the whole
                    // CHK_SETTING2 text.
                    resultXml = LoadMain.efbComOcx.DoRequest(1, "<xml><type>" + this.diskDetail.Type + "</type><src>" + this.diskDetail.Srcdisk + "</src><dst>" + this.diskDetail.Dstdisk + "</dst><resize></resize><exctemp>" + ApplicationState4[0] + "</exctemp><quick>" + ApplicationState[0] + "</quick><save>" + ApplicationState2 + "</save><addAdv>" + addAdv + "</addAdv></xml>");
                }
                else {
                    // Same request when UiFalg is set, except that resize is 2.
                    resultXml = LoadMain.efbComOcx.DoRequest(1, "<xml><type>" + this.diskDetail.Type + "</type><src>" + this.diskDetail.Srcdisk + "</src><dst>" + this.diskDetail.Dstdisk + "</dst><resize>2</resize><exctemp>" + ApplicationState4[0] + "</exctemp><quick>" + ApplicationState[0] + "</quick><save>" + ApplicationState2 + "</save><addAdv>" + addAdv + "</addAdv></xml>");
                }
            }
            else {
                if (this.diskDetail.Dstname == "") {
                    // An empty Dstname sends command 1 with type 4, puts Srcdisk into dst and
                    // leaves src empty.
                    resultXml = LoadMain.efbComOcx.DoRequest(1, "<xml><type>4</type><src></src><dst>" + this.diskDetail.Srcdisk + "</dst><resize></resize><exctemp>" + ApplicationState4[0] + "</exctemp><quick>" + ApplicationState[0] + "</quick><save>" + ApplicationState2 + "</save><addAdv>" + addAdv + "</addAdv></xml>");
                }
                else if (this.diskDetail.VmPath != null) {
                    // A set VmPath sends command 7 with type 3, the escaped path as dst and empty
                    // credentials.
                    resultXml = LoadMain.efbComOcx.DoRequest(7, "<xml><type>3</type><src></src><dst>" + System.Security.SecurityElement.Escape(this.diskDetail.VmPath) + "</dst><vmType>" + diskDetail.VmType + "</vmType><user></user><pwd></pwd></xml>");
                }
                else {
                    // Otherwise command 7 carries the job type, the source disk and the escaped
                    // destination name.
                    resultXml = LoadMain.efbComOcx.DoRequest(7, "<xml><type>" + diskDetail.Type + "</type><src>" + this.diskDetail.Srcdisk + "</src><dst>" + System.Security.SecurityElement.Escape(this.diskDetail.Dstname) + "</dst><vmType>" + diskDetail.VmType + "</vmType><user></user><pwd></pwd></xml>");
                }
            }
            // Stays false while the job runs. ShowError, the Finish button, the 100% branch and
            // timer2_Tick set it back to true.
            Main.runAppliction = false;
            XmlDocument xml = new XmlDocument();
            // The reply must be well-formed XML whose root has an err child; otherwise LoadXml or
            // the next line throws.
            xml.LoadXml(resultXml);
            XmlNode root = xml.DocumentElement;
            // A nonzero err is shown only when ErrorInfoRes maps it to text. That path then works
            // like ShowError, and timer2 later restores the menu and leaves the page.
            if (root.SelectSingleNode("err").InnerText != "0") {
                string ErrorrInfo = ErrorInfoRes.ErrorrInfoCode(resultXml);
                if (ErrorrInfo != "") {
                    MessageBox.Show(ErrorrInfo, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LoadMain.efbComOcx.NotifyEvent -= efbComOcx_NotifyEvent;
                    this.panlControl.Panel1.Enabled = false;
                    this.timer2.Start();
                }
            }
            else {
                //开始读取当前时间 记录从开始到现在的时间
                beginTime = DateTime.Now.Ticks;
                // Notifications are taken only after a successful start. Every finishing path and
                // Dispose remove the subscription again.
                LoadMain.efbComOcx.NotifyEvent += efbComOcx_NotifyEvent;
                this.timer1.Start();
            }
        }
        /// <summary>
        /// 查询自己的线程，添加到窗体控件中
        /// </summary>
        private void efbComOcx_NotifyEvent(object sender, AxEasyUILib._DEasyUIEvents_NotifyEventEvent e) {
            // The engine may raise this off the UI thread, so all UI work goes through Invoke,
            // which blocks this callback until the UI thread has finished.
            try {
                // Every event is logged before any check, including empty ones.
                Program.DebugMsg(e.strEvent, "", 0);
                if (e.strEvent != "") {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(e.strEvent);
                    XmlNode root = xml.DocumentElement;
                    // 自己的CMD 2 报告克隆进度状态
                    if (e.ulCmd == 2) {
                        // For command 2, reports without err are dropped. A nonzero err with
                        // mapped text goes to ShowError, and err 0 goes to ShowProgress.
                        XmlNode errn = root.SelectSingleNode("err");
                        if (errn != null) {
                            if (root.SelectSingleNode("err").InnerText != "0") {
                                string ErrorrInfo = ErrorInfoRes.ErrorrInfoCode(e.strEvent);
                                if (ErrorrInfo != "") {
                                    if (this.InvokeRequired) {
                                        // 顯示Error Message
                                        RequestUi Delegatemain = new RequestUi(ShowError);
                                        this.Invoke(Delegatemain, new string[] { ErrorrInfo });
                                    }
                                    else {
                                        ShowError(ErrorrInfo);
                                    }
                                }
                            }
                            else if (this.InvokeRequired) {
                                ShowProgressCallback dele = new ShowProgressCallback(ShowProgress);
                                this.Invoke(dele, new string[] { e.strEvent });
                            }
                            else {
                                ShowProgress(e.strEvent);
                            }
                        }
                    }
                    // 1000 == 回復訊息事件啟動自己的視窗物件
                    else if (e.ulCmd == 1000) {
                        // Command 1000 asks the page a question. getMessageEv shows the dialog and
                        // sends the answer before Invoke returns.
                        if (this.InvokeRequired) {
                            getMessageType delegateEv = new getMessageType(getMessageEv);
                            this.Invoke(delegateEv, new string[] { e.strEvent });
                        }
                        else {
                            getMessageEv(e.strEvent);
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Parse and UI exceptions, including ones Invoke passes back from the UI thread,
                // are logged at level 2 and not rethrown.
                Program.WriteLog(2, this.Name + "-> efbcomocx progress:" + ex.Message + ex.Source + ex.StackTrace);
            }
        }

		
        /// <summary>
        /// 接收UI訊息事件
        /// </summary>
        ///<param name="stringXML">string</param>
        private void getMessageEv(string stringXML) {
            // Dispatches on the root's type child. Types 3, 5, 6 and 7 reply with command 1001,
            // where ret 0 and 1 follow the dialog's result; type 1 and unlisted types send
            // nothing.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(stringXML);

            XmlNode root = xml.DocumentElement;
            if (root.SelectSingleNode("type").InnerText == "1") {

            }
            else if (root.SelectSingleNode("type").InnerText == "2") {
                // Type 2 names a file that failed. Each report adds one line, and the count is
                // redrawn from the list size; for example, three reports show "3 " plus the
                // message.
                this.listBox1.Visible = true;
                this.listBox1.Items.Add(root.SelectSingleNode("file").InnerText);
                this.label2.Visible = true;
                this.label2.Text = listBox1.Items.Count + " " + ReadXmlSource.ReadNodeString(2, "BackupFileError");
            }
            else if (root.SelectSingleNode("type").InnerText == "3") {
                //提示邮件和机器附ip射
                ArrayList msgArgs = new ArrayList();
                msgArgs.Add(ReadXmlSource.ReadNodeString(1, "Clone_Message_Note2"));//Your Email and IP
                DALNETOR.MessageForms.MessageSendEmail ts = new DALNETOR.MessageForms.MessageSendEmail(msgArgs);
                DialogResult res = ts.ShowDialog();
                // Only a Yes answer sends ret 0; any other result, including closing the dialog,
                // sends ret 1.
                if (res == DialogResult.Yes) {
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>0</ret></xml>");
                }
                else {
                    //阻m用
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>1</ret></xml>");
                }
            }
            else if (root.SelectSingleNode("type").InnerText == "5") {
                ArrayList msgArgs = new ArrayList();
                MessageForms.GPTMessageLink gp = new DALNETOR.MessageForms.GPTMessageLink(msgArgs);
                gp.ShowDialog();
                // The list starts empty, so the dialog must add at least one entry. "0" maps to
                // ret 0 and any other value to ret 1.
                if (msgArgs[0].ToString() == "0") {
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>0</ret></xml>");
                }
                else {
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>1</ret></xml>");
                }
            }
            else if (root.SelectSingleNode("type").InnerText == "6") {
                ArrayList msgArgs = new ArrayList();
                // Index 0 passes the destination name in; on OK, the user name and password are
                // read back from indexes 1 and 2.
                msgArgs.Add(this.diskDetail.Dstname);
                MessageForms.CheckPassWord check = new DALNETOR.MessageForms.CheckPassWord(msgArgs);
                DialogResult res = check.ShowDialog();
                check.Dispose();
                if (res == DialogResult.OK) {
                    // The user name and password are escaped as XML text in the reply.
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>0</ret><user>" + System.Security.SecurityElement.Escape(msgArgs[1].ToString()) + "</user><pwd>" + System.Security.SecurityElement.Escape(msgArgs[2].ToString()) + "</pwd></xml>");
                }
                else {
                    // Any result other than OK sends ret 1 with empty credentials.
                    LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>1</ret><user></user><pwd></pwd></xml>");
                }
            }
            else if (root.SelectSingleNode("type").InnerText == "7") {
                ArrayList msgArgs = new ArrayList();
                MessageForms.RdoTreeMessageLink gp = new DALNETOR.MessageForms.RdoTreeMessageLink(msgArgs);
                gp.ShowDialog();
                // The first entry the dialog adds goes back as ret as it is.
                LoadMain.efbComOcx.DoRequest(1001, "<xml><ret>" + msgArgs[0].ToString() + "</ret></xml>");
            }
        }
        #region EasyUILib.dll 进度委托处理事件 through threads
        private delegate void ShowProgressCallback(string strXml);
        private delegate void RequestUi(string s_Msg);
        // This event handler is used to show the error massage.
        private void ShowError(string s_Msg) {
            // After the message box, this unsubscribes, disables the left panel, restores the menu
            // and starts timer2. canQueryProgress stays 0, so timer1 sends no more queries.
            Main.runAppliction = true;
            MessageBox.Show(s_Msg, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            LoadMain.efbComOcx.NotifyEvent -= efbComOcx_NotifyEvent;
            this.panlControl.Panel1.Enabled = false;
            this.panlControl.Parent.Controls["panel2"].Controls["menuStrip1"].Enabled = true;
            this.timer2.Start();
        }
        private delegate void getMessageType(string s_Msg);
        // This event handler is used to close the efbComOcx_NotifyEvent and disable the panel when btn_Finish is clicked.
        private void btn_Finish_Click(object sender, EventArgs e) {
            // timer2 performs the navigation after its 2 s interval.
            Main.runAppliction = true;
            LoadMain.efbComOcx.NotifyEvent -= efbComOcx_NotifyEvent;
            this.panlControl.Panel1.Enabled = false;
            this.panlControl.Parent.Controls["panel2"].Controls["menuStrip1"].Enabled = true;
            this.timer2.Start();
        }
        //This event handle is used to show the progress processing information.
        private void ShowProgress(string strXml) {
            // The report must carry a progress value from 0 to 100, the default ProgressBar range,
            // and a file element.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(strXml);
            XmlNode root = xml.DocumentElement;
            this.progressBar1.Value = int.Parse(root.SelectSingleNode("progress").InnerText);
            this.label1.Text = this.progressBar1.Value.ToString() + "%";
            // A report of 100 ends the run. This branch unsubscribes from engine events, stops the
            // polling timer, swaps Cancel for Finish and gives the menu back to the user.
            // canQueryProgress is left at 0, so no further query is sent.
            if (root.SelectSingleNode("progress").InnerText == "100") {//克隆磁盘 如果等于100表示完成
                this.progressBar1.Visible = false;
                this.label1.Visible = false;
                this.btn_cancel.Visible = false;
                this.lbl_Time.Visible = false;
                this.btn_Finish.Visible = true;
                this.btn_Finish.Text = ReadXmlSource.ReadNodeString(2, "Finish");
                if (this.diskDetail.VmType == null) {
                    this.lbl_Por.Text = ReadXmlSource.ReadNodeString(1, "Backup_LabelText_FinishClone_Context");
                }
                else {
                    this.lbl_Por.Text = ReadXmlSource.ReadNodeString(1, "Backup_FinishConversionTask_Note");
                }
                // The Navigation gets the panel and both timers and is dropped right after
                // EnableControl.
                nav = new Navigation(this.panlControl, this.timer2, this.timer1, "");//操作自己的
                LoadMain.efbComOcx.NotifyEvent -= efbComOcx_NotifyEvent;
                //操作UI控制权
                this.panlControl.Parent.Controls["panel2"].Controls["menuStrip1"].Enabled = true;
                nav.EnableControl();
                Main.runAppliction = true;
                nav = null;
                this.Refresh();
                this.timer1.Stop();
                // The free edition shows the upgrade note once the page shows its finished state.
                if (Program.registerInfo.ProductGuid == "0") {
                    new DALNETOR.MessageForms.MessageUpgrade().ShowDialog();
                }
            }
            else {
                // 如果是第一次取得進度就跨介面操作
                if (int.Parse(root.SelectSingleNode("progress").InnerText) >= 1 && cancelHandled == 0) {
                    //是否操作取消介面
                    this.btn_cancel.Enabled = true;
                    // Cancel becomes usable on the first report of at least 1%. The flag keeps
                    // later reports from enabling it again, including reports that arrive after
                    // Cancel was clicked.
                    cancelHandled = 1;
                }
                //讀取正在處理的檔案
                if (root.SelectSingleNode("file").InnerText != "") {
                    // An empty file element keeps the previous text.
                    this.lbl_Por.Text = root.SelectSingleNode("file").InnerText;
                }
                // The length grows by one per report, from 1 up to 7, and then drops back to 1.
                if (waitDots.Length > 6) {
                    waitDots = ".";
                }
                else {
                    waitDots += ".";
                }
                //取得目前時間與開始克隆的時間差
                long endTime = System.DateTime.Now.Ticks;
                endTime -= beginTime;
                //時間單位修正 windows NTFS 時間記錄為100奈秒(十億分之一秒)單位
                endTime = endTime / TimeSpan.TicksPerSecond;
                //目前克隆的進度
                int prog = progressBar1.Value;
                // Remaining seconds are elapsed × 100 / percent − elapsed. For example, 120 s at
                // 25% gives 480 − 120 = 360 s, shown as 6 minutes. At 0% the elapsed time itself
                // is used.
                if (prog != 0) {
                    //使用現在的時間預估剩下要花的時間
                    endTime = endTime * 100 / prog - endTime;
                }
                //計算時間
                long time = endTime / 60;
                // Integer division drops partial minutes, so any estimate under 60 s, such as 59,
                // is shown as 1 minute.
                if (time < 1) {//小于1分钟
                    this.lbl_Time.Text = string.Format(ReadXmlSource.ReadNodeString(2, "Txt_TimeLeft"), "1") + waitDots;
                }
                else {
                    this.lbl_Time.Text = string.Format(ReadXmlSource.ReadNodeString(2, "Txt_TimeLeft"), time.ToString()) + waitDots;
                }
                // Re-arms polling only after a non-final report has been shown.
                canQueryProgress = 1;
            }
        }
        #endregion
        #region  通过EasyUILib.dll通知客户端进度
        private void timer1_Tick(object sender, EventArgs e) {
            if (canQueryProgress == 1) {
                // Only one progress query may be outstanding at a time. The 800 ms tick skips
                // while canQueryProgress is 0, and only ShowProgress sets it back to 1 after a
                // non-final report has been shown, so slow replies never pile up.
                canQueryProgress = 0; //負責防止再次取得 進度 , 須由 ShowProgress 解除封鎖才能再次啟動 DoProcess()
                LoadMain.efbComOcx.DoDispatch(2, "<xml></xml>");
            }
        }
        //克隆完成
        private void timer2_Tick(object sender, EventArgs e) {
            // Runs after a finish or an error. It sets the running flag, restores the menu, opens
            // the quick start page and re-enables controls through a short-lived Navigation that
            // also gets both timers.
            Main.runAppliction = true;
            nav = new Navigation(this.panlControl, this.timer2, this.timer1, "");

            //操作UI控制权
            this.panlControl.Parent.Controls["panel2"].Controls["menuStrip1"].Enabled = true;
            nav.OpenQuickStart();

            nav.EnableControl();
            nav = null;

        }
        #endregion

        #region Clone执行页面
        private void btn_Click(object sender, EventArgs e) {
            nav = new Navigation(this.panlControl, this.timer2, this.timer1, "");
            nav.OpenQuickStart();
            nav = null;
        }
        private void btn_cancel_Click(object sender, EventArgs e) {
            // Setting cancelHandled stops the first-progress check from re-enabling Cancel after
            // the cancel command is sent.
            this.cancelHandled = 1;
            this.btn_cancel.Enabled = false;
            // Sends command 4 through DoDispatch. The button stays disabled afterwards.
            CancelJob();
        }
        private void CancelJob() {
            LoadMain.efbComOcx.DoDispatch(4, "<xml></xml>");
        }
        private void Btn_Next_MouseEnter(object sender, EventArgs e) {
            // Wired only to the Cancel button. The previous image is disposed after the swap,
            // which releases the file Image.FromFile keeps open. If loading fails, the old image
            // stays and the miss is logged.
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Hover.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                Program.WriteLog(1,"Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        /// <summary>
        /// Restores the normal image the same way.
        /// </summary>
        private void Btn_Next_MouseLeave(object sender, EventArgs e) {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Normal.png");
                if (old != null) old.Dispose();

            }
            catch (Exception)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }

        }
        #endregion
        #region Main_Click_Here_LinkClicked

        private void Main_Click_Here_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // This check uses ProductID, while Load uses ProductGuid. Process.Start opens the
                // link read from resource section 5, and any failure is logged at level 2.
                if (Program.registerInfo.ProductID == "0") {//免费版
                    System.Diagnostics.Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow"));
                }
                else {
                    System.Diagnostics.Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow_Server"));
                }
            }
            catch (Exception ex) {
                Program.WriteLog(2,this.Name + "-> Open vmware net:" + ex.Message + ex.StackTrace);
            }
        }

        #endregion
    }
}
