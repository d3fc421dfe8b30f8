/*
 * A modal prompt for credentials that writes into the caller's list. The caller shows the dialog
 * and reads the appended values only when the result is OK. Cancel leaves the list unchanged. The
 * title and icon come from Main's static fields, and the buttons use the same image hover handling
 * as the wizard pages.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    /// <summary>
    /// Asks the user name and password for a network destination (question 6 of the engine).
    /// </summary>
    public class CheckPassWord : Form
    {
        private Label lbl_node;
        private Label lbl_Destination;
        private Label lbl_User;
        private Label lbl_PassWord;
        private TextBox txt_User;
        private TextBox txt_PassWord;
        private Button btn_Ok;
        private Button btn_Cancel;

        /// <summary>
        /// The same list object the caller passed, so anything added here is seen by the caller.
        /// </summary>
        private ArrayList arr;

        /// <summary>
        /// msgArgs[0] is the destination shown; OK adds the user at [1] and the password at [2].
        /// Main.mainUI must be set before this constructor runs.
        /// </summary>
        public CheckPassWord(ArrayList msgArgs)
        {
            InitializeComponent();
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            Btn_Next_MouseLeave(this.btn_Ok, EventArgs.Empty);
            Btn_Next_MouseLeave(this.btn_Cancel, EventArgs.Empty);
            this.arr = msgArgs;
            this.lbl_node.Text = ReadXmlSource.ReadNodeString(1, "CheckPassWord_Note");
            // msgArgs must hold at least one element; an empty list makes the ArrayList indexer
            // throw ArgumentOutOfRangeException.
            this.lbl_Destination.Text = msgArgs[0].ToString();
            this.lbl_User.Text = ReadXmlSource.ReadNodeString(1, "CheckPassWord_User");
            this.lbl_PassWord.Text = ReadXmlSource.ReadNodeString(1, "CheckPassWord_PassWord");
            this.btn_Ok.Text = ReadXmlSource.ReadNodeString(1, "Button_OK");
            this.btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        /// <summary>
        /// AcceptButton makes Enter press OK, so the empty-user check also runs on Enter. No
        /// CancelButton is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_node = new Label();
            this.lbl_Destination = new Label();
            this.lbl_User = new Label();
            this.lbl_PassWord = new Label();
            this.txt_User = new TextBox();
            this.txt_PassWord = new TextBox();
            this.btn_Ok = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // 
            // lbl_node
            // 
            this.lbl_node.Font = new Font("Arial", 9F);
            this.lbl_node.Location = new Point(12, 9);
            this.lbl_node.Name = "lbl_node";
            this.lbl_node.Size = new Size(391, 20);
            this.lbl_node.TabIndex = 10;
            this.lbl_node.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_Destination
            // 
            this.lbl_Destination.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lbl_Destination.Location = new Point(12, 31);
            this.lbl_Destination.Name = "lbl_Destination";
            this.lbl_Destination.Size = new Size(391, 20);
            this.lbl_Destination.TabIndex = 11;
            this.lbl_Destination.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_User
            // 
            this.lbl_User.Font = new Font("Arial", 9F);
            this.lbl_User.Location = new Point(12, 62);
            this.lbl_User.Name = "lbl_User";
            this.lbl_User.Size = new Size(100, 21);
            this.lbl_User.TabIndex = 12;
            this.lbl_User.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_User
            // 
            this.txt_User.Font = new Font("Arial", 9F);
            this.txt_User.Location = new Point(118, 62);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new Size(285, 21);
            this.txt_User.TabIndex = 0;
            // 
            // lbl_PassWord
            // 
            this.lbl_PassWord.Font = new Font("Arial", 9F);
            this.lbl_PassWord.Location = new Point(12, 92);
            this.lbl_PassWord.Name = "lbl_PassWord";
            this.lbl_PassWord.Size = new Size(100, 21);
            this.lbl_PassWord.TabIndex = 13;
            this.lbl_PassWord.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_PassWord
            // 
            this.txt_PassWord.Font = new Font("Arial", 9F);
            this.txt_PassWord.Location = new Point(118, 92);
            this.txt_PassWord.Name = "txt_PassWord";
            this.txt_PassWord.PasswordChar = '*';
            this.txt_PassWord.Size = new Size(285, 21);
            this.txt_PassWord.TabIndex = 1;
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Ok.FlatAppearance.BorderSize = 0;
            this.btn_Ok.FlatStyle = FlatStyle.Flat;
            this.btn_Ok.Font = new Font("Arial", 9F);
            this.btn_Ok.ForeColor = Color.White;
            this.btn_Ok.Location = new Point(251, 126);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new Size(75, 24);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            this.btn_Ok.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Ok.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Cancel.FlatAppearance.BorderSize = 0;
            this.btn_Cancel.FlatStyle = FlatStyle.Flat;
            this.btn_Cancel.Font = new Font("Arial", 9F);
            this.btn_Cancel.ForeColor = Color.White;
            this.btn_Cancel.Location = new Point(332, 126);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 24);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            this.btn_Cancel.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Cancel.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // CheckPassWord
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(415, 158);
            this.Controls.Add(this.lbl_node);
            this.Controls.Add(this.lbl_Destination);
            this.Controls.Add(this.lbl_User);
            this.Controls.Add(this.txt_User);
            this.Controls.Add(this.lbl_PassWord);
            this.Controls.Add(this.txt_PassWord);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckPassWord";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// An empty user name is refused and the dialog stays open.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (this.txt_User.Text.Trim() == "")
            {
                MessageBox.Show(ReadXmlSource.ReadNodeString(1, "CheckPassWord_NoUser"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txt_User.Focus();
                return;
            }
            // OK appends its values, so the user and password end up at indexes 1 and 2 only when
            // the list held exactly one element beforehand.
            arr.Add(this.txt_User.Text.Trim());
            // Unlike the user name, the password is stored untrimmed, so leading and trailing
            // spaces stay part of it.
            arr.Add(this.txt_PassWord.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closing through the title bar also returns Cancel, so a caller can treat every
            // result other than OK the same way.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// If the sender is not a Button, btn is null, and the resulting exception is caught and
        /// logged in the same way as a missing image file.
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
    }
}
