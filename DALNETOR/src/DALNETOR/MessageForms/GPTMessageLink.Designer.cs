namespace DALNETOR.MessageForms
{
    partial class GPTMessageLink
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPTMessageLink));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.lbl_node = new System.Windows.Forms.Label();
            this.CHK_SETGPT = new System.Windows.Forms.CheckBox();
            this.lbl_node_main = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(7, 94);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(400, 66);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Ok.BackgroundImage")));
            this.btn_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Ok.FlatAppearance.BorderSize = 0;
            this.btn_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Ok.ForeColor = System.Drawing.Color.White;
            this.btn_Ok.Location = new System.Drawing.Point(332, 165);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 24);
            this.btn_Ok.TabIndex = 1;
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            this.btn_Ok.MouseEnter += new System.EventHandler(this.Btn_Next_MouseEnter);
            this.btn_Ok.MouseLeave += new System.EventHandler(this.Btn_Next_MouseLeave);
            // 
            // lbl_node
            // 
            this.lbl_node.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_node.Location = new System.Drawing.Point(8, 37);
            this.lbl_node.Name = "lbl_node";
            this.lbl_node.Size = new System.Drawing.Size(386, 30);
            this.lbl_node.TabIndex = 2;
            this.lbl_node.Text = "If you are using it in this computer, please check below checkbox.?";
            this.lbl_node.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CHK_SETGPT
            // 
            this.CHK_SETGPT.AutoSize = true;
            this.CHK_SETGPT.Checked = true;
            this.CHK_SETGPT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_SETGPT.Font = new System.Drawing.Font("Arial", 9F);
            this.CHK_SETGPT.Location = new System.Drawing.Point(25, 69);
            this.CHK_SETGPT.Name = "CHK_SETGPT";
            this.CHK_SETGPT.Size = new System.Drawing.Size(298, 19);
            this.CHK_SETGPT.TabIndex = 3;
            this.CHK_SETGPT.Text = "Set the cloned hard drive as local boot hard drive?";
            this.CHK_SETGPT.UseVisualStyleBackColor = true;
            // 
            // lbl_node_main
            // 
            this.lbl_node_main.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_node_main.Location = new System.Drawing.Point(9, 9);
            this.lbl_node_main.Name = "lbl_node_main";
            this.lbl_node_main.Size = new System.Drawing.Size(386, 30);
            this.lbl_node_main.TabIndex = 4;
            this.lbl_node_main.Text = "Cloning completed successfully.?";
            this.lbl_node_main.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GPTMessageLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(415, 195);
            this.Controls.Add(this.lbl_node_main);
            this.Controls.Add(this.CHK_SETGPT);
            this.Controls.Add(this.lbl_node);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.linkLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPTMessageLink";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MessageLink_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Label lbl_node;
        private System.Windows.Forms.CheckBox CHK_SETGPT;
        private System.Windows.Forms.Label lbl_node_main;
    }
}
