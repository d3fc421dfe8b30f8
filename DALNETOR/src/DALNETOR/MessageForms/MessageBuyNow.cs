/*
 * A modal notice with two buttons whose message and button labels come from ReadXmlSource when the
 * form is built. Buy Now tries to open a link read from the same source, logs any failure through
 * Program.WriteLog and returns OK either way; Continue returns Cancel. Both buttons swap their
 * background between two image files on hover, loading each image from disk under
 * Program.m_DMexePath and disposing the one it replaces.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    /// <summary>
    /// Shown by the free edition before a clone. Buy Now opens the purchase link and ends the
    /// dialog with OK; Continue ends it with Cancel. Either way the clone wizard goes on.
    /// </summary>
    public class MessageBuyNow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Context;
        private Button btn_BuyNow;
        private Button btn_Continue;
        private SplitContainer panlControl;

        public MessageBuyNow(SplitContainer panl)
        {
            InitializeComponent();
            // Main.mainUI must already exist, or reading its Icon throws.
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            this.panlControl = panl;
            lbl_Context.Text = ReadXmlSource.ReadNodeString(1, "BuyNow_Clone_Note");
            btn_BuyNow.Text = ReadXmlSource.ReadNodeString(1, "Btn_BuyNow");
            btn_Continue.Text = ReadXmlSource.ReadNodeString(1, "Btn_Continue");
        }

        private void btn_BuyNow_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start on a link string hands it to the shell; a failure is only logged,
                // so the caller still gets OK whether or not anything opened.
                Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow"));
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Open vmware net:" + ex.Message + ex.StackTrace);
            }
            // On a form shown with ShowDialog, assigning DialogResult closes it, so no Close call
            // is needed here.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Continue_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                // The path is joined by plain concatenation, so Program.m_DMexePath must end with
                // a separator.
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Hover.png");
                // The old image is disposed only after the new one is assigned, so the button
                // never holds a disposed image; if FromFile throws, the current image stays and
                // nothing is disposed.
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
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Normal.png");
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

        private void InitializeComponent()
        {
            this.lbl_Context = new Label();
            this.btn_BuyNow = new Button();
            this.btn_Continue = new Button();
            this.SuspendLayout();
            // 
            // lbl_Context
            // 
            this.lbl_Context.Font = new Font("Arial", 9F);
            this.lbl_Context.Location = new Point(11, 9);
            this.lbl_Context.Name = "lbl_Context";
            this.lbl_Context.Size = new Size(406, 90);
            this.lbl_Context.TabIndex = 2;
            this.lbl_Context.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btn_BuyNow
            // 
            this.btn_BuyNow.BackColor = Color.FromArgb(49, 101, 182);
            this.btn_BuyNow.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_BuyNow.FlatAppearance.BorderSize = 0;
            this.btn_BuyNow.FlatStyle = FlatStyle.Flat;
            this.btn_BuyNow.Font = new Font("Arial", 9F);
            this.btn_BuyNow.ForeColor = Color.White;
            this.btn_BuyNow.Location = new Point(266, 110);
            this.btn_BuyNow.Name = "btn_BuyNow";
            this.btn_BuyNow.Size = new Size(75, 24);
            this.btn_BuyNow.TabIndex = 1;
            this.btn_BuyNow.UseVisualStyleBackColor = false;
            this.btn_BuyNow.Click += new EventHandler(this.btn_BuyNow_Click);
            this.btn_BuyNow.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_BuyNow.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // btn_Continue
            // 
            this.btn_Continue.BackColor = Color.FromArgb(49, 101, 182);
            this.btn_Continue.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Continue.FlatAppearance.BorderSize = 0;
            this.btn_Continue.FlatStyle = FlatStyle.Flat;
            this.btn_Continue.Font = new Font("Arial", 9F);
            this.btn_Continue.ForeColor = Color.White;
            this.btn_Continue.Location = new Point(347, 110);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new Size(75, 24);
            this.btn_Continue.TabIndex = 0;
            this.btn_Continue.UseVisualStyleBackColor = false;
            this.btn_Continue.Click += new EventHandler(this.btn_Continue_Click);
            this.btn_Continue.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Continue.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // MessageBuyNow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(428, 139);
            this.Controls.Add(this.lbl_Context);
            this.Controls.Add(this.btn_BuyNow);
            this.Controls.Add(this.btn_Continue);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBuyNow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
