/*
 * Shows a message after cloning, with localized texts, a help link and a checkbox, and reports the
 * checkbox through a caller-supplied ArrayList: OK appends "0" when checked and "1" when not, then
 * closes with DialogResult.OK. The caller reads the list after the dialog closes; the
 * parameterless constructor keeps its own empty list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    public partial class GPTMessageLink : Form
    {
        System.Collections.ArrayList arr = new System.Collections.ArrayList();

        public GPTMessageLink()
        {
            InitializeComponent();          
        }
    

        public GPTMessageLink(System.Collections.ArrayList arr)
        {
             InitializeComponent();
            // Reads Main's static title and main form, so Main.mainUI must already be set, or
            // reading its Icon throws.
            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;

            this.arr = arr;
        }

        private void MessageLink_Load(object sender, EventArgs e)
        {
            this.btn_Ok.Text = ReadXmlSource.ReadNodeString(1, "Button_OK");
            lbl_node_main.Text = ReadXmlSource.ReadNodeString(1, "GPT_Clone_GPT");
            lbl_node.Text = ReadXmlSource.ReadNodeString(1, "GPT_Clone_GPT_Node");
            CHK_SETGPT.Text = ReadXmlSource.ReadNodeString(1, "GPT_Check_Set");


            linkLabel1.Text = ReadXmlSource.ReadNodeString(1, "Clone_Partition_GPT");

            // The link spans from the last "http" to the last ".php" plus five characters: with
            // "http" at 10 and ".php" at 40 it starts at 10 and covers 35 characters.
            int i = this.linkLabel1.Text.LastIndexOf("http");
            int j = this.linkLabel1.Text.LastIndexOf(".php");
            int all = j - i;
            this.linkLabel1.LinkArea = new LinkArea(i, all+5);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.diskvendor.example/articles/How-to-set-bootable-uefi.php");
            }
            catch (Exception ee)
            {
                Program.WriteLog(2, this.Name + "-> Open vmware net:" + ee.Message + ee.StackTrace);
            }
        }
       
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            try
            {
                // The old image is disposed only after the new one has loaded; if loading fails,
                // the button keeps its current image and the failure is logged.
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");             
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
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
                btn.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
               
            }
            catch (Exception ex)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            // The checkbox starts checked, so an unchanged dialog appends "0".
            if (this.CHK_SETGPT.Checked)
            {
                arr.Add("0");
            }
            else
            {
                arr.Add("1");
            }
            this.Close();
        }

    }
}
