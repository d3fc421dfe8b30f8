/*
 * Builds the post-clone upgrade dialog. Load fills every label and button from resource texts, and
 * the registered product picks the second line. The two buttons share hover handlers that swap
 * their background between two PNG files beside the executable. Both constructors take the title
 * and icon from Main, so Main's static state must be set before either runs. The caller reads the
 * outcome from DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;

namespace DALNETOR.MessageForms
{
    /// <summary>
    /// Shown after cloning. Buy Now opens the purchase link and ends the dialog with OK. Continue
    /// ends it with Cancel.
    /// </summary>
    public class MessageUpgrade : Form
    {
        private IContainer components = null;
        private Label lbl_Context;
        private Button btn_BuyNow;
        private Button btn_Continue;
        private Label lbl_1;
        private Label lbl_2;
        /// <summary>
        /// Starts empty, so the parameterless constructor leaves an empty list; the other
        /// constructor replaces it with the caller's list itself, not a copy.
        /// </summary>
        private ArrayList list = new ArrayList();

        public MessageUpgrade()
        {
            // Must come first: it creates the controls and wires the Load, click and hover
            // handlers that the rest of the form relies on.
            InitializeComponent();
            // Main.mainUI must already exist, or reading its Icon throws.
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
        }
        /// <summary>
        /// 赋值列表
        /// </summary>
        /// <param name="arr">需传递的参数</param>
        public MessageUpgrade(ArrayList arr)
        {
            InitializeComponent();
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            list = arr;
        }
        /// <summary>
        /// Runs once before the form first shows, so the texts read here replace the English
        /// defaults that InitializeComponent sets.
        /// </summary>
        private void MessageUpgrade_Load(object sender, EventArgs e)
        {
            btn_BuyNow.Text = ReadXmlSource.ReadNodeString(1, "Btn_BuyNow");
            btn_Continue.Text = ReadXmlSource.ReadNodeString(1, "Btn_Continue");
            lbl_1.Text = ReadXmlSource.ReadNodeString(1, "Clone_Finish_Pop");
            // ProductID "0" shows the workstation text and any other value the server text.
            if (Program.registerInfo.ProductID == "0")
            {
                lbl_2.Text = ReadXmlSource.ReadNodeString(1, "Clone_Finish_Pop_context");
            }
            else
            {
                lbl_2.Text = ReadXmlSource.ReadNodeString(1, "Clone_Finish_Pop_context_Server");
            }
            lbl_Context.Text = ReadXmlSource.ReadNodeString(1, "BuyNow_Not");
        }

        /// <summary>
        /// If the hover image is missing, a level 1 log is written and the button keeps its current
        /// background.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            // Both hover handlers are wired only to the two buttons, so sender is a Button.
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                // The new image is loaded before the old one is touched, so a missing file throws
                // here and the button keeps its image intact.
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Hover.png");
                // The replaced image is disposed only after the swap, so each hover releases the
                // previous bitmap, and the button never paints a disposed image.
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                // Frame 1 of the helpers' stack traces is this handler, so the log names this file
                // and line.
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {

            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                // Mirrors the enter handler: it restores the normal image in the same
                // load-then-dispose order.
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + @"Image\imageMain\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        private void btn_BuyNow_Click(object sender, EventArgs e)
        {
            try
            {
                // This opens TBRLink_ButNow whatever the ProductID.
                Process.Start(ReadXmlSource.ReadNodeString(5, "TBRLink_ButNow"));
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Open vmware net:" + ex.Message + ex.StackTrace);
            }
            // Setting DialogResult closes a modal form, so the dialog ends with OK even when
            // opening the link failed.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Continue_Click(object sender, EventArgs e)
        {
            // For a modal form, setting DialogResult already closes it; the Close call also ends
            // the form when it was shown modeless.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageUpgrade));
            this.lbl_Context = new System.Windows.Forms.Label();
            this.btn_BuyNow = new System.Windows.Forms.Button();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.lbl_1 = new System.Windows.Forms.Label();
            this.lbl_2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_Context
            // 
            this.lbl_Context.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Context.Location = new System.Drawing.Point(11, 28);
            this.lbl_Context.Name = "lbl_Context";
            this.lbl_Context.Size = new System.Drawing.Size(406, 26);
            this.lbl_Context.TabIndex = 2;
            this.lbl_Context.Text = "DriveClone has successfully cloned this drive for you. ";
            this.lbl_Context.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_BuyNow
            // 
            this.btn_BuyNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_BuyNow.BackgroundImage")));
            this.btn_BuyNow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_BuyNow.FlatAppearance.BorderSize = 0;
            this.btn_BuyNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_BuyNow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_BuyNow.ForeColor = System.Drawing.Color.White;
            this.btn_BuyNow.Location = new System.Drawing.Point(266, 110);
            this.btn_BuyNow.Name = "btn_BuyNow";
            this.btn_BuyNow.Size = new System.Drawing.Size(75, 24);
            this.btn_BuyNow.TabIndex = 1;
            this.btn_BuyNow.UseVisualStyleBackColor = true;
            this.btn_BuyNow.Click += new System.EventHandler(this.btn_BuyNow_Click);
            this.btn_BuyNow.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_BuyNow.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // btn_Continue
            // 
            this.btn_Continue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Continue.BackgroundImage")));
            this.btn_Continue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Continue.FlatAppearance.BorderSize = 0;
            this.btn_Continue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Continue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Continue.ForeColor = System.Drawing.Color.White;
            this.btn_Continue.Location = new System.Drawing.Point(347, 110);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new System.Drawing.Size(75, 24);
            this.btn_Continue.TabIndex = 3;
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            this.btn_Continue.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Continue.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // lbl_1
            // 
            this.lbl_1.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_1.Location = new System.Drawing.Point(10, 7);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new System.Drawing.Size(406, 23);
            this.lbl_1.TabIndex = 4;
            this.lbl_1.Text = "Congratulations!";
            this.lbl_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_2
            // 
            this.lbl_2.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_2.Location = new System.Drawing.Point(11, 53);
            this.lbl_2.Name = "lbl_2";
            this.lbl_2.Size = new System.Drawing.Size(406, 48);
            this.lbl_2.TabIndex = 5;
            this.lbl_2.Text = "We recommend you to upgrade to DriveClone Workstation for getting advanced featur" +
    "es, such as Incremental Cloning, Mirror Drive, Defrag Cloning, Convert to VM, and more.";
            this.lbl_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(428, 139);
            this.Controls.Add(this.lbl_2);
            this.Controls.Add(this.lbl_1);
            this.Controls.Add(this.btn_Continue);
            this.Controls.Add(this.lbl_Context);
            this.Controls.Add(this.btn_BuyNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.MessageUpgrade_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
