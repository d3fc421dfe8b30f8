/*
 * A wizard page that hosts the SelDisk ActiveX control so the user can resize volumes before a
 * restore. The two-argument constructor sends request 1 to the control. Each NotifyEvent from the
 * control opens a Resize dialog and, on OK, sends request 3 with the volume name and the new size.
 * Next sends request 2 and goes on only when the returned err is "0". Previous, Next and Cancel
 * all replace the page in panlControl.Panel2 and then dispose this control.
 */
using DALNETOR.MessageForms;
using DALNETOR.UserControlFormNavigation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DALNETOR
{
    public partial class RescoureDiskResize : UserControl
    {
        /// <summary>
        /// Static, so every instance shares this value. It is read when building request 3 and no
        /// code in this class assigns it, so its value must be set elsewhere before the dialog
        /// returns OK. If it is still empty, the size element is sent empty.
        /// </summary>
        public  static string NewSize = "";
        public SplitContainer panlControl;//父容器 平台界面

        /// <summary>
        /// Only the two-argument constructor sets this field and panlControl. Previous and Next
        /// dereference both, so they require that constructor.
        /// </summary>
        private diskDetailResize diskDetail;//目标盘的信息
        public RescoureDiskResize()
        {
            InitializeComponent();           

        }

        public RescoureDiskResize(SplitContainer panl,diskDetailResize diskDetail)
        {
            this.panlControl = panl;           
            this.diskDetail = diskDetail;
            InitializeComponent();
            // This call must come after InitializeComponent, because axSelDisk1 is created there
            // and is null before it. The request's return value is discarded.
            this.axSelDisk1.DoRequest(1, "<xml><type>5</type><backup></backup><selType></selType></xml>");
        }

        private void RescoureDiskResize_Load(object sender, EventArgs e)
        {
            //加载plat界面语言             
            Load_Control_Source();
        }

        /// <summary>
        /// 加载控件源语言
        /// </summary>
        private void Load_Control_Source()
        {
            //读取配置文件语言            
            this.lbl_main.Text = ReadXmlSource.ReadNodeString(1, "Clone_Drive_New_Sub");
            this.lbl_Restore_Context.Text = ReadXmlSource.ReadNodeString(1, "Restore_Driver_SetSize_Note");
            this.label1.Text = ReadXmlSource.ReadNodeString(1, "Restore_Driver_SetSize_ishard");
            this.Btn_Cancel.Text = ReadXmlSource.ReadNodeString(1, "Button_Cancel");
            this.Btn_Next.Text = ReadXmlSource.ReadNodeString(1, "Button_Next");
            this.Btn_Previous.Text = ReadXmlSource.ReadNodeString(1, "Button_Previous");
        }

        /// <summary>
        /// 解析返回xml字符串
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public diskDetailResize getDiskDetail(string xmlString)
        {
            // Builds a new diskDetailResize and leaves the field diskDetail untouched. A missing
            // gpt, name or size node makes SelectSingleNode return null, and reading InnerText
            // then throws NullReferenceException. Type is always set to "0".
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);//装载用Load 

            XmlNodeList nodeList;
            XmlElement xmlelement;
            xmlelement = xmlDoc.DocumentElement;
            diskDetailResize diskDetail = new diskDetailResize();
            //磁盘的分区表状态            
            diskDetail.GPT1 = xmlelement.SelectSingleNode("gpt").InnerText;
            //文件恢复类型            
            diskDetail.Type = "0";
            nodeList = xmlelement.SelectNodes("srcdisk");

            // When several srcdisk nodes exist, each pass overwrites the last, so the final node
            // wins. With no nodes, Srcname and Srcsize stay unset. The same holds for dstdisk
            // below.
            foreach (XmlNode List in nodeList)
            {
                diskDetail.Srcname = List.SelectSingleNode("name").InnerText;
                diskDetail.Srcsize = List.SelectSingleNode("size").InnerText;
            }

          nodeList = xmlelement.SelectNodes("dstdisk");
            foreach (XmlNode List in nodeList)
            {
                diskDetail.Dstname = List.SelectSingleNode("name").InnerText;
                diskDetail.Dstsize = List.SelectSingleNode("size").InnerText;
            }

            return diskDetail;
        }

        /// <summary>
        /// 获取相应信息
        /// </summary>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public bool getSoucreString( int returnValue)
        {
           // Maps a result code to continue (true) or stop (false). Codes -1 to -4 show a message
           // and always stop. Codes -5 to -8 ask Yes/No and continue only on Yes.
           switch (returnValue)
            {
                case -1:
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_ImageInDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                //请选择要恢复的镜像文件
                case -2:
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_Drivers_SelectSource_Promotion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                //没有选择磁盘  
                case -3:
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NotSelectDes"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                //源盘不能恢复到隐藏分区 
                case -4:
                    MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NotHiddenPartion"), Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                //源硬盘中的数据将被删除！  
                case -5:
                    DialogResult dr = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_NoSourceDisk"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return false;
                    return true;
                //源磁盘格式与目标磁盘格式不同 
                case -6:
                    DialogResult dr2 = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_SystemStruct_Format"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr2 == DialogResult.No)
                        return false;
                    return true;
                //源硬盘分区表无效   
                case -7:
                    DialogResult dr3 = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Restore_JS_Information_7"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr3 == DialogResult.No)
                        return false;
                    return true;
                //所有克隆设置到恢复到目标磁盘的空闲区域中
                case -8:
                    DialogResult dr4 = MessageBox.Show(ReadXmlSource.ReadNodeString(2, "Clone_JS_Information_8"), Main.porjTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr4 == DialogResult.No)
                        return false;
                    return true;
                default:
                    // Positive codes stop without any message, while zero and negatives outside
                    // the listed cases continue. For example, 3 gives false, 0 gives true, and -9
                    // gives true.
                    if (returnValue > 0)
                        return false;
                    return true;
            }
        }

        /// <summary>
        /// 上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Previous_Click(object sender, EventArgs e)
        {
            // This marks the detail page it is returned to, and the same diskDetail instance is
            // handed back to it.
            diskDetail.UiFalg = "1";
            panlControl.Panel2.Controls.Clear();
            RescoureDiskDetail cloneDisk = new RescoureDiskDetail(panlControl,diskDetail);
            cloneDisk.Dock = DockStyle.Fill;
            cloneDisk.Tag = "CloneDrive";
            cloneDisk.Location = new Point(0, 0);
            panlControl.Panel2.Controls.Add(cloneDisk);
            // Controls.Clear only removes this control and does not dispose it, so it is disposed
            // here. BeginInvoke delays the disposal until this click handler has returned to the
            // message loop.
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Next_Click(object sender, EventArgs e)
        {
            // LoadXml throws XmlException on an empty or malformed reply, and nothing in this
            // handler catches it. If the reply has no err element, nothing happens and the page
            // stays as it is.
            string returnValue = this.axSelDisk1.DoRequest(2, "");
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(returnValue);//装载用Load 
            XmlNode xmlelement;
            XmlNode xmlnode;
            xmlelement = xmlDoc.DocumentElement;
            xmlnode = xmlelement.SelectSingleNode("err");
            if (xmlnode != null)
            {
                // Any text other than "0" counts as an error. The whole reply, not just the code,
                // goes to ErrorInfoRes to build the message.
                if (xmlnode.InnerText != "0")
                {
                    string showMessage = ErrorInfoRes.ErrorrInfoCode(returnValue);
                    MessageBox.Show(showMessage, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else
                {
                    diskDetail.UiFalg = "1";
                    panlControl.Panel2.Controls.Clear();
                    RescoureDiskDetail cloneDisk = new RescoureDiskDetail(panlControl,diskDetail);
                    cloneDisk.Dock = DockStyle.Fill;
                    cloneDisk.Tag = "CloneDrive";
                    cloneDisk.Location = new Point(0, 0);
                    panlControl.Panel2.Controls.Add(cloneDisk);
                    this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel returns to UserControlClone and drops diskDetail, unlike Previous and Next,
            // which carry it back.
            panlControl.Panel2.Controls.Clear();           
            UserControlClone quickStart = new UserControlClone(panlControl);
            quickStart.Dock = DockStyle.Fill;
            quickStart.Location = new Point(0, 0);
            panlControl.Panel2.Controls.Add(quickStart);       
            this.panlControl.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {          
                // The designer wires all three buttons to this handler, so sender decides which
                // button's image changes.
                Button button = sender as Button;
                try
                {
                    Image old = button.BackgroundImage;
                    // If the file is missing, Image.FromFile throws and the assignment never
                    // happens. The current image then stays and only a log entry is written.
                    button.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                    // The replaced bitmap is disposed only after the new one is in place, which
                    // frees the old image and the file handle that FromFile keeps open.
                    if (old != null) old.Dispose();
                }
                catch (Exception)
                {
                   Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
                }            
                
        }

        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {
            Button button = sender as Button;
            try
            {
                Image old = button.BackgroundImage;
                // This mirrors the hover handler and restores the normal background, with the same
                // failure behaviour.
                button.BackgroundImage = Image.FromFile(Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                Program.WriteLog(1, "Image lost:lost file " + Program.GetCurrentCodeFileName() + " lost line " + Program.GetCurrentCodeLineNumber());
            }          
        }

        /// <summary>
        /// Expects the control's notification XML to carry vol, maxsize and minsize. A missing node
        /// or malformed XML throws inside the try block and is shown to the user as an error box.
        /// </summary>
        private void axSelDisk1_NotifyEvent(object sender, AxSelDiskLib._DSelDiskEvents_NotifyEventEvent e)
        {
            //resize
            string name, szmax, szmin;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(e.strInfo);//装载用Load               
                XmlElement xmlelement;
                xmlelement = xmlDoc.DocumentElement;
                name = xmlelement.SelectSingleNode("vol").InnerText;
                szmax = xmlelement.SelectSingleNode("maxsize").InnerText;
                szmin = xmlelement.SelectSingleNode("minsize").InnerText;               
                //弹出调整大小的对话框                
                Resize resize = new Resize(name,szmax,szmin);
                DialogResult dr = resize.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly once its result has been read.
                resize.Dispose();
                if (dr == DialogResult.OK)
                {
                    // The new size is sent to the control only when the user confirms. On Cancel
                    // the volume is left unchanged.
                    this.axSelDisk1.DoRequest(3, "<xml><vol>" + name + "</vol><size>" + NewSize + "</size></xml>");
                }

            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
