namespace DALNETOR.MessageForms
{
    partial class RdoTreeMessageLink
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DALNETOR.MessageForms.RdoTreeMessageLink));
            this.btn_Ok = new System.Windows.Forms.Button();
            this.lbl_node = new System.Windows.Forms.Label();
            this.rdo_one = new System.Windows.Forms.RadioButton();
            this.rdo_Two = new System.Windows.Forms.RadioButton();
            this.rdo_Shree = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Ok.BackgroundImage")));
            this.btn_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Ok.FlatAppearance.BorderSize = 0;
            this.btn_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Ok.ForeColor = System.Drawing.Color.White;
            this.btn_Ok.Location = new System.Drawing.Point(229, 185);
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
            this.lbl_node.BackColor = System.Drawing.Color.Azure;
            this.lbl_node.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_node.Location = new System.Drawing.Point(0, 0);
            this.lbl_node.Name = "lbl_node";
            this.lbl_node.Size = new System.Drawing.Size(530, 63);
            this.lbl_node.TabIndex = 2;
            this.lbl_node.Text = "本次克隆操作在之前已经执行过，且目标磁盘或分区的结构没有发生变换，您对于本次克隆将执行以下哪种操作？";
            this.lbl_node.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdo_one
            // 
            this.rdo_one.Checked = true;
            this.rdo_one.Location = new System.Drawing.Point(32, 63);
            this.rdo_one.Name = "rdo_one";
            this.rdo_one.Size = new System.Drawing.Size(477, 31);
            this.rdo_one.TabIndex = 3;
            this.rdo_one.TabStop = true;
            this.rdo_one.Text = "忽略：执行新的克隆操作。";
            this.rdo_one.UseVisualStyleBackColor = true;
            // 
            // rdo_Two
            // 
            this.rdo_Two.Location = new System.Drawing.Point(32, 95);
            this.rdo_Two.Name = "rdo_Two";
            this.rdo_Two.Size = new System.Drawing.Size(486, 35);
            this.rdo_Two.TabIndex = 4;
            this.rdo_Two.TabStop = true;
            this.rdo_Two.Text = "快速克隆：执行增量克隆，目标磁盘或分区上更改或新增的文件将被删除。";
            this.rdo_Two.UseVisualStyleBackColor = true;
            // 
            // rdo_Shree
            // 
            this.rdo_Shree.Location = new System.Drawing.Point(32, 131);
            this.rdo_Shree.Name = "rdo_Shree";
            this.rdo_Shree.Size = new System.Drawing.Size(477, 41);
            this.rdo_Shree.TabIndex = 5;
            this.rdo_Shree.TabStop = true;
            this.rdo_Shree.Text = "同步：执行增量克隆，目标磁盘或分区上更改或新增的文件将被移动到同分区下的历史文件夹中，如\"$dcbk-20130101\"。您必须保证目标分区有足够的空间来保存这些文件。";
            this.rdo_Shree.UseVisualStyleBackColor = true;
            // 
            // RdoTreeMessageLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(530, 222);
            this.Controls.Add(this.rdo_Shree);
            this.Controls.Add(this.rdo_Two);
            this.Controls.Add(this.rdo_one);
            this.Controls.Add(this.lbl_node);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RdoTreeMessageLink";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RdoTreeMessageLink_FormClosing);
            this.Load += new System.EventHandler(this.MessageLink_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Label lbl_node;
        private System.Windows.Forms.RadioButton rdo_one;
        private System.Windows.Forms.RadioButton rdo_Two;
        private System.Windows.Forms.RadioButton rdo_Shree;


    }
}
