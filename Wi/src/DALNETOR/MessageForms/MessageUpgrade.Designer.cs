namespace DALNETOR.MessageForms
{
    partial class MessageUpgrade
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageUpgrade));
            this.lbl_Context = new System.Windows.Forms.Label();
            this.btn_BuyNow = new System.Windows.Forms.Button();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.lbl_1 = new System.Windows.Forms.Label();
            this.lbl_2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.link_number = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_CloseImage = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Context
            // 
            this.lbl_Context.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_Context.Location = new System.Drawing.Point(5, 29);
            this.lbl_Context.Name = "lbl_Context";
            this.lbl_Context.Size = new System.Drawing.Size(473, 26);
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
            this.btn_BuyNow.Location = new System.Drawing.Point(263, 140);
            this.btn_BuyNow.Name = "btn_BuyNow";
            this.btn_BuyNow.Size = new System.Drawing.Size(125, 24);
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
            this.btn_Continue.Location = new System.Drawing.Point(394, 140);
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
            this.lbl_1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lbl_1.Location = new System.Drawing.Point(4, 9);
            this.lbl_1.Name = "lbl_1";
            this.lbl_1.Size = new System.Drawing.Size(406, 23);
            this.lbl_1.TabIndex = 4;
            this.lbl_1.Text = "Congratulations!";
            this.lbl_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_2
            // 
            this.lbl_2.Font = new System.Drawing.Font("Arial", 9F);
            this.lbl_2.Location = new System.Drawing.Point(5, 50);
            this.lbl_2.Name = "lbl_2";
            this.lbl_2.Size = new System.Drawing.Size(473, 54);
            this.lbl_2.TabIndex = 5;
            this.lbl_2.Text = "We recommend you to upgrade to DriveClone Workstation for getting advanced features, such as Incremental Cloning, Mirror Drive, Defrag Cloning, Convert to VM, and more.?\r\n";
            this.lbl_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.link_number);
            this.panel1.Controls.Add(this.lbl_2);
            this.panel1.Controls.Add(this.btn_Continue);
            this.panel1.Controls.Add(this.btn_BuyNow);
            this.panel1.Controls.Add(this.lbl_Context);
            this.panel1.Controls.Add(this.lbl_1);
            this.panel1.Location = new System.Drawing.Point(9, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 170);
            this.panel1.TabIndex = 6;
            // 
            // link_number
            // 
            this.link_number.Font = new System.Drawing.Font("Arial", 9F);
            this.link_number.ForeColor = System.Drawing.Color.Black;
            this.link_number.LinkColor = System.Drawing.Color.Blue;
            this.link_number.Location = new System.Drawing.Point(6, 104);
            this.link_number.Name = "link_number";
            this.link_number.Size = new System.Drawing.Size(477, 33);
            this.link_number.TabIndex = 17;
            this.link_number.TabStop = true;
            this.link_number.Text = "▲If you have purchased this product, Please click here to enter your serial number.";
            this.link_number.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_number_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.lbl_CloseImage);
            this.panel2.Location = new System.Drawing.Point(-19, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(678, 66);
            this.panel2.TabIndex = 73;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseDown);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseMove);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panlTitle_MouseUp);
            // 
            // lbl_CloseImage
            // 
            this.lbl_CloseImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbl_CloseImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_CloseImage.Location = new System.Drawing.Point(465, 0);
            this.lbl_CloseImage.Name = "lbl_CloseImage";
            this.lbl_CloseImage.Size = new System.Drawing.Size(42, 23);
            this.lbl_CloseImage.TabIndex = 16;
            this.lbl_CloseImage.Click += new System.EventHandler(this.lbl_CloseImage_Click);
            this.lbl_CloseImage.MouseLeave += new System.EventHandler(this.lbl_CloseImage_MouseLeave);
            this.lbl_CloseImage.MouseHover += new System.EventHandler(this.lbl_CloseImage_MouseHover);
            this.lbl_CloseImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_CloseImage_MouseMove);
            // 
            // MessageUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(165)))), ((int)(((byte)(198)))));
            this.ClientSize = new System.Drawing.Size(496, 245);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MessageUpgrade_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_Context;
        private System.Windows.Forms.Button btn_BuyNow;
        private System.Windows.Forms.Button btn_Continue;
        private System.Windows.Forms.Label lbl_1;
        private System.Windows.Forms.Label lbl_2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel lbl_CloseImage;
        private System.Windows.Forms.LinkLabel link_number;
    }
}
