/*
 * A wizard page that lives inside Panel2 of a SplitContainer owned by the caller and shows the
 * source and destination names and sizes held in a diskDetailResize. Each navigation action builds
 * the next page with the same SplitContainer, and for Next and the resize link the same
 * diskDetailResize, then hands it to ShowPage, which swaps it in and schedules this page's own
 * disposal. Labels are filled from ReadXmlSource in the constructor, and the bottom buttons and
 * detail labels come from two small factory methods so they share one style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALNETOR.UserControlFormNavigation;

namespace DALNETOR
{
    /// <summary>
    /// The clone wizard's details step: shows the chosen source and destination disks. Next starts
    /// the clone, the resize link opens the volume resize step, Previous goes back to the disk
    /// selection and Cancel to the quick start page.
    /// </summary>
    public class RescoureDiskDetail : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_main;
        private Label label5;
        private Label lbl_Title;
        private Panel panel1;
        private Label lbl_SrcTitle;
        private Label lbl_SrcName;
        private Label lbl_SrcSize;
        private Label lbl_DstTitle;
        private Label lbl_DstName;
        private Label lbl_DstSize;
        private LinkLabel link_Resize;
        private Button Btn_Previous;
        private Button Btn_Next;
        private Button Btn_Cancel;

        private SplitContainer panlControl;
        private diskDetailResize diskDetail;//克隆磁盘的信息

        /// <summary>
        /// Leaves panlControl and diskDetail null, so any button or the resize link would throw;
        /// pages used in the wizard come from the two-argument constructor.
        /// </summary>
        public RescoureDiskDetail()
        {
            InitializeComponent();
        }

        public RescoureDiskDetail(SplitContainer panl, diskDetailResize diskDetail)
        {
            InitializeComponent();
            this.panlControl = panl;
            this.diskDetail = diskDetail;
            lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            lbl_Title.Text = ReadXmlSource.ReadNodeString(1, "Clone_Detail_Introduction");
            lbl_SrcTitle.Text = ReadXmlSource.ReadNodeString(1, "Clone_Detail_Source");
            lbl_DstTitle.Text = ReadXmlSource.ReadNodeString(1, "Clone_Detail_Destination");
            lbl_SrcName.Text = diskDetail.Srcname;
            // Sizes are shown as given with a unit appended: a Srcsize of 4 reads "4 MB".
            lbl_SrcSize.Text = diskDetail.Srcsize + " MB";
            lbl_DstName.Text = diskDetail.Dstname;
            lbl_DstSize.Text = diskDetail.Dstsize + " MB";
            link_Resize.Text = ReadXmlSource.ReadNodeString(1, "Clone_Detail_Resize");
            Btn_Previous.Text = ReadXmlSource.ReadNodeString(1, "Button_Previous");
            Btn_Next.Text = ReadXmlSource.ReadNodeString(1, "Button_Next");
            Btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        /// <summary>
        /// Replaces the page in Panel2 with the next one, docked to fill it.
        /// </summary>
        private void ShowPage(Control page)
        {
            // Controls.Clear detaches the old page without disposing it, so this page disposes
            // itself below; clearing first keeps exactly one page in Panel2.
            this.panlControl.Panel2.Controls.Clear();
            page.Dock = DockStyle.Fill;
            page.Location = new Point(0, 0);
            this.panlControl.Panel2.Controls.Add(page);
            // Disposal is posted to the message loop rather than done now, because ShowPage runs
            // inside a click handler of one of this page's own controls, which must not be torn
            // down mid-event.
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        private void Btn_Previous_Click(object sender, EventArgs e)
        {
            ShowPage(new CloneDrive(this.panlControl));
        }

        private void Btn_Next_Click(object sender, EventArgs e)
        {
            ShowPage(new CloneProgressControl(this.panlControl, this.diskDetail));
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            ShowPage(new UserControlClone(this.panlControl));
        }

        private void link_Resize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RescoureDiskResize resize = new RescoureDiskResize(this.panlControl, this.diskDetail);
            resize.Tag = "CloneDrive";
            ShowPage(resize);
        }

        private void RescoureDiskDetail_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires both when the page is shown and when it is hidden, so memory is
            // flushed at each switch.
            Program.FlushMemory();
        }

        /// <summary>
        /// Shared by the three buttons for the hover image; a missing file is logged and the current
        /// image stays.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one bottom-row button: all share y 555 and a width of 75, and the callers place
        /// them at x 451, 532 and 613, 81 apart, leaving a 6-pixel gap; the bottom-right anchor
        /// keeps the row in the corner when the page is resized.
        /// </summary>
        private Button NewButton(string name, int x, int tabIndex, EventHandler click)
        {
            Button btn = new Button();
            btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn.AutoEllipsis = true;
            btn.BackColor = Color.FromArgb(49, 101, 182);
            btn.BackgroundImageLayout = ImageLayout.Stretch;
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatStyle = FlatStyle.Flat;
            btn.Font = new Font("Arial", 9F);
            btn.ForeColor = Color.White;
            btn.Location = new Point(x, 555);
            btn.Name = name;
            btn.Size = new Size(75, 24);
            btn.TabIndex = tabIndex;
            btn.UseVisualStyleBackColor = false;
            // Each button gets its own click handler but the same hover pair, so the image swap is
            // identical across all three.
            btn.Click += click;
            btn.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            btn.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            return btn;
        }

        /// <summary>
        /// Builds a detail label 20 pixels high; callers put titles at x 20 in bold and values at x
        /// 40, so each value sits indented under its title.
        /// </summary>
        private Label NewLabel(string name, int x, int y, int width, bool bold)
        {
            Label lbl = new Label();
            lbl.Font = new Font("Arial", 9F, bold ? FontStyle.Bold : FontStyle.Regular);
            lbl.Location = new Point(x, y);
            lbl.Name = name;
            lbl.Size = new Size(width, 20);
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            return lbl;
        }

        /// <summary>
        /// Source rows sit at y 20, 44 and 66 and destination rows at 110, 134 and 156, leaving a
        /// gap between the groups, with the resize link at 200; the buttons take TabIndex 0 to 2 as
        /// Previous, Next, Cancel, so focus moves left to right along the row.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new Label();
            this.lbl_main = new Label();
            this.lbl_Title = new Label();
            this.panel1 = new Panel();
            this.lbl_SrcTitle = NewLabel("lbl_SrcTitle", 20, 20, 640, true);
            this.lbl_SrcName = NewLabel("lbl_SrcName", 40, 44, 620, false);
            this.lbl_SrcSize = NewLabel("lbl_SrcSize", 40, 66, 620, false);
            this.lbl_DstTitle = NewLabel("lbl_DstTitle", 20, 110, 640, true);
            this.lbl_DstName = NewLabel("lbl_DstName", 40, 134, 620, false);
            this.lbl_DstSize = NewLabel("lbl_DstSize", 40, 156, 620, false);
            this.link_Resize = new LinkLabel();
            this.Btn_Previous = NewButton("Btn_Previous", 451, 0, new EventHandler(this.Btn_Previous_Click));
            this.Btn_Next = NewButton("Btn_Next", 532, 1, new EventHandler(this.Btn_Next_Click));
            this.Btn_Cancel = NewButton("Btn_Cancel", 613, 2, new EventHandler(this.Btn_Cancel_Click));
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
            this.label5.TabIndex = 4;
            // 
            // lbl_main
            // 
            this.lbl_main.Font = new Font("Arial", 15F, FontStyle.Bold);
            this.lbl_main.ForeColor = Color.FromArgb(49, 101, 182);
            this.lbl_main.Location = new Point(7, 3);
            this.lbl_main.Name = "lbl_main";
            this.lbl_main.Size = new Size(689, 24);
            this.lbl_main.TabIndex = 3;
            // 
            // lbl_Title
            // 
            this.lbl_Title.Font = new Font("Arial", 9F);
            this.lbl_Title.Location = new Point(10, 34);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(684, 30);
            this.lbl_Title.TabIndex = 6;
            this.lbl_Title.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // link_Resize
            // 
            this.link_Resize.Font = new Font("Arial", 9F);
            this.link_Resize.Location = new Point(20, 200);
            this.link_Resize.Name = "link_Resize";
            this.link_Resize.Size = new Size(640, 20);
            this.link_Resize.TabIndex = 0;
            this.link_Resize.TabStop = true;
            this.link_Resize.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_Resize_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbl_SrcTitle);
            this.panel1.Controls.Add(this.lbl_SrcName);
            this.panel1.Controls.Add(this.lbl_SrcSize);
            this.panel1.Controls.Add(this.lbl_DstTitle);
            this.panel1.Controls.Add(this.lbl_DstName);
            this.panel1.Controls.Add(this.lbl_DstSize);
            this.panel1.Controls.Add(this.link_Resize);
            this.panel1.Location = new Point(9, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(684, 469);
            this.panel1.TabIndex = 7;
            // 
            // RescoureDiskDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.Btn_Previous);
            this.Controls.Add(this.Btn_Next);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_main);
            this.Name = "RescoureDiskDetail";
            this.Size = new Size(704, 603);
            this.VisibleChanged += new EventHandler(this.RescoureDiskDetail_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
