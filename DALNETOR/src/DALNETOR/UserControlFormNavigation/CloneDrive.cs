/*
 * Implements one wizard page that picks a clone source and target disk through an ActiveX disk
 * selector, then swaps itself for the next page inside a shared SplitContainer. The constructor
 * primes the selector and loads label and button texts by key. On Next, the selector's XML reply
 * is parsed into a diskDetailResize and, after an optional confirmation, a RescoureDiskDetail page
 * replaces this one. Previous and Cancel both go back to a UserControlClone page. Each page change
 * clears Panel2, adds the new page and queues this control's disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using DALNETOR.MessageForms;

namespace DALNETOR.UserControlFormNavigation
{
    /// <summary>
    /// 磁盘克隆控件
    /// </summary>
    public partial class CloneDrive : UserControl
    {
        /// <summary>
        /// The SplitContainer whose Panel2 holds the current wizard page; the parameterless
        /// constructor leaves it null, so the button handlers need the other constructor.
        /// </summary>
        private SplitContainer panlControl;
        private int CloneType;

        public CloneDrive()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Used when the page is hosted in the wizard; the selector is primed before any text is
        /// set.
        /// </summary>
        public CloneDrive(SplitContainer panl)
        {
            InitializeComponent();
            this.panlControl = panl;
            // Request code 1 with this XML prepares the selector; request code 2 in Btn_Next_Click
            // later reads the user's choice back.
            axSelDisk1.DoRequest(1, "<xml><type>1</type><backup></backup><selType></selType></xml>");
            lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            lbl_Title.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Introduction");
            Btn_Previous.Text = ReadXmlSource.ReadNodeString(1, "Button_Previous");
            Btn_Next.Text = ReadXmlSource.ReadNodeString(1, "Button_Next");
            Btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
        }

        /// <summary>
        /// 下一步按钮事件
        /// </summary>
        private void Btn_Next_Click(object sender, EventArgs e)
        {
            //如果注册信息为试用，提示购买
            if (Program.registerInfo.ProductGuid == "0")
            {
                MessageBuyNow messageBuyNow = new MessageBuyNow(panlControl);
                messageBuyNow.ShowDialog();
            }
            // The selection comes back as an XML string and goes to getDiskDetail, which shows any
            // error itself.
            string selection = axSelDisk1.DoRequest(2, "");
            diskDetailResize diskDetailInfo = getDiskDetail(selection);
            // Null means the reply held an err element and the user was already told, so the page
            // stays as it is.
            if (diskDetailInfo == null)
            {
                return;
            }
            // Type "1" goes straight to the detail page; any other type first needs a Yes to the
            // format warning, and No leaves the user on this page.
            if (diskDetailInfo.Type == "1")
            {
                this.panlControl.Panel2.Controls.Clear();
                RescoureDiskDetail cloneDisk = new RescoureDiskDetail(this.panlControl, diskDetailInfo);
                cloneDisk.Dock = DockStyle.Fill;
                cloneDisk.Tag = "CloneDrive";
                cloneDisk.Location = new Point(0, 0);
                this.panlControl.Panel2.Controls.Add(cloneDisk);
                // Disposal is queued through BeginInvoke so it runs only after this click handler
                // returns, not while this control is still on the call stack.
                this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
            }
            else
            {
                DialogResult result = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_SystemStruct_Format"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    this.panlControl.Panel2.Controls.Clear();
                    RescoureDiskDetail cloneDisk = new RescoureDiskDetail(this.panlControl, diskDetailInfo);
                    cloneDisk.Dock = DockStyle.Fill;
                    cloneDisk.Tag = "CloneDrive";
                    cloneDisk.Location = new Point(0, 0);
                    this.panlControl.Panel2.Controls.Add(cloneDisk);
                    this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
                }
            }

        }

        /// <summary>
        /// 返回克隆磁盘详细信息结构体
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public diskDetailResize getDiskDetail(string xmlString)
        {
            Program.DebugMsg("Resize" + xmlString, "", 108);
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, LoadXml does not fetch any DTD or external entity referenced
            // by the selector's reply.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlString);
            XmlNode xmlnode = xmlDoc.DocumentElement;
            // An err child anywhere under the root element makes the whole reply an error,
            // whatever other elements it holds.
            XmlNode Err = xmlnode.SelectSingleNode("err");
            if (Err != null)
            {
                string errInfo = ErrorInfoRes.ErrorrInfoCode(xmlString);
                MessageBox.Show(errInfo, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            diskDetailResize diskDetailInfo = new diskDetailResize();
            // Every one of these seven child elements must be present, as a missing one makes
            // SelectSingleNode return null and InnerText throw.
            diskDetailInfo.Type = xmlnode.SelectSingleNode("type").InnerText;
            diskDetailInfo.Srcsize = xmlnode.SelectSingleNode("srcsize").InnerText;
            diskDetailInfo.Dstsize = xmlnode.SelectSingleNode("dstsize").InnerText;
            diskDetailInfo.Srcdisk = xmlnode.SelectSingleNode("src").InnerText;
            diskDetailInfo.Srcname = xmlnode.SelectSingleNode("srcname").InnerText;
            diskDetailInfo.Dstdisk = xmlnode.SelectSingleNode("dst").InnerText;
            diskDetailInfo.Dstname = xmlnode.SelectSingleNode("dstname").InnerText;
            return diskDetailInfo;
        }


        /// <summary>
        /// Turns a numeric check result into go or stop: -1 to -4 show an error and return false,
        /// -5 to -8 ask Yes/No and return true only on Yes, positive values return false and zero
        /// or any other negative value returns true, so -9 gives true and 3 gives false.
        /// </summary>
        public bool getSoucreString(int returnValue)
        {
            switch (returnValue)
            {

                case -1://指定源镜像包包含在目标分区中
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_ImageInDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;

                case -2: //克隆源选择不正确
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_Drivers_SelectSource_Promotion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Information); return false;

                case -3: //目标分区选择不正确
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NotSelectDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;

                case -4: //目标分区不能是隐藏分区
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_NotHiddenPartion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;

                // The four question cases share one pattern: only an explicit No stops the flow.
                case -5: //指定源镜像包未找到
                    DialogResult result = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NoSourceDisk"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                    return true;

                case -6://第三方操作系统格式化提示
                    DialogResult Result = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_SystemStruct_Format"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        return false;
                    }
                    return true;

                case -7://磁盘容量过小提示
                    DialogResult Result7 = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_Information_7"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result7 == DialogResult.No)
                    {
                        return false;
                    }
                    return true;

                case -8://原数据盘大小超出提示
                    DialogResult Result8 = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_Information_8"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result8 == DialogResult.No)
                    {
                        return false;
                    }
                    return true;

                default:
                    if (returnValue > 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Same mapping as getSoucreString but only -1 to -4 are handled, so -5 to -8 fall into the
        /// default branch and return true with no prompt.
        /// </summary>
        public bool getResizeSoucreString(int returnValue)
        {
            switch (returnValue)
            {

                case -1://指定源镜像包包含在目标分区中
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_ImageInDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Question); return false;

                case -2: //克隆源选择不正确
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_Drivers_SelectSource_Promotion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Question); return false;

                case -3: //目标分区选择不正确
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NotSelectDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Question); return false;

                case -4: //目标分区不能是隐藏分区
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NotHiddenPartion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Question); return false;

                default:
                    if (returnValue > 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Wired to both Previous and Cancel, so both return to the UserControlClone page and
        /// dispose this one in the same deferred way as Btn_Next_Click.
        /// </summary>
        private void Btn_Previous_Click(object sender, EventArgs e)
        {
            this.panlControl.Panel2.Controls.Clear();
            UserControlClone quickStart = new UserControlClone(panlControl);
            quickStart.Dock = DockStyle.Fill;
            quickStart.Location = new Point(0, 0);
            this.panlControl.Panel2.Controls.Add(quickStart);
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
            
        }


        /// <summary>
        /// Runs on every visibility change, both when the page is shown and when it is hidden.
        /// </summary>
        private void CloneDrive_VisibleChanged(object sender, EventArgs e)
        {
            Program.FlushMemory();
        }


        /// <summary>
        /// Shared by all three buttons as a hover effect; sender is cast, so the handler only works
        /// on Button controls.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                // The old image is disposed only after the new one is assigned, so the button is
                // never left with a disposed background; Image.FromFile keeps its file open until
                // the image is disposed.
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                // If the image file cannot be loaded, the button keeps its previous background and
                // only a log line is written.
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }
        }

        /// <summary>
        /// Mirror of Btn_Next_MouseEnter that loads the normal background when the pointer leaves
        /// any of the three buttons.
        /// </summary>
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
