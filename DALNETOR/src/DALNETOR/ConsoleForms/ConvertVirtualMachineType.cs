/*
 * A wizard page shown inside Panel2 of the SplitContainer it receives. It collects a source disk
 * through the AxSelDisk control, a VHD or VMware type, and a destination path. The constructor
 * loads the localized texts and the button images and configures the selector with request 1. Next
 * reads the selection with request 2, parses the XML reply and, if it is valid, passes a
 * VirtualConvertProperties to the summary page. Each navigation clears Panel2, adds the next page,
 * and queues this page's own disposal through BeginInvoke, so the page is not disposed while its
 * click handler is still running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DALNETOR.UserControlFormNavigation;

namespace DALNETOR.ConsoleForms
{
    /// <summary>
    /// First step of the conversion to a virtual machine file: the source disk, the virtual
    /// machine type and the destination file.
    /// </summary>
    public class ConvertVirtualMachineType : UserControl
    {
        private Label label5;
        private Label lbl_main;
        private Label lbl_Title;
        private Panel panel1;
        /// <summary>
        /// DoRequest is called with 1 to configure the selector and with 2 to read the current
        /// choice back as XML.
        /// </summary>
        private AxSelDiskLib.AxSelDisk axSelDisk1;
        private Label lbl_VirtualType;
        private RadioButton rdo_VHD;
        private RadioButton rdo_VMware;
        private Label lbl_Destination;
        private TextBox txt_FilePath;
        private Button Btn_Browse;
        private Button Btn_Previous;
        private Button Btn_Next;
        private Button Btn_Cancel;

        /// <summary>
        /// Set once in the constructor. Each navigation handler swaps pages through its Panel2.
        /// </summary>
        private SplitContainer panlControl;

        /// <summary>
        /// The host SplitContainer is kept so every button replaces Panel2's content.
        /// </summary>
        public ConvertVirtualMachineType(SplitContainer panl)
        {
            InitializeComponent();
            this.panlControl = panl;
            // The resource file holds no images, so the buttons start with the normal image here.
            foreach (Button btn in new Button[] { Btn_Browse, Btn_Previous, Btn_Next, Btn_Cancel })
            {
                Btn_Next_MouseLeave(btn, EventArgs.Empty);
            }
            // Type 2 puts the selector in its source-only mode.
            axSelDisk1.DoRequest(1, "<xml><type>2</type><backup></backup><selType></selType></xml>");
            // The first argument of ReadNodeString picks a resource section. The radio texts come
            // from section 0 and the other texts from section 1.
            lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Convert_Title");
            lbl_Title.Text = ReadXmlSource.ReadNodeString(1, "Convert_Tip");
            lbl_VirtualType.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_VirtualType_Title");
            rdo_VHD.Text = ReadXmlSource.ReadNodeString(0, "VMware_SelectType_VHD");
            rdo_VMware.Text = ReadXmlSource.ReadNodeString(0, "VMware_SelectType_VMware");
            lbl_Destination.Text = ReadXmlSource.ReadNodeString(1, "GroupJobsDetailDestination");
            Btn_Browse.Text = ReadXmlSource.ReadNodeString(1, "Button_Browse");
            Btn_Previous.Text = ReadXmlSource.ReadNodeString(1, "Button_Previous");
            Btn_Next.Text = ReadXmlSource.ReadNodeString(1, "Button_Next");
            Btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        /// <summary>
        /// The selector fills panel1, which stretches with the page. The type, destination and
        /// navigation controls are anchored to the bottom, so they stay below it on resize. rdo_VHD
        /// starts checked, which makes VHD and the .vhd filter the default. All four buttons share
        /// one pair of MouseEnter and MouseLeave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new Label();
            this.lbl_main = new Label();
            this.lbl_Title = new Label();
            this.panel1 = new Panel();
            this.axSelDisk1 = new AxSelDiskLib.AxSelDisk();
            this.lbl_VirtualType = new Label();
            this.rdo_VHD = new RadioButton();
            this.rdo_VMware = new RadioButton();
            this.lbl_Destination = new Label();
            this.txt_FilePath = new TextBox();
            this.Btn_Browse = new Button();
            this.Btn_Previous = new Button();
            this.Btn_Next = new Button();
            this.Btn_Cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.axSelDisk1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label5.BackColor = Color.FromArgb(49, 101, 182);
            this.label5.Location = new Point(9, 31);
            this.label5.Name = "label5";
            this.label5.Size = new Size(686, 1);
            this.label5.TabIndex = 10;
            // 
            // lbl_main
            // 
            this.lbl_main.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.lbl_main.ForeColor = Color.FromArgb(49, 101, 182);
            this.lbl_main.Location = new Point(7, 3);
            this.lbl_main.Name = "lbl_main";
            this.lbl_main.Size = new Size(689, 24);
            this.lbl_main.TabIndex = 11;
            // 
            // lbl_Title
            // 
            this.lbl_Title.Font = new Font("Arial", 9F);
            this.lbl_Title.Location = new Point(10, 34);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(684, 30);
            this.lbl_Title.TabIndex = 12;
            this.lbl_Title.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.axSelDisk1);
            this.panel1.Location = new Point(9, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(684, 380);
            this.panel1.TabIndex = 0;
            // 
            // axSelDisk1
            // 
            this.axSelDisk1.Dock = DockStyle.Fill;
            this.axSelDisk1.Enabled = true;
            this.axSelDisk1.Location = new Point(0, 0);
            this.axSelDisk1.Name = "axSelDisk1";
            this.axSelDisk1.Size = new Size(684, 380);
            this.axSelDisk1.TabIndex = 0;
            // 
            // lbl_VirtualType
            // 
            this.lbl_VirtualType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_VirtualType.Font = new Font("Arial", 9F);
            this.lbl_VirtualType.Location = new Point(10, 457);
            this.lbl_VirtualType.Name = "lbl_VirtualType";
            this.lbl_VirtualType.Size = new Size(170, 24);
            this.lbl_VirtualType.TabIndex = 13;
            this.lbl_VirtualType.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rdo_VHD
            // 
            this.rdo_VHD.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdo_VHD.Checked = true;
            this.rdo_VHD.Font = new Font("Arial", 9F);
            this.rdo_VHD.Location = new Point(185, 457);
            this.rdo_VHD.Name = "rdo_VHD";
            this.rdo_VHD.Size = new Size(260, 24);
            this.rdo_VHD.TabIndex = 1;
            this.rdo_VHD.TabStop = true;
            this.rdo_VHD.UseVisualStyleBackColor = true;
            // 
            // rdo_VMware
            // 
            this.rdo_VMware.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.rdo_VMware.Font = new Font("Arial", 9F);
            this.rdo_VMware.Location = new Point(450, 457);
            this.rdo_VMware.Name = "rdo_VMware";
            this.rdo_VMware.Size = new Size(240, 24);
            this.rdo_VMware.TabIndex = 2;
            this.rdo_VMware.UseVisualStyleBackColor = true;
            // 
            // lbl_Destination
            // 
            this.lbl_Destination.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbl_Destination.Font = new Font("Arial", 9F);
            this.lbl_Destination.Location = new Point(10, 495);
            this.lbl_Destination.Name = "lbl_Destination";
            this.lbl_Destination.Size = new Size(170, 24);
            this.lbl_Destination.TabIndex = 14;
            this.lbl_Destination.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_FilePath
            // 
            this.txt_FilePath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_FilePath.Font = new Font("Arial", 9F);
            this.txt_FilePath.Location = new Point(185, 496);
            this.txt_FilePath.Name = "txt_FilePath";
            this.txt_FilePath.Size = new Size(422, 21);
            this.txt_FilePath.TabIndex = 3;
            // 
            // Btn_Browse
            // 
            this.Btn_Browse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Browse.AutoEllipsis = true;
            this.Btn_Browse.BackColor = Color.White;
            this.Btn_Browse.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Browse.FlatAppearance.BorderSize = 0;
            this.Btn_Browse.FlatStyle = FlatStyle.Flat;
            this.Btn_Browse.Font = new Font("Arial", 9F);
            this.Btn_Browse.ForeColor = Color.White;
            this.Btn_Browse.Location = new Point(613, 495);
            this.Btn_Browse.Name = "Btn_Browse";
            this.Btn_Browse.Size = new Size(75, 24);
            this.Btn_Browse.TabIndex = 4;
            this.Btn_Browse.UseVisualStyleBackColor = false;
            this.Btn_Browse.Click += new EventHandler(this.Btn_Browse_Click);
            this.Btn_Browse.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Browse.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Btn_Previous
            // 
            this.Btn_Previous.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Previous.AutoEllipsis = true;
            this.Btn_Previous.BackColor = Color.White;
            this.Btn_Previous.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Previous.FlatAppearance.BorderSize = 0;
            this.Btn_Previous.FlatStyle = FlatStyle.Flat;
            this.Btn_Previous.Font = new Font("Arial", 9F);
            this.Btn_Previous.ForeColor = Color.White;
            this.Btn_Previous.Location = new Point(451, 555);
            this.Btn_Previous.Name = "Btn_Previous";
            this.Btn_Previous.Size = new Size(75, 24);
            this.Btn_Previous.TabIndex = 5;
            this.Btn_Previous.UseVisualStyleBackColor = false;
            this.Btn_Previous.Click += new EventHandler(this.Btn_Previous_Click);
            this.Btn_Previous.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Previous.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Btn_Next
            // 
            this.Btn_Next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Next.AutoEllipsis = true;
            this.Btn_Next.BackColor = Color.White;
            this.Btn_Next.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Next.FlatAppearance.BorderSize = 0;
            this.Btn_Next.FlatStyle = FlatStyle.Flat;
            this.Btn_Next.Font = new Font("Arial", 9F);
            this.Btn_Next.ForeColor = Color.White;
            this.Btn_Next.Location = new Point(532, 555);
            this.Btn_Next.Name = "Btn_Next";
            this.Btn_Next.Size = new Size(75, 24);
            this.Btn_Next.TabIndex = 6;
            this.Btn_Next.UseVisualStyleBackColor = false;
            this.Btn_Next.Click += new EventHandler(this.Btn_Next_Click);
            this.Btn_Next.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Next.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Cancel.AutoEllipsis = true;
            this.Btn_Cancel.BackColor = Color.White;
            this.Btn_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Cancel.FlatAppearance.BorderSize = 0;
            this.Btn_Cancel.FlatStyle = FlatStyle.Flat;
            this.Btn_Cancel.Font = new Font("Arial", 9F);
            this.Btn_Cancel.ForeColor = Color.White;
            this.Btn_Cancel.Location = new Point(613, 555);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new Size(75, 24);
            this.Btn_Cancel.TabIndex = 7;
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new EventHandler(this.Btn_Previous_Click);
            this.Btn_Cancel.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Cancel.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // ConvertVirtualMachineType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_VirtualType);
            this.Controls.Add(this.rdo_VHD);
            this.Controls.Add(this.rdo_VMware);
            this.Controls.Add(this.lbl_Destination);
            this.Controls.Add(this.txt_FilePath);
            this.Controls.Add(this.Btn_Browse);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.Btn_Previous);
            this.Controls.Add(this.Btn_Next);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_main);
            this.Name = "ConvertVirtualMachineType";
            this.Size = new Size(704, 603);
            ((System.ComponentModel.ISupportInitialize)(this.axSelDisk1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The file name ends with the extension of the chosen type.
        /// </summary>
        private void Btn_Browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The filter follows the radio button at the moment of the click. Changing the type
            // later does not change a path that was already chosen.
            dlg.Filter = rdo_VHD.Checked ? "VHD (*.vhd)|*.vhd" : "VMware (*.vmdk)|*.vmdk";
            // Seeding FileName with the current text opens the dialog on the path already typed.
            dlg.FileName = txt_FilePath.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Only OK updates the path; cancelling keeps the previous text.
                txt_FilePath.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// With a source disk and a destination file, goes to the summary; otherwise says what is
        /// missing and stays.
        /// </summary>
        private void Btn_Next_Click(object sender, EventArgs e)
        {
            // An err child of the returned root marks a failure. The whole reply is passed to
            // ErrorInfoRes to build the message.
            string reply = axSelDisk1.DoRequest(2, "");
            XmlDocument xmlDoc = new XmlDocument();
            // A null XmlResolver means the reply is parsed without resolving any external
            // resources.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(reply);
            XmlNode root = xmlDoc.DocumentElement;
            if (root.SelectSingleNode("err") != null)
            {
                MessageBox.Show(ErrorInfoRes.ErrorrInfoCode(reply), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The source is checked before the destination, so when both are missing only the
            // selector's error is shown. A path of only spaces counts as empty.
            if (txt_FilePath.Text.Trim() == "")
            {
                MessageBox.Show(ReadXmlSource.ReadNodeString(1, "ConvertVirtual_NoDestination"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            VirtualConvertProperties detail = new VirtualConvertProperties();
            detail.FilePath = txt_FilePath.Text.Trim();
            // A reply without err must contain src, srcname, srcsize and gpt. If a node is
            // missing, SelectSingleNode returns null and InnerText throws.
            detail.SourceDisk = root.SelectSingleNode("src").InnerText;
            detail.SourceName = root.SelectSingleNode("srcname").InnerText;
            // The size is shown as given with " MB" appended; for example, 20480 becomes "20480
            // MB".
            detail.SourceSize = root.SelectSingleNode("srcsize").InnerText + " MB";
            // VirtualType is 1 for VHD and 2 for VMware.
            detail.VirtualType = rdo_VHD.Checked ? 1 : 2;
            // The summary shows the Include text for GPT "0", so a GPT source (gpt 1) passes "0".
            detail.GPT = root.SelectSingleNode("gpt").InnerText == "1" ? "0" : "1";

            // Clearing Panel2 takes this page out of the control tree but does not dispose it. The
            // BeginInvoke below disposes it after this handler returns.
            this.panlControl.Panel2.Controls.Clear();
            ConvertVirtualMachineReady ready = new ConvertVirtualMachineReady(this.panlControl, detail);
            ready.Dock = DockStyle.Fill;
            ready.Location = new Point(0, 0);
            this.panlControl.Panel2.Controls.Add(ready);
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// Cancel is wired to this handler too, so both buttons return to the quick start.
        /// </summary>
        private void Btn_Previous_Click(object sender, EventArgs e)
        {
            // Uses the same replace-then-dispose order as Next and returns to a new
            // UserControlClone. Nothing chosen on this page is kept.
            this.panlControl.Panel2.Controls.Clear();
            UserControlClone userControlClone = new UserControlClone(panlControl);
            userControlClone.Dock = DockStyle.Fill;
            userControlClone.Location = new Point(0, 0);
            this.panlControl.Panel2.Controls.Add(userControlClone);
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// Loads the hover image from disk on every entry and disposes the image it replaces, so
        /// repeated hovering does not pile up bitmaps.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                // The old image is disposed only after the new one is assigned. If FromFile
                // throws, the old image stays in place.
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                // A missing or unreadable image file is only logged, and the button keeps its
                // current background.
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        /// <summary>
        /// Also called directly from the constructor to give each button its first normal image.
        /// </summary>
        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }
    }
}
