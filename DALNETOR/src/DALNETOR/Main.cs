/*
 * The application window. It exposes itself and the product title through static fields that other
 * forms read, picks the header image from the registration info, and on load places the first
 * wizard page in the split container's Panel2, where pages then replace one another. A close is
 * refused while runAppliction is false, and a completed close ends the whole application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALNETOR.UserControlFormNavigation;
using DALNETOR.UserControlTools;

namespace DALNETOR
{
    /// <summary>
    /// The main window that LoadMain opens: a header (panel2, with menuStrip1) above the split
    /// container whose Panel2 shows the wizard pages.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Initialized from the resources when Main is first used, so ReadXmlSource must be ready
        /// before then.
        /// </summary>
        public static string porjTitle = ReadXmlSource.ReadNodeString(4, "ABOUT_PRODUCT_NAME");
        /// <summary>
        /// Set in the constructor. CheckPassWord reads its Icon, so a Main must exist before that
        /// dialog is built.
        /// </summary>
        public static Main mainUI;
        /// <summary>
        /// False while a job runs; closing the window is refused then.
        /// </summary>
        public static bool runAppliction = true;

        private Panel panel2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem_OffNetMap;
        private SplitContainer splitContainer1;

        public Main()
        {
            InitializeComponent();
            mainUI = this;
        }

        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.toolStripMenuItem_OffNetMap = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Controls.Add(this.menuStrip1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(704, 90);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Transparent;
            this.menuStrip1.Dock = DockStyle.Bottom;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem_OffNetMap });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem_OffNetMap
            // 
            this.toolStripMenuItem_OffNetMap.Name = "toolStripMenuItem_OffNetMap";
            this.toolStripMenuItem_OffNetMap.Click += new EventHandler(this.toolStripMenuItem_OffNetMap_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1Collapsed = true;
            this.splitContainer1.Panel2.BackColor = Color.White;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 693);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Main_Load);
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Main_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Main_Load(object sender, EventArgs e)
        {
            this.Text = porjTitle;
            // The header is chosen as CloneSetting chooses its own.
            string header = "bg-top_Server.jpg";
            // A ProductGuid of "0" takes priority over a ProductID of "0"; for example, when both
            // are "0", the free header is used.
            if (Program.registerInfo.ProductGuid == "0")
            {
                header = "bg-top_free.jpg";
            }
            else if (Program.registerInfo.ProductID == "0")
            {
                header = "bg-top_Workstation.jpg";
            }
            // The path joins the exe folder, the product language and the header name. A missing
            // file makes FromFile throw out of Main_Load.
            this.panel2.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\" + header);
            this.toolStripMenuItem_OffNetMap.Text = ReadXmlSource.ReadNodeString(1, "OffNetMapWorkDrive_Title");

            UserControlClone quickStart = new UserControlClone(this.splitContainer1);
            quickStart.Dock = DockStyle.Fill;
            quickStart.Location = new Point(0, 0);
            this.splitContainer1.Panel2.Controls.Add(quickStart);
        }

        private void toolStripMenuItem_OffNetMap_Click(object sender, EventArgs e)
        {
            OFFMapNetworkConnect frm = new OFFMapNetworkConnect();
            frm.ShowDialog(this);
            // ShowDialog returns only after the dialog closes, so the form is disposed once it is
            // no longer shown.
            frm.Dispose();
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!runAppliction)
            {
                e.Cancel = true;
            }
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exit ends the message loop and closes any other open forms as well.
            Application.Exit();
        }
    }
}
