/*
 * Runs a borderless, localized registration form that collects a user name, an optional company
 * and a serial number and submits them through Program.RegisterProductEx. Load takes its captions
 * from INI resources keyed by Program.registerInfo.ProductLanguage and its images from files under
 * Program.m_DMexePath. One TextChanged handler gates the OK button. btn_Next_Click reads three
 * numeric settings from Setting.ini into the StringBuilder fields just before the call. The caller
 * reads DialogResult after ShowDialog: OK follows an accepted serial, and Cancel follows the quit
 * button or the close image.
 */
using System;
using System.Windows.Forms;

namespace Wi
{
    /// <summary>
    /// Borderless registration dialog, so the lbl_CloseImage panel serves as its close button. It
    /// closes with DialogResult.OK only after the serial number is accepted, and with Cancel
    /// otherwise.
    /// </summary>
    public class SerialNumber : Form
    {
        /// <summary>
        /// These are receive buffers for GetPrivateProfileString. Their capacity of 100 is larger
        /// than the sizes passed when reading (10, 10 and 50).
        /// </summary>
        public System.Text.StringBuilder RegID = new System.Text.StringBuilder(100);
        /// <summary>
        /// RegLanguage receives the regtype key and RegType receives regversion, so these field
        /// names do not match the keys they hold.
        /// </summary>
        public System.Text.StringBuilder RegLanguage = new System.Text.StringBuilder(100);
        public System.Text.StringBuilder RegType = new System.Text.StringBuilder(100);

        public SerialNumber()
        {
            // Builds the controls and wires the event handlers; the localized text and the disk
            // images are applied later, in SerialNumber_Load.
            this.InitializeComponent();
        }

        private void SerialNumber_Load(object sender, EventArgs e)
        {
            // This image and the close image below load outside the try block, so a missing file
            // throws out of Load.
            this.panel3.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "image\\" + Program.registerInfo.ProductLanguage + "\\" + "bg-top_free.jpg");
            // ProductID "0" picks the TITLE_WORK caption and any other ID picks TITLE_SERVER, but
            // the LIMIT read inside the try block replaces either title when it succeeds.
            if (Program.registerInfo.ProductID == "0")
                this.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "TITLE_WORK", 1, "");
            else
                this.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "TITLE_SERVER", 1, "");

            // The hover, move and leave handlers dispose whatever image is on this panel, this one
            // included.
            lbl_CloseImage.BackgroundImage = new System.Drawing.Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose.png");

            // Any failure here is swallowed, so the labels and buttons not yet set keep their
            // designer English text.
            try
            {
                this.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "LIMIT", 1, "");
                this.lbl_Title.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_CONTAINER_TEXT", 1, "");
                this.lbl_ContextTitle.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "THANKS", 1, "");
                this.lbl_Description.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "EXPPIRED", 1, "");
                this.lbl_UserName.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_NAME_S", 1, "");
                this.lbl_Company.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_COMPANY_S", 1, "");
                this.lbl_SN.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_SN_S", 1, "");
                this.btn_Quit.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_BTN_QUIT", 1, "");
                this.btn_Next.Text = Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_BTN_NEXT", 1, "");
                // Replaces the image embedded by the designer with the file on disk.
                this.pictureBox1.Image = System.Drawing.Image.FromFile(Program.m_DMexePath + "image\\" + "progress.bmp");
            }
            catch (Exception)
            {
            }
        }

        private void btn_Quit_Click(object sender, EventArgs e)
        {
            // Cancel lets the caller of ShowDialog tell a quit apart from a successful
            // registration.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lbl_CloseImage_MouseHover(object sender, EventArgs e)
        {
            // Each hover creates a new Bitmap from disk. MouseMove does the same, and MouseLeave
            // restores the normal image.
            System.Drawing.Image old = lbl_CloseImage.BackgroundImage;
            // The new Bitmap is built before the assignment, so a missing file throws with the old
            // image still in place. The old image is disposed only after the swap, so the panel
            // never holds a disposed bitmap.
            lbl_CloseImage.BackgroundImage = new System.Drawing.Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose_2.png");
            if (old != null) old.Dispose();
        }

        private void lbl_CloseImage_MouseLeave(object sender, EventArgs e)
        {
            System.Drawing.Image old = lbl_CloseImage.BackgroundImage;
            // Restores the normal close image, with the same order of building, assigning and then
            // disposing.
            lbl_CloseImage.BackgroundImage = new System.Drawing.Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose.png");
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// A field holding only spaces counts as filled, because IsNullOrEmpty checks only for null
        /// or zero length.
        /// </summary>
        private void txt_UserName_TextChanged(object sender, EventArgs e)
        {
            // Shared by both the user name and serial TextChanged events. Company is optional, but
            // Next stays disabled while either of the two required fields is empty.
            if (string.IsNullOrEmpty(this.txt_UserName.Text) || string.IsNullOrEmpty(this.txt_SN.Text))
                this.btn_Next.Enabled = false;
            else
                this.btn_Next.Enabled = true;
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            // A fixed GUID, passed as the fourth argument of RegisterProductEx.
            string GUID = "{64CD7653-3054-401b-B5D6-25D7682A49C5}";

            // Missing keys fall back to the defaults, giving 9, 22 and 2304. A non-numeric value
            // in the INI makes Int32.Parse throw, and that is not caught.
            Program.GetPrivateProfileString("REG", "regid", "9", RegID, 10, Program.m_DMexePath + "Setting.ini");
            // Each read is capped at the size given, here 10, 10 and 50 characters. A key such as
            // regtype=15 yields "15" and then 15, while a key that is present but empty yields an
            // empty string, which Int32.Parse rejects.
            Program.GetPrivateProfileString("REG", "regtype", "22", RegLanguage, 10, Program.m_DMexePath + "Setting.ini");
            Program.GetPrivateProfileString("REG", "regversion", "2304", RegType, 50, Program.m_DMexePath + "Setting.ini");

            // Arguments are passed in the order regid, regtype, regversion, followed by the GUID
            // and the three text fields.
            bool Verify = Program.RegisterProductEx(Int32.Parse(RegID.ToString()), Int32.Parse(RegLanguage.ToString()), Int32.Parse(RegType.ToString())
                , GUID, txt_UserName.Text
                , txt_Company.Text, txt_SN.Text, true);

            // On failure the dialog stays open so the user can correct the entries and try again.
            if (Verify)
            {
                // Looks up the sysdca value under the machine Run key through
                // Utility.Get64BitRegistryKey. Any exception from that call is swallowed, and
                // data2 then stays empty.
                string hivename2 = "HKEY_LOCAL_MACHINE";
                string subkey2 = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
                string valueName2 = "sysdca";
                string data2 = string.Empty;

                try
                {
                    data2 = Utility.Get64BitRegistryKey(hivename2, subkey2, valueName2);
                }
                catch
                {

                }
                
                 
                // MessageBox.Show blocks, so DialogResult is set only after the user dismisses the
                // success box. Both boxes take their caption from the LIMIT resource.
                MessageBox.Show(Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_SUCCESS_MSG1", 1, ""), Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "LIMIT", 1, ""), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // On a form shown with ShowDialog, setting DialogResult already ends the modal
                // loop, and Close gives the same result if the form is shown modelessly.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBox.Show(Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "REG_ERROR_MSG2", 1, ""), Program.ReadINIResource(Program.registerInfo.ProductLanguage.ToString(), "LIMIT", 1, ""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }


        private void lbl_CloseImage_MouseMove(object sender, MouseEventArgs e)
        {
            System.Drawing.Image old = lbl_CloseImage.BackgroundImage;
            // MouseMove fires over and over while the pointer moves across the panel, so every
            // movement reloads tsclose_2.png from disk and disposes the image it replaces.
            lbl_CloseImage.BackgroundImage = new System.Drawing.Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose_2.png");
            if (old != null) old.Dispose();
        }

        private void btn_Quit_Click_1(object sender, EventArgs e)
        {
            // InitializeComponent wires this handler to btn_Quit.Click, and it has the same result
            // as lbl_CloseImage_Click.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lbl_CloseImage_Click(object sender, EventArgs e)
        {
            // Clicking the close image has the same result as Quit.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null in the code shown, so only base.Dispose runs, and it disposes
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumber));
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_CloseImage = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_Next = new System.Windows.Forms.Button();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.btn_Quit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Description = new System.Windows.Forms.Label();
            this.txt_SN = new System.Windows.Forms.TextBox();
            this.txt_Company = new System.Windows.Forms.TextBox();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.lbl_SN = new System.Windows.Forms.Label();
            this.lbl_Company = new System.Windows.Forms.Label();
            this.lbl_UserName = new System.Windows.Forms.Label();
            this.lbl_ContextTitle = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.lbl_CloseImage);
            this.panel3.Location = new System.Drawing.Point(-16, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(712, 66);
            this.panel3.TabIndex = 21;
            // 
            // lbl_CloseImage
            // 
            this.lbl_CloseImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbl_CloseImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_CloseImage.Location = new System.Drawing.Point(510, 0);
            this.lbl_CloseImage.Name = "lbl_CloseImage";
            this.lbl_CloseImage.Size = new System.Drawing.Size(42, 23);
            this.lbl_CloseImage.TabIndex = 16;
            this.lbl_CloseImage.Click += new System.EventHandler(this.lbl_CloseImage_Click);
            this.lbl_CloseImage.MouseLeave += new System.EventHandler(this.lbl_CloseImage_MouseLeave);
            this.lbl_CloseImage.MouseHover += new System.EventHandler(this.lbl_CloseImage_MouseHover);
            this.lbl_CloseImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_CloseImage_MouseMove);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.btn_Next);
            this.panel2.Controls.Add(this.lbl_Title);
            this.panel2.Controls.Add(this.btn_Quit);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(8, 65);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(528, 363);
            this.panel2.TabIndex = 20;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(85, 295);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btn_Next
            // 
            this.btn_Next.Enabled = false;
            this.btn_Next.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_Next.Location = new System.Drawing.Point(447, 328);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(75, 25);
            this.btn_Next.TabIndex = 1;
            this.btn_Next.Text = "OK";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // lbl_Title
            // 
            this.lbl_Title.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lbl_Title.Location = new System.Drawing.Point(91, 1);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(432, 25);
            this.lbl_Title.TabIndex = 3;
            this.lbl_Title.Text = "Software Setup";
            this.lbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Quit
            // 
            this.btn_Quit.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_Quit.Location = new System.Drawing.Point(93, 328);
            this.btn_Quit.Name = "btn_Quit";
            this.btn_Quit.Size = new System.Drawing.Size(75, 25);
            this.btn_Quit.TabIndex = 2;
            this.btn_Quit.Text = "Quit";
            this.btn_Quit.UseVisualStyleBackColor = true;
            this.btn_Quit.Click += new System.EventHandler(this.btn_Quit_Click_1);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbl_Description);
            this.panel1.Controls.Add(this.txt_SN);
            this.panel1.Controls.Add(this.txt_Company);
            this.panel1.Controls.Add(this.txt_UserName);
            this.panel1.Controls.Add(this.lbl_SN);
            this.panel1.Controls.Add(this.lbl_Company);
            this.panel1.Controls.Add(this.lbl_UserName);
            this.panel1.Controls.Add(this.lbl_ContextTitle);
            this.panel1.Font = new System.Drawing.Font("Arial", 9F);
            this.panel1.Location = new System.Drawing.Point(92, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 295);
            this.panel1.TabIndex = 0;
            // 
            // lbl_Description
            // 
            this.lbl_Description.Location = new System.Drawing.Point(4, 30);
            this.lbl_Description.Name = "lbl_Description";
            this.lbl_Description.Size = new System.Drawing.Size(405, 30);
            this.lbl_Description.TabIndex = 8;
            this.lbl_Description.Text = "A valid serial number is required to continue use Drive Clone.";
            // 
            // txt_SN
            // 
            this.txt_SN.Location = new System.Drawing.Point(156, 136);
            this.txt_SN.Name = "txt_SN";
            this.txt_SN.Size = new System.Drawing.Size(253, 21);
            this.txt_SN.TabIndex = 2;
            this.txt_SN.TextChanged += new System.EventHandler(this.txt_UserName_TextChanged);
            // 
            // txt_Company
            // 
            this.txt_Company.Location = new System.Drawing.Point(156, 108);
            this.txt_Company.Name = "txt_Company";
            this.txt_Company.Size = new System.Drawing.Size(253, 21);
            this.txt_Company.TabIndex = 1;
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(156, 80);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(253, 21);
            this.txt_UserName.TabIndex = 0;
            this.txt_UserName.TextChanged += new System.EventHandler(this.txt_UserName_TextChanged);
            // 
            // lbl_SN
            // 
            this.lbl_SN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SN.Location = new System.Drawing.Point(33, 134);
            this.lbl_SN.Name = "lbl_SN";
            this.lbl_SN.Size = new System.Drawing.Size(118, 25);
            this.lbl_SN.TabIndex = 7;
            this.lbl_SN.Text = "Serial Number:";
            this.lbl_SN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Company
            // 
            this.lbl_Company.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Company.Location = new System.Drawing.Point(33, 106);
            this.lbl_Company.Name = "lbl_Company";
            this.lbl_Company.Size = new System.Drawing.Size(118, 25);
            this.lbl_Company.TabIndex = 6;
            this.lbl_Company.Text = "Company:";
            this.lbl_Company.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_UserName
            // 
            this.lbl_UserName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_UserName.Location = new System.Drawing.Point(33, 78);
            this.lbl_UserName.Name = "lbl_UserName";
            this.lbl_UserName.Size = new System.Drawing.Size(118, 25);
            this.lbl_UserName.TabIndex = 5;
            this.lbl_UserName.Text = "User Name:";
            this.lbl_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ContextTitle
            // 
            this.lbl_ContextTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ContextTitle.Location = new System.Drawing.Point(4, 2);
            this.lbl_ContextTitle.Name = "lbl_ContextTitle";
            this.lbl_ContextTitle.Size = new System.Drawing.Size(417, 25);
            this.lbl_ContextTitle.TabIndex = 3;
            this.lbl_ContextTitle.Text = "Thank you for using Drive Clone";
            this.lbl_ContextTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SerialNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(165)))), ((int)(((byte)(198)))));
            this.ClientSize = new System.Drawing.Size(544, 437);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumber";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SerialNumber_Load);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Panel panel3;
        /// <summary>
        /// The close images on this panel are Bitmaps created from files, and the mouse handlers
        /// own and dispose them as they swap them.
        /// </summary>
        private Panel lbl_CloseImage;
        private Panel panel2;
        private PictureBox pictureBox1;
        private Button btn_Next;
        private Label lbl_Title;
        private Button btn_Quit;
        private Panel panel1;
        private Label lbl_Description;
        private TextBox txt_SN;
        private TextBox txt_Company;
        private TextBox txt_UserName;
        private Label lbl_SN;
        private Label lbl_Company;
        private Label lbl_UserName;
        private Label lbl_ContextTitle;
    }
}
