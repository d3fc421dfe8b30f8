using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Timers;

namespace DALNETOR.UserControlTools
{
    partial class CloneSetting : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_title_node;
        private System.Windows.Forms.Button btn_cancel;
       
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneSetting));
            this.lbl_title_node = new System.Windows.Forms.Label();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.chk_4 = new System.Windows.Forms.CheckBox();
            this.chk_3 = new System.Windows.Forms.CheckBox();
            this.chk_2 = new System.Windows.Forms.CheckBox();
            this.chk_1 = new System.Windows.Forms.CheckBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_7 = new System.Windows.Forms.Label();
            this.chk_6 = new System.Windows.Forms.CheckBox();
            this.lbl_6 = new System.Windows.Forms.Label();
            this.chk_5 = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lbl_5 = new System.Windows.Forms.Label();
            this.lbl_4 = new System.Windows.Forms.Label();
            this.lbl_1 = new System.Windows.Forms.Label();
            this.lbl_3 = new System.Windows.Forms.Label();
            this.lbl_2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_CloseImage = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_title_node
            // 
            this.lbl_title_node.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_title_node.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_title_node.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_title_node.Location = new System.Drawing.Point(9, 36);
            this.lbl_title_node.Name = "lbl_title_node";
            this.lbl_title_node.Size = new System.Drawing.Size(478, 35);
            this.lbl_title_node.TabIndex = 3;
            this.lbl_title_node.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_cancel
            // 
            this.btn_cancel.AutoEllipsis = true;
            this.btn_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_cancel.BackgroundImage")));
            this.btn_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(413, 430);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_cancel.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.label5.Location = new System.Drawing.Point(9, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(478, 1);
            this.label5.TabIndex = 5;
            // 
            // lbl_Title
            // 
            this.lbl_Title.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.lbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(182)))));
            this.lbl_Title.Location = new System.Drawing.Point(9, 4);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(478, 24);
            this.lbl_Title.TabIndex = 4;
            // 
            // chk_4
            // 
            this.chk_4.AutoSize = true;
            this.chk_4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_4.Location = new System.Drawing.Point(13, 229);
            this.chk_4.Name = "chk_4";
            this.chk_4.Size = new System.Drawing.Size(202, 19);
            this.chk_4.TabIndex = 3;
            this.chk_4.Text = "Exclude useless Windows files";
            this.chk_4.UseVisualStyleBackColor = true;
            // 
            // chk_3
            // 
            this.chk_3.AutoSize = true;
            this.chk_3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_3.Location = new System.Drawing.Point(13, 129);
            this.chk_3.Name = "chk_3";
            this.chk_3.Size = new System.Drawing.Size(96, 19);
            this.chk_3.TabIndex = 2;
            this.chk_3.Text = "Smart Clone";
            this.chk_3.UseVisualStyleBackColor = true;
            // 
            // chk_2
            // 
            this.chk_2.AutoSize = true;
            this.chk_2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_2.Location = new System.Drawing.Point(33, 69);
            this.chk_2.Name = "chk_2";
            this.chk_2.Size = new System.Drawing.Size(55, 19);
            this.chk_2.TabIndex = 1;
            this.chk_2.Text = "Keep";
            this.chk_2.UseVisualStyleBackColor = true;
            // 
            // chk_1
            // 
            this.chk_1.AutoSize = true;
            this.chk_1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_1.Location = new System.Drawing.Point(13, 7);
            this.chk_1.Name = "chk_1";
            this.chk_1.Size = new System.Drawing.Size(129, 19);
            this.chk_1.TabIndex = 0;
            this.chk_1.Text = "Incremental Clone";
            this.chk_1.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Save.BackgroundImage")));
            this.btn_Save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Save.FlatAppearance.BorderSize = 0;
            this.btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Save.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Save.ForeColor = System.Drawing.Color.White;
            this.btn_Save.Location = new System.Drawing.Point(327, 430);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 24);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            this.btn_Save.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Save.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.lbl_Title);
            this.panel1.Controls.Add(this.lbl_title_node);
            this.panel1.Controls.Add(this.btn_Save);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Location = new System.Drawing.Point(6, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 460);
            this.panel1.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbl_7);
            this.panel3.Controls.Add(this.chk_6);
            this.panel3.Controls.Add(this.lbl_6);
            this.panel3.Controls.Add(this.chk_5);
            this.panel3.Controls.Add(this.chk_4);
            this.panel3.Controls.Add(this.chk_3);
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.chk_2);
            this.panel3.Controls.Add(this.lbl_5);
            this.panel3.Controls.Add(this.chk_1);
            this.panel3.Controls.Add(this.lbl_4);
            this.panel3.Controls.Add(this.lbl_1);
            this.panel3.Controls.Add(this.lbl_3);
            this.panel3.Controls.Add(this.lbl_2);
            this.panel3.Location = new System.Drawing.Point(13, 71);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(474, 353);
            this.panel3.TabIndex = 12;
            // 
            // lbl_7
            // 
            this.lbl_7.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_7.Location = new System.Drawing.Point(30, 203);
            this.lbl_7.Name = "lbl_7";
            this.lbl_7.Size = new System.Drawing.Size(441, 21);
            this.lbl_7.TabIndex = 15;
            this.lbl_7.Text = "The cloned drive can boot on different computers.";
            // 
            // chk_6
            // 
            this.chk_6.AutoSize = true;
            this.chk_6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_6.Location = new System.Drawing.Point(13, 183);
            this.chk_6.Name = "chk_6";
            this.chk_6.Size = new System.Drawing.Size(157, 19);
            this.chk_6.TabIndex = 14;
            this.chk_6.Text = "Dissimilar Boot Cloning";
            this.chk_6.UseVisualStyleBackColor = true;
            // 
            // lbl_6
            // 
            this.lbl_6.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_6.Location = new System.Drawing.Point(29, 313);
            this.lbl_6.Name = "lbl_6";
            this.lbl_6.Size = new System.Drawing.Size(439, 36);
            this.lbl_6.TabIndex = 13;
            this.lbl_6.Text = "The Mirror Drive will be able to boot immediately on different computers for 0 ti" +
    "me (RTO) disaster recovery.";
            // 
            // chk_5
            // 
            this.chk_5.AutoSize = true;
            this.chk_5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_5.Location = new System.Drawing.Point(13, 292);
            this.chk_5.Name = "chk_5";
            this.chk_5.Size = new System.Drawing.Size(202, 19);
            this.chk_5.TabIndex = 12;
            this.chk_5.Text = "Exclude useless Windows files";
            this.chk_5.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.textBox1.Location = new System.Drawing.Point(89, 66);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(27, 21);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "3";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // lbl_5
            // 
            this.lbl_5.AutoSize = true;
            this.lbl_5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_5.Location = new System.Drawing.Point(120, 70);
            this.lbl_5.Name = "lbl_5";
            this.lbl_5.Size = new System.Drawing.Size(137, 15);
            this.lbl_5.TabIndex = 10;
            this.lbl_5.Text = "versions of legacy files";
            // 
            // lbl_4
            // 
            this.lbl_4.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_4.Location = new System.Drawing.Point(29, 249);
            this.lbl_4.Name = "lbl_4";
            this.lbl_4.Size = new System.Drawing.Size(439, 42);
            this.lbl_4.TabIndex = 9;
            this.lbl_4.Text = "Defrag all files before writing to destination hard drive, boosts the cloned driv" +
    "e\'s performance 20% faster.";
            // 
            // lbl_1
            // 
            this.lbl_1.BackColor = System.Drawing.Color.Transparent;
            this.lbl_1.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_1.Location = new System.Drawing.Point(30, 28);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new System.Drawing.Size(441, 33);
            this.lbl_1.TabIndex = 6;
            this.lbl_1.Text = "Only clone changed data to your target hard drive. If target hard drive has previ" +
    "ously-cloned data, cloning process may be completed in minutes.";
            // 
            // lbl_3
            // 
            this.lbl_3.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_3.Location = new System.Drawing.Point(30, 147);
            this.lbl_3.Name = "lbl_3";
            this.lbl_3.Size = new System.Drawing.Size(441, 39);
            this.lbl_3.TabIndex = 8;
            this.lbl_3.Text = "During cloning,  finish defragment operations and let all sectors of a file neatl" +
    "y arranged in order to make your hard drive faster up to 30%";
            // 
            // lbl_2
            // 
            this.lbl_2.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_2.Location = new System.Drawing.Point(49, 89);
            this.lbl_2.Name = "lbl_2";
            this.lbl_2.Size = new System.Drawing.Size(422, 34);
            this.lbl_2.TabIndex = 7;
            this.lbl_2.Text = "Before incremental cloning, old files will be kept in a folder named #dcbkYYYY-MM" +
    "-DD in case you may need them ";
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.lbl_CloseImage);
            this.panel2.Location = new System.Drawing.Point(0, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(661, 66);
            this.panel2.TabIndex = 18;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseDown);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseMove);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseUp);
            // 
            // lbl_CloseImage
            // 
            this.lbl_CloseImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbl_CloseImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_CloseImage.Location = new System.Drawing.Point(453, 0);
            this.lbl_CloseImage.Name = "lbl_CloseImage";
            this.lbl_CloseImage.Size = new System.Drawing.Size(48, 20);
            this.lbl_CloseImage.TabIndex = 16;
            this.lbl_CloseImage.Click += new System.EventHandler(this.lbl_CloseImage_Click);
            this.lbl_CloseImage.MouseLeave += new System.EventHandler(this.lbl_CloseImage_MouseLeave);
            this.lbl_CloseImage.MouseHover += new System.EventHandler(this.lbl_CloseImage_MouseHover);
            this.lbl_CloseImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_CloseImage_MouseMove);
            // 
            // CloneSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(165)))), ((int)(((byte)(198)))));
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(508, 531);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloneSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CloneSetting_Load);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.CheckBox chk_4;
        private System.Windows.Forms.CheckBox chk_3;
        private System.Windows.Forms.CheckBox chk_2;
        private System.Windows.Forms.CheckBox chk_1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_4;
        private System.Windows.Forms.Label lbl_3;
        private System.Windows.Forms.Label lbl_2;
        private System.Windows.Forms.Label lbl_1;
        private System.Windows.Forms.Label lbl_5;
        private System.Windows.Forms.TextBox textBox1;
        public static System.Text.StringBuilder ApplicationState = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder ApplicationState2 = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder ApplicationState3 = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder ApplicationState4 = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder ApplicationState5 = new System.Text.StringBuilder(100);
        public static System.Text.StringBuilder ApplicationState6 = new System.Text.StringBuilder(100);
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbl_6;
        private System.Windows.Forms.CheckBox chk_5;
        private System.Windows.Forms.Label lbl_7;
        private System.Windows.Forms.CheckBox chk_6;
        private System.Windows.Forms.Panel lbl_CloseImage;
    }
}
