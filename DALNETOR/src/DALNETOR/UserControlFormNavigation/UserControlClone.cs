/*
 * A WinForms start page that lives in Panel2 of a SplitContainer handed in by its caller. On Load
 * it fills labels and tooltips from ReadXmlSource strings and loads button icons from disk. Only
 * when ProductType is "0" does it set up the licence notice, which depends on ProductGuid, and
 * attach the click handlers. Each navigation handler clears Panel2, adds the next page docked to
 * fill, and queues this control's own disposal through BeginInvoke. The buy and upgrade links open
 * a URL chosen by ProductID. The serial-number link re-queries registration, updates ProductGuid
 * and swaps the host form's header image.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DALNETOR.ConsoleForms;
using DALNETOR.MessageForms;
using DALNETOR.UserControlTools;

namespace DALNETOR.UserControlFormNavigation
{
    /// <summary>
    /// Start page shown in Panel2 of the host split container. Its buttons replace that page with
    /// the chosen one, except Settings, which opens a modal dialog.
    /// </summary>
    public class UserControlClone : UserControl
    {
        /// <summary>
        /// Owns the four tooltips, which are created with it as their container. Dispose releases
        /// them through this field.
        /// </summary>
        private IContainer components = null;
        private Label lbl_main;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        /// <summary>
        /// Only the part of the text covered by the LinkArea set in Load raises LinkClicked. Clicks
        /// elsewhere on the label do nothing.
        /// </summary>
        private LinkLabel lbl_Buy;
        private LinkLabel link_number;
        /// <summary>
        /// The four glass buttons get designer images from resources, and Load replaces them with
        /// icons read from disk.
        /// </summary>
        private EnhancedGlassButton.GlassButton Btn_DC;
        private EnhancedGlassButton.GlassButton Btn_VM;
        private EnhancedGlassButton.GlassButton Btn_Setting;
        private EnhancedGlassButton.GlassButton Btn_Upgrade;
        private LinkLabel lbl_CloneDrive;
        private LinkLabel lbl_VM;
        private LinkLabel lbl_Settings;
        private LinkLabel lbl_UpG;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private Panel panel1;
        /// <summary>
        /// The host split container. Each new page is placed in its Panel2, and link_number_Click
        /// walks up to its Parent to find the header panel.
        /// </summary>
        private SplitContainer panlControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only the tooltips belong to components. The child controls are disposed by
                // base.Dispose, since a Control disposes the controls in its collection.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlClone));
            this.lbl_main = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lbl_Buy = new System.Windows.Forms.LinkLabel();
            this.link_number = new System.Windows.Forms.LinkLabel();
            this.lbl_CloneDrive = new System.Windows.Forms.LinkLabel();
            this.lbl_VM = new System.Windows.Forms.LinkLabel();
            this.lbl_Settings = new System.Windows.Forms.LinkLabel();
            this.lbl_UpG = new System.Windows.Forms.LinkLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.Btn_Upgrade = new EnhancedGlassButton.GlassButton();
            this.Btn_Setting = new EnhancedGlassButton.GlassButton();
            this.Btn_VM = new EnhancedGlassButton.GlassButton();
            this.Btn_DC = new EnhancedGlassButton.GlassButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_main
            // 
            this.lbl_main.AutoSize = true;
            this.lbl_main.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_main.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_main.Location = new System.Drawing.Point(7, 19);
            this.lbl_main.Name = "lbl_main";
            this.lbl_main.Size = new System.Drawing.Size(115, 24);
            this.lbl_main.TabIndex = 9;
            this.lbl_main.Text = "欢迎使用：";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
            this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox5.Location = new System.Drawing.Point(157, 258);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(382, 239);
            this.pictureBox5.TabIndex = 11;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(537, 551);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(145, 29);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 12;
            this.pictureBox6.TabStop = false;
            // 
            // lbl_Buy
            // 
            this.lbl_Buy.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Buy.ForeColor = System.Drawing.Color.Black;
            this.lbl_Buy.Location = new System.Drawing.Point(34, 473);
            this.lbl_Buy.Name = "lbl_Buy";
            this.lbl_Buy.Size = new System.Drawing.Size(528, 33);
            this.lbl_Buy.TabIndex = 15;
            this.lbl_Buy.TabStop = true;
            this.lbl_Buy.Text = "This product is not licensed and is authorized for non-commercial use only. For co" +
    "mmercial use, purchase a license. Buy Now\r\n";
            this.lbl_Buy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_Buy_LinkClicked);
            // 
            // link_number
            // 
            this.link_number.Font = new System.Drawing.Font("Arial", 9F);
            this.link_number.ForeColor = System.Drawing.Color.Black;
            this.link_number.LinkColor = System.Drawing.Color.Black;
            this.link_number.Location = new System.Drawing.Point(13, 506);
            this.link_number.Name = "link_number";
            this.link_number.Size = new System.Drawing.Size(526, 33);
            this.link_number.TabIndex = 16;
            this.link_number.TabStop = true;
            this.link_number.Text = "▲If you have purchased this product, Please click here to enter your serial numbe" +
    "r.";
            this.link_number.Visible = false;
            this.link_number.Click += new System.EventHandler(this.link_number_Click);
            // 
            // lbl_CloneDrive
            // 
            this.lbl_CloneDrive.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_CloneDrive.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbl_CloneDrive.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_CloneDrive.Location = new System.Drawing.Point(122, 168);
            this.lbl_CloneDrive.Name = "lbl_CloneDrive";
            this.lbl_CloneDrive.Size = new System.Drawing.Size(150, 41);
            this.lbl_CloneDrive.TabIndex = 21;
            this.lbl_CloneDrive.TabStop = true;
            this.lbl_CloneDrive.Text = "Clone Drive";
            this.lbl_CloneDrive.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_VM
            // 
            this.lbl_VM.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_VM.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbl_VM.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_VM.Location = new System.Drawing.Point(419, 168);
            this.lbl_VM.Name = "lbl_VM";
            this.lbl_VM.Size = new System.Drawing.Size(117, 41);
            this.lbl_VM.TabIndex = 22;
            this.lbl_VM.TabStop = true;
            this.lbl_VM.Text = "Clone/Convert to VM files";
            this.lbl_VM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_Settings
            // 
            this.lbl_Settings.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Settings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbl_Settings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_Settings.Location = new System.Drawing.Point(287, 168);
            this.lbl_Settings.Name = "lbl_Settings";
            this.lbl_Settings.Size = new System.Drawing.Size(117, 41);
            this.lbl_Settings.TabIndex = 23;
            this.lbl_Settings.TabStop = true;
            this.lbl_Settings.Text = "Advanced Settings";
            this.lbl_Settings.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_UpG
            // 
            this.lbl_UpG.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_UpG.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbl_UpG.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_UpG.Location = new System.Drawing.Point(548, 168);
            this.lbl_UpG.Name = "lbl_UpG";
            this.lbl_UpG.Size = new System.Drawing.Size(117, 41);
            this.lbl_UpG.TabIndex = 24;
            this.lbl_UpG.TabStop = true;
            this.lbl_UpG.Text = "Clone Drive";
            this.lbl_UpG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(12, 478);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(20, 20);
            this.panel1.TabIndex = 25;
            // 
            // Btn_Upgrade
            // 
            this.Btn_Upgrade.AlternativeFocusBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.Btn_Upgrade.BackColor = System.Drawing.Color.Khaki;
            this.Btn_Upgrade.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_Upgrade.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Btn_Upgrade.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Upgrade.Image")));
            this.Btn_Upgrade.InnerBorderColor = System.Drawing.Color.Silver;
            this.Btn_Upgrade.Location = new System.Drawing.Point(577, 100);
            this.Btn_Upgrade.Name = "Btn_Upgrade";
            this.Btn_Upgrade.Size = new System.Drawing.Size(60, 60);
            this.Btn_Upgrade.TabIndex = 20;
            // 
            // Btn_Setting
            // 
            this.Btn_Setting.AlternativeFocusBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.Btn_Setting.BackColor = System.Drawing.Color.Khaki;
            this.Btn_Setting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_Setting.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Btn_Setting.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Setting.Image")));
            this.Btn_Setting.InnerBorderColor = System.Drawing.Color.Silver;
            this.Btn_Setting.Location = new System.Drawing.Point(315, 100);
            this.Btn_Setting.Name = "Btn_Setting";
            this.Btn_Setting.Size = new System.Drawing.Size(60, 60);
            this.Btn_Setting.TabIndex = 19;
            // 
            // Btn_VM
            // 
            this.Btn_VM.AlternativeFocusBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.Btn_VM.BackColor = System.Drawing.Color.Khaki;
            this.Btn_VM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_VM.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Btn_VM.Image = ((System.Drawing.Image)(resources.GetObject("Btn_VM.Image")));
            this.Btn_VM.InnerBorderColor = System.Drawing.Color.Silver;
            this.Btn_VM.Location = new System.Drawing.Point(448, 100);
            this.Btn_VM.Name = "Btn_VM";
            this.Btn_VM.Size = new System.Drawing.Size(60, 60);
            this.Btn_VM.TabIndex = 18;
            // 
            // Btn_DC
            // 
            this.Btn_DC.AlternativeFocusBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.Btn_DC.BackColor = System.Drawing.Color.Khaki;
            this.Btn_DC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_DC.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Btn_DC.Image = ((System.Drawing.Image)(resources.GetObject("Btn_DC.Image")));
            this.Btn_DC.InnerBorderColor = System.Drawing.Color.Silver;
            this.Btn_DC.Location = new System.Drawing.Point(152, 70);
            this.Btn_DC.Name = "Btn_DC";
            this.Btn_DC.Size = new System.Drawing.Size(90, 90);
            this.Btn_DC.TabIndex = 17;
            // 
            // UserControlClone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_UpG);
            this.Controls.Add(this.lbl_Settings);
            this.Controls.Add(this.lbl_VM);
            this.Controls.Add(this.lbl_CloneDrive);
            this.Controls.Add(this.Btn_Upgrade);
            this.Controls.Add(this.Btn_Setting);
            this.Controls.Add(this.Btn_VM);
            this.Controls.Add(this.Btn_DC);
            this.Controls.Add(this.link_number);
            this.Controls.Add(this.lbl_Buy);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.lbl_main);
            this.Name = "UserControlClone";
            this.Size = new System.Drawing.Size(704, 603);
            this.Load += new System.EventHandler(this.UserControlClone_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public UserControlClone()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The navigation handlers use panlControl, so any instance that can be clicked must come
        /// from this constructor. The parameterless one leaves it null.
        /// </summary>
        public UserControlClone(SplitContainer panl)
        {
            InitializeComponent();
            this.panlControl = panl;
            // Set after InitializeComponent so it overrides the designer font.
            this.Font = System.Drawing.SystemFonts.DefaultFont;
        }

        private void UserControlClone_Load(object sender, EventArgs e)
        {
            // The welcome text and the machine name are joined by a single space. For example, a
            // resource string "W" on a computer named DESK1 gives the label "W DESK1".
            this.lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Backup_LogTitle_WelcomeUse_Text") + " " + SystemInformation.ComputerName;
            this.lbl_CloneDrive.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            this.lbl_VM.Text = ReadXmlSource.ReadNodeString(1, "Convert_Title");
            this.lbl_Settings.Text = ReadXmlSource.ReadNodeString(1, "Clone_Setting");
            this.lbl_UpG.Text = ReadXmlSource.ReadNodeString(1, "Clone_UpGrade");
            toolTip1.SetToolTip(this.Btn_DC, ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Introduction"));
            // ToolTipTitle belongs to the whole ToolTip instance, so each button has its own
            // ToolTip to keep titles apart. toolTip2 and toolTip4 get no title.
            toolTip1.ToolTipTitle = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            // The Settings tooltip reuses the caption text, so the button and its label show the
            // same string.
            toolTip2.SetToolTip(this.Btn_Setting, ReadXmlSource.ReadNodeString(1, "Clone_Setting"));
            toolTip3.SetToolTip(this.Btn_VM, ReadXmlSource.ReadNodeString(1, "Convert_Tip"));
            this.toolTip3.ToolTipTitle = ReadXmlSource.ReadNodeString(1, "Convert_Title");
            toolTip4.SetToolTip(this.Btn_Upgrade, ReadXmlSource.ReadNodeString(1, "Clone_UpGrade"));
            // Image.FromFile throws if an icon is missing, and Load has no catch. m_DMexePath is
            // joined directly, so it must end with a backslash.
            Btn_DC.Image = Image.FromFile(Program.m_DMexePath + @"Image\Icon\HardDrive.png");
            Btn_Setting.Image = Image.FromFile(Program.m_DMexePath + @"Image\Icon\setting.png");
            Btn_VM.Image = Image.FromFile(Program.m_DMexePath + @"Image\Icon\vm.png");
            Btn_Upgrade.Image = Image.FromFile(Program.m_DMexePath + @"Image\Icon\UpGr.png");
            panel1.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"Image\Icon\inWaring.png");

            // Click handlers are attached only when ProductType is "0". For any other value the
            // buttons and labels stay inert.
            if (Program.registerInfo.ProductType == "0")
            {
                this.link_number.Text = ReadXmlSource.ReadNodeString(1, "Main_Number");
                // ProductGuid "0" is the state in which the buy notice stays visible and the VM
                // page is refused. link_number_Click sets it to "0" when QueryRegisterEx returns
                // 1.
                if (Program.registerInfo.ProductGuid == "0")
                {
                    this.link_number.Visible = true;
                    this.lbl_Buy.Text = ReadXmlSource.ReadNodeString(1, "Main_Buy_Title");
                    // The Contains check guarantees IndexOf below is not -1, so the link starts at
                    // the first occurrence of the Main_Buy text.
                    if (this.lbl_Buy.Text.Contains(ReadXmlSource.ReadNodeString(1, "Main_Buy")))
                    {
                        this.lbl_Buy.LinkArea = new LinkArea(this.lbl_Buy.Text.IndexOf(ReadXmlSource.ReadNodeString(1, "Main_Buy")), this.lbl_Buy.Text.Length);
                    }
                }
                else
                {
                    // In the registered state the warning icon, the buy notice and the
                    // serial-number link are all hidden, so none of them can be clicked.
                    panel1.Visible = false;
                    lbl_Buy.Visible = false;
                    link_number.Visible = false;
                }
                // Each button and its caption label share one handler, so clicking either one does
                // the same thing.
                Btn_DC.Click += new EventHandler(this.requestPageUIServeClone);
                lbl_CloneDrive.Click += new EventHandler(this.requestPageUIServeClone);
                Btn_Setting.Click += new EventHandler(this.requestPageUICloneSetting);
                lbl_Settings.Click += new EventHandler(this.requestPageUICloneSetting);
                Btn_VM.Click += new EventHandler(this.requestPageUIConvertVirtualMachine);
                lbl_VM.Click += new EventHandler(this.requestPageUIConvertVirtualMachine);
                Btn_Upgrade.Click += new EventHandler(this.requestPageUIUpgrade);
                lbl_UpG.Click += new EventHandler(this.requestPageUIUpgrade);
            }
        }

        #region event
        public void requestPageUIServeClone(object sender, EventArgs e)
        {
            // Clearing first keeps a single page in Panel2. Controls.Clear detaches the old page,
            // which is disposed after this click.
            panlControl.Panel2.Controls.Clear();
            string path = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            // The new page gets the same split container, so it can replace itself in Panel2 in
            // the same way.
            CloneDrive usC = new CloneDrive(panlControl);
            // With Dock set to Fill the page fills Panel2, and Location matters only if docking is
            // removed.
            usC.Dock = DockStyle.Fill;
            usC.Location = new Point(0, 0);
            this.panlControl.Panel2.Controls.Add(usC);
            // Dispose is posted to the message queue instead of being called here. This control's
            // click event is still on the stack, and disposing it mid-event would tear down the
            // sender while it runs. Posting it means disposal runs after the handler returns.
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        public void requestPageUIConvertVirtualMachine(object sender, EventArgs e)
        {
            // Returns before Panel2 is cleared, so the current page stays in place.
            if (Program.registerInfo.ProductGuid == "0")
            {
                // The caption comes from Main.porjTitle, and the text is the same upgrade notice
                // that the Settings handler shows.
                MessageBox.Show(ReadXmlSource.ReadNodeString(1, "Clone_Advanced_Upgrade"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            panlControl.Panel2.Controls.Clear();
            ConvertVirtualMachineType usC = new ConvertVirtualMachineType(panlControl);
            usC.Dock = DockStyle.Fill;
            usC.Location = new Point(0, 0);
            // This runs only after the registration check passes, so Panel2 is never left empty
            // when the check fails.
            this.panlControl.Panel2.Controls.Add(usC);
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// Opens a modal dialog and leaves this page in Panel2. Unlike the navigation handlers, it
        /// neither clears the panel nor disposes this control.
        /// </summary>
        public void requestPageUICloneSetting(object sender, EventArgs e)
        {
            // This handler does not return after the notice, so CloneSetting opens in either
            // state.
            if (Program.registerInfo.ProductGuid == "0")
            {
                MessageBox.Show(ReadXmlSource.ReadNodeString(1, "Clone_Advanced_Upgrade"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            CloneSetting frm = new CloneSetting();
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly once the dialog returns.
            frm.Dispose();
        }

        /// <summary>
        /// 按钮链接升级键的连接入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void requestPageUIUpgrade(object sender, EventArgs e)
        {
            // A failed Process.Start is logged at level 2 and swallowed, so the click never raises
            // to the UI.
            try
            {
                // ProductID "0" picks the workstation purchase link and any other value the server
                // link. This matches the header images chosen in link_number_Click.
                if (Program.registerInfo.ProductID == "0")
                {
                    // The URL comes from ReadXmlSource group 5 instead of group 1, which the UI
                    // text uses. Process.Start hands it to the system's default handler.
                    Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow"));
                }
                else
                {
                    Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow_Server"));
                }
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Open vmware net:" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the same ProductID branching and logging as requestPageUIUpgrade. It is wired in
        /// the designer to LinkClicked, so it fires only for clicks inside the label's LinkArea.
        /// </summary>
        private void lbl_Buy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (Program.registerInfo.ProductID == "0")
                {
                    Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow"));
                }
                else
                {
                    Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow_Server"));
                }
            }
            catch (Exception ex)
            {
                // The log prefix is the control's Name, which the designer sets to
                // "UserControlClone".
                Program.WriteLog(2, this.Name + "-> Open vmware net:" + ex.Message + ex.StackTrace);
            }
        }

        private void link_number_Click(object sender, EventArgs e)
        {
            // The serial-number dialog is modal. It is disposed right after it closes, and only
            // its DialogResult is kept.
            Wi.SerialNumber sn = new Wi.SerialNumber();
            DialogResult dr = sn.ShowDialog();
            sn.Dispose();
            // Cancel or any other result leaves ProductGuid and the header image unchanged.
            if (dr == DialogResult.OK)
            {
                int day = 0;
                // RegID, RegType and RegVer must print as integers, or int.Parse throws
                // FormatException.
                int nRet = Program.QueryRegisterEx(out day, int.Parse(LoadMain.RegID.ToString()), int.Parse(LoadMain.RegType.ToString()), int.Parse(LoadMain.RegVer.ToString()));
                // Only a return value of exactly 1 sets the unregistered marker "0". Every other
                // value, including errors, sets "1".
                if (nRet == 1)
                {
                    Program.registerInfo.ProductGuid = "0";
                }
                else
                {
                    Program.registerInfo.ProductGuid = "1";
                }
                // The header image follows the same ProductID split as the purchase links: "0"
                // gives the workstation image and any other value the server image.
                if (Program.registerInfo.ProductID == "0")
                {

                    // Controls["panel2"] returns null when the parent has no control of that name,
                    // and the assignment then throws. Only the header image changes here. Notice
                    // visibility and the handlers set in Load stay as they were.
                    this.panlControl.Parent.Controls["panel2"].BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\bg-top_Workstation.jpg");
                }
                else
                {
                    // The path is built as m_DMexePath + "resource\" + ProductLanguage +
                    // "\Image\bg-top_Server.jpg". ProductLanguage therefore names a folder under
                    // resource, with no slashes around it.
                    this.panlControl.Parent.Controls["panel2"].BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\bg-top_Server.jpg");
                }
            }
        }
        #endregion
    }
}
