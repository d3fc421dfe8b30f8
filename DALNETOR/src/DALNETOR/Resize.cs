/*
 * A modal dialog that asks for one volume's new size as a whole number and checks it against
 * bounds the caller passes as strings. The bounds are shown through a localized template and
 * parsed only when OK is pressed. The accepted value reaches the caller through shared static
 * state rather than a property of the form, so it persists until something overwrites it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DALNETOR
{
    /// <summary>
    /// Asks the new size in MB of one volume. OK accepts only a whole number from szmin to szmax,
    /// stores it in RescoureDiskResize.NewSize and ends with OK; anything else is refused with a
    /// message and the dialog stays. Cancel ends with Cancel. Main.mainUI must be set before this
    /// constructor runs.
    /// </summary>
    public class Resize : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Volume;
        private Label lbl_Range;
        private TextBox txt_Size;
        private Button btn_Ok;
        private Button btn_Cancel;

        private string szmax;
        private string szmin;

        public Resize(string name, string szmax, string szmin)
        {
            InitializeComponent();
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            this.szmax = szmax;
            this.szmin = szmin;
            lbl_Volume.Text = ReadXmlSource.ReadNodeString(1, "Resize_Volume") + " " + name;
            // Format puts szmin at {0} and szmax at {1}, so the template must use those slots; a
            // template naming {2} or higher throws FormatException here.
            lbl_Range.Text = string.Format(ReadXmlSource.ReadNodeString(1, "Resize_Range"), szmin, szmax);
            btn_Ok.Text = ReadXmlSource.ReadNodeString(1, "Button_OK");
            btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            long size, min, max;
            // NumberStyles.None with the invariant culture admits digits only, after Trim removes
            // outer spaces: with bounds "10" and "100", " 50 " passes, while "+50", "5.5",
            // "1,000", an empty box or a number past the range of long fails to parse and is
            // refused. The bounds use the default parse, so if either fails every entry is
            // refused; both ends are inclusive.
            if (long.TryParse(txt_Size.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out size)
                && long.TryParse(szmin, out min) && long.TryParse(szmax, out max)
                && size >= min && size <= max)
            {
                // The stored text is the parsed number, so "007" is saved as "7".
                RescoureDiskResize.NewSize = size.ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(string.Format(ReadXmlSource.ReadNodeString(1, "Resize_OutOfRange"), szmin, szmax), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus returns to the box so the user can retype at once; the dialog stays open
                // because DialogResult is left unset.
                txt_Size.Focus();
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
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
        /// AcceptButton makes Enter press OK and CancelButton makes Esc press Cancel, so keyboard
        /// input takes the same validation path as the mouse.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Volume = new Label();
            this.lbl_Range = new Label();
            this.txt_Size = new TextBox();
            this.btn_Ok = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // 
            // lbl_Volume
            // 
            this.lbl_Volume.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lbl_Volume.Location = new Point(9, 9);
            this.lbl_Volume.Name = "lbl_Volume";
            this.lbl_Volume.Size = new Size(320, 22);
            this.lbl_Volume.TabIndex = 3;
            this.lbl_Volume.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_Range
            // 
            this.lbl_Range.Font = new Font("Arial", 9F);
            this.lbl_Range.Location = new Point(9, 34);
            this.lbl_Range.Name = "lbl_Range";
            this.lbl_Range.Size = new Size(320, 22);
            this.lbl_Range.TabIndex = 4;
            this.lbl_Range.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_Size
            // 
            this.txt_Size.Font = new Font("Arial", 9F);
            this.txt_Size.Location = new Point(12, 60);
            this.txt_Size.Name = "txt_Size";
            this.txt_Size.Size = new Size(150, 21);
            this.txt_Size.TabIndex = 0;
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackColor = Color.FromArgb(49, 101, 182);
            this.btn_Ok.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Ok.FlatAppearance.BorderSize = 0;
            this.btn_Ok.FlatStyle = FlatStyle.Flat;
            this.btn_Ok.Font = new Font("Arial", 9F);
            this.btn_Ok.ForeColor = Color.White;
            this.btn_Ok.Location = new Point(173, 95);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new Size(75, 24);
            this.btn_Ok.TabIndex = 1;
            this.btn_Ok.UseVisualStyleBackColor = false;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            this.btn_Ok.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Ok.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = Color.FromArgb(49, 101, 182);
            this.btn_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_Cancel.FlatAppearance.BorderSize = 0;
            this.btn_Cancel.FlatStyle = FlatStyle.Flat;
            this.btn_Cancel.Font = new Font("Arial", 9F);
            this.btn_Cancel.ForeColor = Color.White;
            this.btn_Cancel.Location = new Point(254, 95);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 24);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            this.btn_Cancel.MouseEnter += new EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Cancel.MouseLeave += new EventHandler(this.Btn_Next_MouseLeave);
            // 
            // Resize
            // 
            this.AcceptButton = this.btn_Ok;
            this.CancelButton = this.btn_Cancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(338, 126);
            this.Controls.Add(this.lbl_Volume);
            this.Controls.Add(this.lbl_Range);
            this.Controls.Add(this.txt_Size);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Resize";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
