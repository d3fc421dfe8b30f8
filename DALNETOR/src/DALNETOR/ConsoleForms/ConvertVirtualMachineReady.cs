/*
 * Shows the final summary step of a partition-to-virtual-machine wizard inside Panel2 of a
 * SplitContainer that the caller passes in. Load fills the captions with localized strings and the
 * value cells with fields of the VirtualConvertProperties given to the constructor. Each
 * navigation button clears Panel2 and installs the next control: ConvertVirtualMachineType,
 * CloneProgressControl or UserControlClone. It then queues this control's own disposal with
 * BeginInvoke. The hover handlers replace the button backgrounds with images loaded from disk.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DALNETOR.ConsoleForms
{
    /// <summary>
    /// Summary step shown before a partition is converted to a virtual machine image. Each row
    /// pairs a caption label with a value label.
    /// </summary>
    public class ConvertVirtualMachineReady : UserControl
    {
        private IContainer components = null;
        private Label lbl_VirtualType_Context;
        private Label lbl_VirtualType;
        private Label lbl_SourceName_Comtexts;
        private Label lbl_SourceName;
        private Label lbl_SrcSize_Context;
        private Label lbl_SrcSize;
        private Label lbl_Line;
        private Label lbl_Destination_Context;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbl_Destination;
        private Button Btn_Previous;
        private Button Btn_Next;
        private Button Btn_Cancel;
        private Label lbl_Title;
        private Label lbl_gpt;
        private Label lbl_gpt_Context;

        /// <summary>
        /// Host whose Panel2 holds the current wizard step. Each button handler swaps Panel2's
        /// contents through this reference.
        /// </summary>
        private SplitContainer panlControl = null;

        /// <summary>
        /// Supplies every value cell in Load and every field of the request built in
        /// Btn_Next_Click.
        /// </summary>
        private VirtualConvertProperties virtualDeatil;

        public ConvertVirtualMachineReady()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads virtualDeatil, so the control must be built with this constructor before it
        /// is shown.
        /// </summary>
        public ConvertVirtualMachineReady(SplitContainer panl, VirtualConvertProperties virtualDetail)
        {
            this.InitializeComponent();
            this.panlControl = panl;
            this.virtualDeatil = virtualDetail;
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
        /// The table holds five rows, with captions in column 0 and values in column 1, in this
        /// order: GPT, destination, virtual type, source size, source name. GrowStyle FixedSize
        /// makes adding an eleventh cell throw instead of growing the table. The English caption
        /// texts are defaults that Load overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConvertVirtualMachineReady));
            this.lbl_VirtualType_Context = new Label();
            this.lbl_VirtualType = new Label();
            this.lbl_SourceName_Comtexts = new Label();
            this.lbl_SourceName = new Label();
            this.lbl_SrcSize_Context = new Label();
            this.lbl_SrcSize = new Label();
            this.lbl_Line = new Label();
            this.lbl_Destination_Context = new Label();
            this.panel1 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lbl_gpt = new Label();
            this.lbl_gpt_Context = new Label();
            this.lbl_Destination = new Label();
            this.Btn_Previous = new Button();
            this.Btn_Next = new Button();
            this.Btn_Cancel = new Button();
            this.lbl_Title = new Label();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_VirtualType_Context
            // 
            this.lbl_VirtualType_Context.Dock = DockStyle.Fill;
            this.lbl_VirtualType_Context.ForeColor = Color.Black;
            this.lbl_VirtualType_Context.Location = new Point(197, 60);
            this.lbl_VirtualType_Context.Name = "lbl_VirtualType_Context";
            this.lbl_VirtualType_Context.Size = new Size(476, 30);
            this.lbl_VirtualType_Context.TabIndex = 99;
            this.lbl_VirtualType_Context.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_VirtualType
            // 
            this.lbl_VirtualType.Dock = DockStyle.Fill;
            this.lbl_VirtualType.ForeColor = Color.Black;
            this.lbl_VirtualType.Location = new Point(3, 60);
            this.lbl_VirtualType.Name = "lbl_VirtualType";
            this.lbl_VirtualType.Size = new Size(188, 30);
            this.lbl_VirtualType.TabIndex = 98;
            this.lbl_VirtualType.Text = "Virtual machine type:";
            this.lbl_VirtualType.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_VirtualType.Visible = true;
            // 
            // lbl_SourceName_Comtexts
            // 
            this.lbl_SourceName_Comtexts.Dock = DockStyle.Fill;
            this.lbl_SourceName_Comtexts.ForeColor = Color.Black;
            this.lbl_SourceName_Comtexts.Location = new Point(197, 120);
            this.lbl_SourceName_Comtexts.Name = "lbl_SourceName_Comtexts";
            this.lbl_SourceName_Comtexts.Size = new Size(476, 32);
            this.lbl_SourceName_Comtexts.TabIndex = 97;
            this.lbl_SourceName_Comtexts.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_SourceName
            // 
            this.lbl_SourceName.Dock = DockStyle.Fill;
            this.lbl_SourceName.ForeColor = Color.Black;
            this.lbl_SourceName.Location = new Point(3, 120);
            this.lbl_SourceName.Name = "lbl_SourceName";
            this.lbl_SourceName.Size = new Size(188, 32);
            this.lbl_SourceName.TabIndex = 96;
            this.lbl_SourceName.Text = "Source partition name:";
            this.lbl_SourceName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_SrcSize_Context
            // 
            this.lbl_SrcSize_Context.Dock = DockStyle.Fill;
            this.lbl_SrcSize_Context.ForeColor = Color.Black;
            this.lbl_SrcSize_Context.Location = new Point(197, 90);
            this.lbl_SrcSize_Context.Name = "lbl_SrcSize_Context";
            this.lbl_SrcSize_Context.Size = new Size(476, 30);
            this.lbl_SrcSize_Context.TabIndex = 93;
            this.lbl_SrcSize_Context.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_SrcSize
            // 
            this.lbl_SrcSize.Dock = DockStyle.Fill;
            this.lbl_SrcSize.ForeColor = Color.Black;
            this.lbl_SrcSize.Location = new Point(3, 90);
            this.lbl_SrcSize.Name = "lbl_SrcSize";
            this.lbl_SrcSize.Size = new Size(188, 30);
            this.lbl_SrcSize.TabIndex = 92;
            this.lbl_SrcSize.Text = "Source partition size:";
            this.lbl_SrcSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_Line
            // 
            this.lbl_Line.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl_Line.BackColor = Color.FromArgb(49, 101, 182);
            this.lbl_Line.Location = new Point(10, 29);
            this.lbl_Line.Name = "lbl_Line";
            this.lbl_Line.Size = new Size(684, 1);
            this.lbl_Line.TabIndex = 100;
            // 
            // lbl_Destination_Context
            // 
            this.lbl_Destination_Context.Dock = DockStyle.Fill;
            this.lbl_Destination_Context.ForeColor = Color.Black;
            this.lbl_Destination_Context.Location = new Point(197, 30);
            this.lbl_Destination_Context.Name = "lbl_Destination_Context";
            this.lbl_Destination_Context.Size = new Size(476, 30);
            this.lbl_Destination_Context.TabIndex = 91;
            this.lbl_Destination_Context.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.White;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Font = new Font("Arial", 9F);
            this.panel1.Location = new Point(10, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(684, 160);
            this.panel1.TabIndex = 101;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 482F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_SourceName_Comtexts, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl_SourceName, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl_gpt, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_gpt_Context, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Destination, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_SrcSize, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbl_VirtualType_Context, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_VirtualType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Destination_Context, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_SrcSize_Context, 1, 3);
            this.tableLayoutPanel1.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new Point(3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(676, 152);
            this.tableLayoutPanel1.TabIndex = 84;
            // 
            // lbl_gpt
            // 
            this.lbl_gpt.Dock = DockStyle.Fill;
            this.lbl_gpt.ForeColor = Color.Black;
            this.lbl_gpt.Location = new Point(3, 0);
            this.lbl_gpt.Name = "lbl_gpt";
            this.lbl_gpt.Size = new Size(188, 30);
            this.lbl_gpt.TabIndex = 90;
            this.lbl_gpt.Text = "GPT partition:";
            this.lbl_gpt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_gpt_Context
            // 
            this.lbl_gpt_Context.Dock = DockStyle.Fill;
            this.lbl_gpt_Context.ForeColor = Color.Black;
            this.lbl_gpt_Context.Location = new Point(197, 0);
            this.lbl_gpt_Context.Name = "lbl_gpt_Context";
            this.lbl_gpt_Context.Size = new Size(476, 30);
            this.lbl_gpt_Context.TabIndex = 91;
            this.lbl_gpt_Context.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_Destination
            // 
            this.lbl_Destination.Dock = DockStyle.Fill;
            this.lbl_Destination.ForeColor = Color.Black;
            this.lbl_Destination.Location = new Point(3, 30);
            this.lbl_Destination.Name = "lbl_Destination";
            this.lbl_Destination.Size = new Size(188, 30);
            this.lbl_Destination.TabIndex = 90;
            this.lbl_Destination.Text = "Destination:";
            this.lbl_Destination.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Btn_Previous
            // 
            this.Btn_Previous.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Previous.AutoEllipsis = true;
            this.Btn_Previous.BackgroundImage = (Image)resources.GetObject("Btn_Previous.BackgroundImage");
            this.Btn_Previous.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Previous.FlatAppearance.BorderSize = 0;
            this.Btn_Previous.FlatStyle = FlatStyle.Flat;
            this.Btn_Previous.Font = new Font("Arial", 9F);
            this.Btn_Previous.ForeColor = Color.White;
            this.Btn_Previous.Location = new Point(451, 555);
            this.Btn_Previous.Name = "Btn_Previous";
            this.Btn_Previous.Size = new Size(75, 24);
            this.Btn_Previous.TabIndex = 104;
            this.Btn_Previous.UseVisualStyleBackColor = true;
            this.Btn_Previous.Click += new EventHandler(this.Btn_Previous_Click);
            this.Btn_Previous.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Previous.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Btn_Next
            // 
            this.Btn_Next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Next.AutoEllipsis = true;
            this.Btn_Next.BackgroundImage = (Image)resources.GetObject("Btn_Next.BackgroundImage");
            this.Btn_Next.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Next.FlatAppearance.BorderSize = 0;
            this.Btn_Next.FlatStyle = FlatStyle.Flat;
            this.Btn_Next.Font = new Font("Arial", 9F);
            this.Btn_Next.ForeColor = Color.White;
            this.Btn_Next.Location = new Point(532, 555);
            this.Btn_Next.Name = "Btn_Next";
            this.Btn_Next.Size = new Size(75, 24);
            this.Btn_Next.TabIndex = 102;
            this.Btn_Next.UseVisualStyleBackColor = true;
            this.Btn_Next.Click += new EventHandler(this.Btn_Next_Click);
            this.Btn_Next.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Next.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_Cancel.AutoEllipsis = true;
            this.Btn_Cancel.BackColor = Color.White;
            this.Btn_Cancel.BackgroundImage = (Image)resources.GetObject("Btn_Cancel.BackgroundImage");
            this.Btn_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.Btn_Cancel.FlatAppearance.BorderSize = 0;
            this.Btn_Cancel.FlatStyle = FlatStyle.Flat;
            this.Btn_Cancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Cancel.ForeColor = Color.White;
            this.Btn_Cancel.Location = new Point(613, 555);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new Size(75, 24);
            this.Btn_Cancel.TabIndex = 103;
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new EventHandler(this.Btn_Cancel_Click);
            this.Btn_Cancel.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.Btn_Cancel.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // lbl_Title
            // 
            this.lbl_Title.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl_Title.Font = new Font("Arial", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.ForeColor = Color.FromArgb(49, 101, 182);
            this.lbl_Title.Location = new Point(7, 2);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(689, 24);
            this.lbl_Title.TabIndex = 99;
            // 
            // ConvertVirtualMachineReady
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.lbl_Line);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Btn_Previous);
            this.Controls.Add(this.Btn_Next);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.lbl_Title);
            this.Name = "ConvertVirtualMachineReady";
            this.Size = new Size(704, 603);
            this.Load += new EventHandler(this.ConvertVirtualMachineReady_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The captions set in the designer are replaced here with the strings read for the current
        /// language.
        /// </summary>
        private void ConvertVirtualMachineReady_Load(object sender, EventArgs e)
        {
            lbl_gpt.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_GPTPrititon_Title");
            lbl_Destination.Text = ReadXmlSource.ReadNodeString(1, "GroupJobsDetailDestination");
            lbl_VirtualType.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_VirtualType_Title");
            lbl_SrcSize.Text = ReadXmlSource.ReadNodeString(1, "Clone_Partition_Confirm_Resource_Size");
            lbl_SourceName.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_SourceName_Title");
            
            // The values are shown exactly as stored, so SourceSize is displayed unformatted.
            this.lbl_Destination_Context.Text = this.virtualDeatil.FilePath;
            this.lbl_SrcSize_Context.Text = this.virtualDeatil.SourceSize;
            this.lbl_SourceName_Comtexts.Text = this.virtualDeatil.SourceName;
            // Only VirtualType 1 shows the VHD text. Every other value shows the VMware text.
            if (virtualDeatil.VirtualType == 1)
            {
                lbl_VirtualType_Context.Text = ReadXmlSource.ReadNodeString(0, "VMware_SelectType_VHD");
            }
            else
            {
                lbl_VirtualType_Context.Text = ReadXmlSource.ReadNodeString(0, "VMware_SelectType_VMware");
            }
            // GPT is compared as a string. Only "0" selects the Include text, and any other value,
            // including null, selects NotInclude.
            if (virtualDeatil.GPT == "0")
            {
                lbl_gpt_Context.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_GPTPrititon_Include");
            }
            else
            {
                lbl_gpt_Context.Text = ReadXmlSource.ReadNodeString(1, "ConvertVirtual_GPTPrititon_NotInclude");
            }
            //语言
            this.Btn_Previous.Text = ReadXmlSource.ReadNodeString(1, "Button_Previous");
            this.Btn_Next.Text = ReadXmlSource.ReadNodeString(1, "Button_Next");
            this.Btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        /// <summary>
        /// 转向上一步
        /// </summary>
        private void Btn_Previous_Click(object sender, EventArgs e)
        {
            // Clearing Panel2 first leaves the previous step as its only control. Tag is set
            // before that step is constructed, so the direction is already in place if the step
            // reads it.
            this.panlControl.Panel2.Controls.Clear();
            this.panlControl.Tag = "Previous";
            ConvertVirtualMachineType convertVirtualMachine = new ConvertVirtualMachineType(this.panlControl);
            convertVirtualMachine.Location = new System.Drawing.Point(0, 0);
            convertVirtualMachine.Dock = DockStyle.Fill;
            this.panlControl.Panel2.Controls.Add(convertVirtualMachine);
            // Controls.Clear removes this control from Panel2 but does not dispose it. Disposing
            // directly here would tear down the button whose Click is still running, so disposal
            // is posted to run after the handler returns.
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        private void Btn_Next_Click(object sender, EventArgs e)
        {
            // VmType set and VmPath left null make CloneProgressControl send request 7 with this
            // disk and file.
            diskDetailResize diskDetail = new diskDetailResize();
            // The integer type is sent as text. For example, VirtualType 1 becomes "1", the same
            // value Load treats as VHD.
            diskDetail.VmType = this.virtualDeatil.VirtualType.ToString();
            diskDetail.Srcdisk = this.virtualDeatil.SourceDisk;
            diskDetail.Srcname = this.virtualDeatil.SourceName;
            diskDetail.Srcsize = this.virtualDeatil.SourceSize;
            diskDetail.Dstname = this.virtualDeatil.FilePath;
            diskDetail.Type = "3";
            // The request is built before Panel2 is cleared because virtualDeatil belongs to this
            // control, which is disposed afterwards.
            this.panlControl.Panel2.Controls.Clear();
            CloneProgressControl progress = new CloneProgressControl(this.panlControl, diskDetail);
            progress.Dock = DockStyle.Fill;
            progress.Location = new System.Drawing.Point(0, 0);
            this.panlControl.Panel2.Controls.Add(progress);
            // Deferred for the same reason as in Btn_Previous_Click.
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            this.panlControl.Panel2.Controls.Clear();
            // The settings in virtualDeatil are not passed on. Cancelling therefore drops them and
            // restarts at UserControlClone with only the host.
            DALNETOR.UserControlFormNavigation.UserControlClone quickStart = new DALNETOR.UserControlFormNavigation.UserControlClone(this.panlControl);
            quickStart.Dock = DockStyle.Fill;
            quickStart.Location = new System.Drawing.Point(0, 0);
            this.panlControl.Panel2.Controls.Add(quickStart);
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// Shared by all three buttons. If the hover image cannot be loaded, the error is logged
        /// and the button keeps its current background.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button button = sender as Button;
            try
            {
                Image old = button.BackgroundImage;
                // The path is concatenated without a separator, so m_DMexePath must end with one.
                // Image.FromFile keeps the file open until the image is disposed.
                button.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                // The old image is disposed only after the new one is assigned, so the button
                // never holds a disposed image. On the first hover this disposes the designer
                // resource image.
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Image lost:" + ex.Message);
            }
        }

        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {
            // If the sender is not a Button, button is null. The resulting exception is raised
            // inside the try block and is logged like a missing file.
            Button button = sender as Button;
            try
            {
                Image old = button.BackgroundImage;
                // The normal image is reloaded from disk rather than restored from resources.
                // After the first hover, the button therefore shows the file image, and a missing
                // file leaves the hover image in place.
                button.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Image lost:" + ex.Message);
            }
        }
    }
}
