/*
 * A borderless dialog lists drive letters returned by a request to LoadMain.efbComOcx and sends
 * the chosen letter back in a second request. On load it fills texts from ReadXmlSource, picks a
 * banner by registration fields, sends request 20 and turns the reply's "letter" element into list
 * items. OK sends request 21 with the selected letter, closes on an "err" of "0" and otherwise
 * shows the mapped error text. Dragging the title panel moves the form through static fields on
 * LoadMain, and the close panel swaps between two image files as the mouse moves over it and
 * leaves.
 */
namespace DALNETOR.UserControlTools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class OFFMapNetworkConnect : Form
    {
        private Button btn_cancel;
        private Button btn_OK;
        /// <summary>
        /// Holds the image list created in InitializeComponent, so Dispose releases it with the
        /// form.
        /// </summary>
        private IContainer components = null;
        private ImageList imageListSmallIcon;
        private Label label5;
        private Panel lbl_CloseImage;
        private Label lbl_Title;
        private Label lbl_Title_Node;
        private Label lbl_Title_Node_Context;
        private ListView listView1;
        private Panel panel1;
        private Panel panel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three SuspendLayout calls are paired with the ResumeLayout calls at the end, so
        /// layout runs once after all controls are placed. label5 is 1 pixel high and acts as a
        /// rule under the title.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OFFMapNetworkConnect));
            this.label5 = new Label();
            this.btn_cancel = new Button();
            this.btn_OK = new Button();
            this.listView1 = new ListView();
            this.imageListSmallIcon = new ImageList(this.components);
            this.lbl_Title_Node = new Label();
            this.lbl_Title_Node_Context = new Label();
            this.lbl_Title = new Label();
            this.panel2 = new Panel();
            this.lbl_CloseImage = new Panel();
            this.panel1 = new Panel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.label5.BackColor = Color.FromArgb(0x31, 0x65, 0xb6);
            this.label5.Location = new Point(6, 0x23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x1ef, 1);
            this.label5.TabIndex = 5;
            this.btn_cancel.AutoEllipsis = true;
            this.btn_cancel.BackgroundImage = (Image) resources.GetObject("btn_cancel.BackgroundImage");
            this.btn_cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = FlatStyle.Flat;
            this.btn_cancel.Font = new Font("Arial", 9f);
            this.btn_cancel.ForeColor = Color.White;
            this.btn_cancel.Location = new Point(0x1ca, 0x16f);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(0x4b, 0x18);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.btn_OK.AutoEllipsis = true;
            this.btn_OK.BackgroundImage = (Image) resources.GetObject("btn_OK.BackgroundImage");
            this.btn_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_OK.FlatAppearance.BorderSize = 0;
            this.btn_OK.FlatStyle = FlatStyle.Flat;
            this.btn_OK.Font = new Font("Arial", 9f);
            this.btn_OK.ForeColor = Color.White;
            this.btn_OK.Location = new Point(0x175, 0x16f);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(0x4b, 0x18);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.listView1.LargeImageList = this.imageListSmallIcon;
            this.listView1.Location = new Point(9, 0x63);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(0x20c, 0xfd);
            this.listView1.StateImageList = this.imageListSmallIcon;
            this.listView1.TabIndex = 0x48;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.imageListSmallIcon.ImageStream = (ImageListStreamer) resources.GetObject("imageListSmallIcon.ImageStream");
            this.imageListSmallIcon.TransparentColor = Color.Transparent;
            this.imageListSmallIcon.Images.SetKeyName(0, "1.png");
            this.lbl_Title_Node.Font = new Font("Arial", 9f);
            this.lbl_Title_Node.ForeColor = Color.Black;
            this.lbl_Title_Node.Location = new Point(10, 0x2c);
            this.lbl_Title_Node.Name = "lbl_Title_Node";
            this.lbl_Title_Node.Size = new Size(390, 0x18);
            this.lbl_Title_Node.TabIndex = 0x49;
            this.lbl_Title_Node.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_Title_Node_Context.Font = new Font("Arial", 9f);
            this.lbl_Title_Node_Context.ForeColor = Color.Black;
            this.lbl_Title_Node_Context.Location = new Point(10, 0x48);
            this.lbl_Title_Node_Context.Name = "lbl_Title_Node_Context";
            this.lbl_Title_Node_Context.Size = new Size(390, 0x18);
            this.lbl_Title_Node_Context.TabIndex = 0x4a;
            this.lbl_Title_Node_Context.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_Title.Font = new Font("Arial", 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_Title.ForeColor = Color.FromArgb(0x31, 0x65, 0xb6);
            this.lbl_Title.Location = new Point(9, 9);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(0x210, 0x18);
            this.lbl_Title.TabIndex = 0x4b;
            this.lbl_Title.TextAlign = ContentAlignment.MiddleLeft;
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Controls.Add(this.lbl_CloseImage);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x2bd, 0x42);
            this.panel2.TabIndex = 0x4c;
            this.panel2.MouseDown += new MouseEventHandler(this.panlTitle_MouseDown);
            this.panel2.MouseMove += new MouseEventHandler(this.panlTitle_MouseMove);
            this.panel2.MouseUp += new MouseEventHandler(this.panlTitle_MouseUp);
            this.lbl_CloseImage.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbl_CloseImage.Cursor = Cursors.Hand;
            this.lbl_CloseImage.Location = new Point(0x1f7, 0);
            this.lbl_CloseImage.Name = "lbl_CloseImage";
            this.lbl_CloseImage.Size = new Size(0x30, 20);
            this.lbl_CloseImage.TabIndex = 0x10;
            this.lbl_CloseImage.Click += new EventHandler(this.btn_cancel_Click);
            this.lbl_CloseImage.MouseLeave += new EventHandler(this.lbl_CloseImage_MouseLeave);
            this.lbl_CloseImage.MouseHover += new EventHandler(this.lbl_CloseImage_MouseHover);
            this.lbl_CloseImage.MouseMove += new MouseEventHandler(this.lbl_CloseImage_MouseMove);
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.lbl_Title);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.btn_OK);
            this.panel1.Controls.Add(this.lbl_Title_Node_Context);
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.lbl_Title_Node);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Location = new Point(6, 0x42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x222, 0x194);
            this.panel1.TabIndex = 0x4d;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0x71, 0xa5, 0xc6);
            base.CancelButton = this.btn_cancel;
            base.ClientSize = new Size(0x22e, 0x1de);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel2);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OFFMapNetworkConnect";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.MapNetworkConnect_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each swap disposes the replaced image after assigning the new one. Because of this, the
        /// bitmaps loaded by these handlers do not pile up, even though MouseMove loads a new one
        /// on every move.
        /// </summary>
        private void lbl_CloseImage_MouseHover(object sender, EventArgs e)
        {
            Image old = this.lbl_CloseImage.BackgroundImage;
            this.lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + @"Image\\tsclose_2.png");
            if (old != null) old.Dispose();
        }

        private void lbl_CloseImage_MouseLeave(object sender, EventArgs e)
        {
            Image old = this.lbl_CloseImage.BackgroundImage;
            this.lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + @"Image\\tsclose.png");
            if (old != null) old.Dispose();
        }

        private void lbl_CloseImage_MouseMove(object sender, MouseEventArgs e)
        {
            Image old = this.lbl_CloseImage.BackgroundImage;
            this.lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + @"Image\\tsclose_2.png");
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Runs from the Load event rather than the constructor, so the texts, images and drive
        /// list are fetched each time the form is loaded.
        /// </summary>
        private void Load_Control_Source()
        {
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            this.lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + @"Image\\tsclose.png");
            // ProductGuid is tested before ProductID, so ProductID only chooses the banner when
            // ProductGuid is not "0".
            if (Program.registerInfo.ProductGuid == "0")
            {
                this.panel2.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\bg-top_free.jpg");
            }
            else if (Program.registerInfo.ProductID == "0")
            {
                this.panel2.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\bg-top_Workstation.jpg");
            }
            else
            {
                this.panel2.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"resource\" + Program.registerInfo.ProductLanguage + @"\Image\bg-top_Server.jpg");
            }
            // Group 1 holds this dialog's strings and group 0 holds the shared button captions.
            this.lbl_Title.Text = ReadXmlSource.ReadNodeString(1, "OffNetMapWorkDrive_Title");
            this.lbl_Title_Node.Text = ReadXmlSource.ReadNodeString(1, "OffNetMapWorkDrive_Title_Node");
            this.lbl_Title_Node_Context.Text = ReadXmlSource.ReadNodeString(1, "OffNetMapWorkDrive_Title_Node_Context");
            this.btn_cancel.Text = ReadXmlSource.ReadNodeString(0, "Cancel");
            this.btn_OK.Text = ReadXmlSource.ReadNodeString(0, "OK");
            // This replaces the Details view set in InitializeComponent.
            this.listView1.View = View.LargeIcon;
            // DoRequest returns XML text. If the reply has no "letter" element, SelectSingleNode
            // returns null and reading InnerText throws before any item is added.
            string str = LoadMain.efbComOcx.DoRequest(20u, "<xml></xml>");
            XmlDocument document = new XmlDocument();
            document.LoadXml(str);
            XmlNode documentElement = document.DocumentElement;
            string[] strArray = documentElement.SelectSingleNode("letter").InnerText.Split(new char[] { ';' });
            // Sorting is set before items are added, so they are inserted in descending order.
            // Item 0, selected below, is then the highest letter.
            this.listView1.Sorting = SortOrder.Descending;
            // The letter list is split on ';' and the last piece is skipped, so a trailing ';'
            // adds no empty item. For example, "E;F;" splits to "E","F","" and yields "E:" and
            // "F:".
            for (int i = 0; i < (strArray.Length - 1); i++)
            {
                // The item text is SubItems[0], so btn_OK_Click reads it back from there. The
                // extra subitem becomes SubItems[1]. Image index 0 is the "1.png" entry in the
                // image list.
                ListViewItem item = new ListViewItem(strArray[i] + ":", 0);
                item.SubItems.Add(strArray[i] + ":");
                this.listView1.Items.AddRange(new ListViewItem[] { item });
            }
            // An empty reply leaves the list with nothing selected, so OK then shows the "no
            // drive" message.
            if (this.listView1.Items.Count > 0)
            {
                this.listView1.Items[0].Selected = true;
            }
        }

        private void MapNetworkConnect_Load(object sender, EventArgs e)
        {
            this.Load_Control_Source();
        }

        public OFFMapNetworkConnect()
        {
            this.InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // The close image's Click also runs this handler.
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// The drive comes only from the list selection, so it is one of the letters returned by
        /// request 20.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            string drive = "";
            // MultiSelect is off, so at most one item matches. An empty result means nothing is
            // selected.
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                if (this.listView1.Items[i].Selected)
                {
                    // This reads the same text as the item's own label, for example "F:".
                    drive = this.listView1.Items[i].SubItems[0].Text;
                }
            }
            if (drive == "")
            {
                MessageBox.Show(ReadXmlSource.ReadNodeString(1, "OffNetMapWorkDrive_Title_OFF"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Only the first character is sent, so "E:" becomes the drive "E".
                string str = LoadMain.efbComOcx.DoRequest(21u, "<xml><drive>" + drive.Substring(0, 1) + "</drive></xml>");
                XmlDocument document = new XmlDocument();
                document.LoadXml(str);
                XmlNode documentElement = document.DocumentElement;
                // Any "err" value other than "0" is a failure and the dialog stays open. If the
                // error lookup returns an empty string, no message is shown.
                if (documentElement.SelectSingleNode("err").InnerText != "0")
                {
                    // The whole reply is passed, not only the "err" value, so the lookup can read
                    // any element it needs.
                    string text = ErrorInfoRes.ErrorrInfoCode(str);
                    if (text != "")
                    {
                        MessageBox.Show(text, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    // Closing only here means a failed request leaves the list and selection
                    // unchanged, so the user can pick again.
                    base.Close();
                }
            }
        }

        /// <summary>
        /// The drag state lives in static fields on LoadMain, not on this form, so it is shared
        /// with whatever else uses those fields.
        /// </summary>
        private void panlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset is the negated grab point minus panel2's position. Adding it to the
                // screen cursor position keeps the grabbed point under the cursor. For example, a
                // click at (100,10) with panel2 at (0,0) gives (-100,-10), so a cursor at
                // (500,300) moves the form to (400,290).
                int xOffset = -e.X - this.panel2.Left;
                int yOffset = -e.Y - this.panel2.Top;
                LoadMain.mouseOffset = new Point(xOffset, yOffset);
                LoadMain.isMouseDown = true;
            }
        }

        private void panlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            // The flag is set only by a left-button press on the title panel and cleared on
            // left-button release.
            if (LoadMain.isMouseDown)
            {
                Point mousePosition = Control.MousePosition;
                mousePosition.Offset(LoadMain.mouseOffset.X, LoadMain.mouseOffset.Y);
                // Setting Location in screen coordinates assumes the form is top-level, which
                // holds for a dialog that centres on its parent.
                this.Location = mousePosition;
            }
        }

        private void panlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A release by any other button leaves the flag set, so moves keep dragging until
                // the left button is released.
                LoadMain.isMouseDown = false;
            }
        }
    }
}
