/*
 * A modal Yes/No question whose text comes from the caller and whose button labels come from
 * ReadXmlSource; each button sets the matching DialogResult and closes the form. The buttons swap
 * between a normal and a hover background image loaded from files under Program.m_DMexePath.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    /// <summary>
    /// Asks whether to send the user's email and IP address (question 3 of the engine): Yes or No.
    /// </summary>
    public class MessageSendEmail : Form
    {
        private Label lbl_node;
        private Button btn_Yes;
        private Button btn_No;

        /// <summary>
        /// msgArgs[0] is the question shown. Main.mainUI must be set before this constructor runs.
        /// </summary>
        public MessageSendEmail(ArrayList msgArgs)
        {
            InitializeComponent();
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            // Loads the normal background onto both buttons now, since otherwise they would show
            // no image until the pointer first leaves them.
            Btn_Next_MouseLeave(this.btn_Yes, EventArgs.Empty);
            Btn_Next_MouseLeave(this.btn_No, EventArgs.Empty);
            // An empty list throws ArgumentOutOfRangeException and a null first item throws
            // NullReferenceException, both before the form is shown.
            this.lbl_node.Text = msgArgs[0].ToString();
            this.btn_Yes.Text = ReadXmlSource.ReadNodeString(1, "Button_Yes");
            this.btn_No.Text = ReadXmlSource.ReadNodeString(1, "Button_No");
        }

        private void InitializeComponent()
        {
            this.lbl_node = new Label();
            this.btn_Yes = new Button();
            this.btn_No = new Button();
            this.SuspendLayout();
            // 
            // lbl_node
            // 
            this.lbl_node.Font = new Font("Arial", 9F);
            this.lbl_node.Location = new Point(12, 12);
            this.lbl_node.Name = "lbl_node";
            this.lbl_node.Size = new Size(391, 60);
            this.lbl_node.TabIndex = 2;
            this.lbl_node.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btn_Yes
            // 
            this.btn_Yes.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Yes.FlatAppearance.BorderSize = 0;
            this.btn_Yes.FlatStyle = FlatStyle.Flat;
            this.btn_Yes.Font = new Font("Arial", 9F);
            this.btn_Yes.ForeColor = Color.White;
            this.btn_Yes.Location = new Point(251, 84);
            this.btn_Yes.Name = "btn_Yes";
            this.btn_Yes.Size = new Size(75, 24);
            this.btn_Yes.TabIndex = 0;
            this.btn_Yes.UseVisualStyleBackColor = true;
            this.btn_Yes.Click += new EventHandler(this.btn_Yes_Click);
            this.btn_Yes.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Yes.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // btn_No
            // 
            this.btn_No.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_No.FlatAppearance.BorderSize = 0;
            this.btn_No.FlatStyle = FlatStyle.Flat;
            this.btn_No.Font = new Font("Arial", 9F);
            this.btn_No.ForeColor = Color.White;
            this.btn_No.Location = new Point(332, 84);
            this.btn_No.Name = "btn_No";
            this.btn_No.Size = new Size(75, 24);
            this.btn_No.TabIndex = 1;
            this.btn_No.UseVisualStyleBackColor = true;
            this.btn_No.Click += new EventHandler(this.btn_No_Click);
            this.btn_No.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_No.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // MessageSendEmail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(415, 116);
            this.Controls.Add(this.lbl_node);
            this.Controls.Add(this.btn_Yes);
            this.Controls.Add(this.btn_No);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageSendEmail";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void btn_Yes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btn_No_Click(object sender, EventArgs e)
        {
            // Closing from the title bar instead leaves a modal form's result as Cancel, so
            // callers can see three results, not two.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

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
                // If the file is missing or unreadable, FromFile throws before the assignment, so
                // the old image stays in place and only a log line is written.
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
