/*
 * Shows a borderless dialog with six clone options and a version count, all stored in the
 * [Setting] section of Config\Config.ini under Program.m_DMexePath. On Load, captions and images
 * are filled first. If ProductGuid is "0", every option is then disabled, and finally each control
 * takes its stored value. OK writes all six keys back and closes; Cancel and the close image close
 * without writing. The title strip moves the window through a mouse offset and a pressed flag kept
 * as static fields on LoadMain. The count box clamps its own text on every change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using DALNETOR.UserControlTools;

namespace DALNETOR.UserControlTools
{
    public partial class CloneSetting : System.Windows.Forms.Form
    {
        public CloneSetting()
        {
            InitializeComponent();
        }

        #region CloneSetting_Load
        /// <summary>
        /// Captions and images are loaded first, then options may be disabled, then stored values
        /// are applied. Disabled options still receive their checked state, so a user whose
        /// ProductGuid is "0" sees the saved values but cannot change them.
        /// </summary>
        private void CloneSetting_Load(object sender, EventArgs e)
            {
            
           
            Load_Control_Source();
            if (Program.registerInfo.ProductGuid == "0")
            {
                chk_1.Enabled = false;
                chk_2.Enabled = false;
                chk_3.Enabled = false;
                chk_4.Enabled = false;
                chk_5.Enabled = false;
                chk_6.Enabled = false;
                lbl_5.Enabled = false;
                textBox1.Enabled = false;
            }

            // Reads at most 10 characters into the shared static buffer, with "0" when the key is
            // absent. Only the first character is tested: "1" checks the box and anything else
            // clears it.
            Program.GetPrivateProfileString("Setting", "CHK_SETTING1", "0", ApplicationState, 10, Program.m_DMexePath + "Config\\Config.ini");
            char schar1 = ApplicationState[0];
            if (schar1.ToString() == "1")
            {
                chk_1.Checked = true;
            }
            else
            {
                chk_1.Checked = false;
            }

            // CHK_SETTING2 holds the version count rather than a flag. Any value whose first
            // character is not '0' checks chk_2 and copies the whole string into textBox1. For
            // example, "5" gives checked with 5, while "0" gives unchecked with the box reset to
            // 3. Assigning textBox1.Text runs textBox1_TextChanged, so a stored "15" is shown as
            // "10".
            Program.GetPrivateProfileString("Setting", "CHK_SETTING2", "0", ApplicationState2, 10, Program.m_DMexePath + "Config\\Config.ini");
            char schar2 = ApplicationState2[0];
            if (schar2.ToString() != "0")
            {
                chk_2.Checked = true;
                textBox1.Text = ApplicationState2.ToString();
            }
            else
            {
                chk_2.Checked = false;
                textBox1.Text = "3";
            }

            // Same first-character rule as CHK_SETTING1, applied to chk_3.
            Program.GetPrivateProfileString("Setting", "CHK_SETTING3", "0", ApplicationState3, 10, Program.m_DMexePath + "Config\\Config.ini");
            char schar3 = ApplicationState3[0];
            if (schar3.ToString() == "1")
            {
                chk_3.Checked = true;
            }
            else
            {
                chk_3.Checked = false;
            }

            // Same first-character rule, applied to chk_4.
            Program.GetPrivateProfileString("Setting", "CHK_SETTING4", "0", ApplicationState4, 10, Program.m_DMexePath + "Config\\Config.ini");
            char schar4 = ApplicationState4[0];
            if (schar4.ToString() == "1")
            {
                chk_4.Checked = true;
            }
            else
            {
                chk_4.Checked = false;
            }
            // chk_5
            Program.GetPrivateProfileString("Setting", "CHK_SETTING5", "0", ApplicationState5, 10, Program.m_DMexePath + "Config\\Config.ini");
            // Same first-character rule, applied to chk_5.
            char schar5 = ApplicationState5[0];
            if (schar5.ToString() == "1")
            {
                chk_5.Checked = true;
            }
            else
            {
                chk_5.Checked = false;
            }
            //chk_6
            Program.GetPrivateProfileString("Setting", "CHK_SETTING6", "0", ApplicationState6, 10, Program.m_DMexePath + "Config\\Config.ini");
            // Same first-character rule, applied to chk_6.
            char schar6 = ApplicationState6[0];
            if (schar6.ToString() == "1")
            {
                chk_6.Checked = true;
            }
            else
            {
                chk_6.Checked = false;
            }
            
            
            
            }
        #endregion
        #region Load_Control_Source
        private void Load_Control_Source()
        {
            lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose.png");
            // Picks the header image from resource\<ProductLanguage>\Image\. ProductGuid "0" is
            // tested first and selects bg-top_free. Otherwise ProductID "0" selects
            // bg-top_Workstation, and any other case selects bg-top_Server.
            if (Program.registerInfo.ProductGuid == "0")
            {
                panel2.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\" + "Image\\" + "bg-top_free.jpg");
            }
            else if (Program.registerInfo.ProductID == "0")
            {
                panel2.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\" + "Image\\" + "bg-top_Workstation.jpg");
            }
            else
            {
                panel2.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\" + "Image\\" + "bg-top_Server.jpg");
            }

            this.Text = Main.porjTitle;
            this.Icon = Main.mainUI.Icon;
            // Each caption replaces the designer text with a string looked up by key through
            // ReadXmlSource.ReadNodeString. Every lookup here passes 1 as the first argument
            // except the Cancel caption, which passes 0.
            lbl_Title.Text = ReadXmlSource.ReadNodeString(1, "Clone_Setting");
            lbl_title_node.Text = ReadXmlSource.ReadNodeString(1, "Clone_Setting_Title_Advanced");
            chk_1.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node1");
            chk_2.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node2");
            chk_3.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node3");
            chk_4.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node4");
            chk_5.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node5");
            chk_6.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node6");
            lbl_1.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node1_Setting");
            lbl_2.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node2_Setting");
            lbl_3.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node3_Setting");
            // "&&" is inserted as {0}. A Label treats '&' as a mnemonic marker and shows "&&" as a
            // single "&", so a template "A {0} B" displays as "A & B".
            lbl_4.Text = string.Format(ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node4_Setting"),"&&");
            lbl_5.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node2_1");
            lbl_6.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node5_Setting");
            lbl_7.Text = ReadXmlSource.ReadNodeString(1, "SyncClone_Title_Node6_Setting");
            btn_Save.Text = ReadXmlSource.ReadNodeString(1, "Button_OK");
            btn_cancel.Text = ReadXmlSource.ReadNodeString(0, "Cancel");
        }
        #endregion
        #region btn_Save_Click
        /// <summary>
        /// Writes all six keys on every save, so an unchanged option is rewritten with its current
        /// state. Flags are stored as "1" or "0" to match the first-character test in
        /// CloneSetting_Load.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (chk_1.Checked)
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING1", "1", Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING1", "0", Program.m_DMexePath + "Config\\Config.ini");
            }
            if (chk_2.Checked)
            {
                // Stores the count itself in place of a flag. Reloading then checks chk_2 because
                // the count's first character is not '0'; textBox1_TextChanged keeps the box from
                // holding "0" or an unparsable value.
                Program.WritePrivateProfileString("Setting", "CHK_SETTING2", textBox1.Text, Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING2", "0", Program.m_DMexePath + "Config\\Config.ini");
            }
            if (chk_3.Checked)
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING3", "1", Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING3", "0", Program.m_DMexePath + "Config\\Config.ini");
            }
            if (chk_4.Checked)
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING4", "1", Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING4", "0", Program.m_DMexePath + "Config\\Config.ini");
            }

            if (chk_5.Checked)
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING5", "1", Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING5", "0", Program.m_DMexePath + "Config\\Config.ini");
            }
            if (chk_6.Checked)
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING6", "1", Program.m_DMexePath + "Config\\Config.ini");
            }
            else
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING6", "0", Program.m_DMexePath + "Config\\Config.ini");
            }

            // Closes without setting DialogResult here.
            this.Close();

        }
        #endregion
        #region Btn_Next_MouseEnter and Leave
        /// <summary>
        /// Shared by btn_Save and btn_cancel for hover. The old image is disposed only after the
        /// new one is assigned. If the file cannot be loaded, the exception is logged at level 2
        /// and the button keeps its current image undisposed.
        /// </summary>
        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button b = sender as Button;
            try
            {
                Image old = b.BackgroundImage;
                b.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image" + "\\" + "imageMain" + "\\" + "ButtonBG_Hover.png");
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Image lost:" + ex.Message);
            }
        }
        /// <summary>
        /// Mirror of Btn_Next_MouseEnter, restoring ButtonBG_Normal.png with the same
        /// dispose-after-assign order and logging.
        /// </summary>
        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            try
            {
                Image old = b.BackgroundImage;
                b.BackgroundImage = System.Drawing.Image.FromFile(Program.m_DMexePath + "Image" + "\\" + "imageMain" + "\\" + "ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception ex)
            {
                Program.WriteLog(2, this.Name + "-> Image lost:" + ex.Message);
            }
        }
        #endregion
        #region btn close
        /// <summary>
        /// Leaves Config.ini untouched, so the next open shows the previously saved values. Because
        /// the designer makes this the CancelButton, Esc follows the same path.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
             this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Same result as btn_cancel_Click, for the title-strip close image.
        /// </summary>
        private void lbl_CloseImage_Click(object sender, EventArgs e)
        {
             this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Runs on every mouse move over the image, creating a new Bitmap each time and disposing
        /// the one it replaces.
        /// </summary>
        private void lbl_CloseImage_MouseMove(object sender, MouseEventArgs e)
        {
            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose_2.png");
            if (old != null) old.Dispose();
        }
        private void lbl_CloseImage_MouseHover(object sender, EventArgs e)
        {
            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose_2.png");
            if (old != null) old.Dispose();
        }
        /// <summary>
        /// Restores the normal close image, with the same dispose-after-assign order as the hover
        /// handlers.
        /// </summary>
        private void lbl_CloseImage_MouseLeave(object sender, EventArgs e)
        {

            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Program.m_DMexePath + "Image\\\\" + "tsclose.png");
            if (old != null) old.Dispose();
        }
        #endregion
        #region
        private void panlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The form has no border, so dragging panel2 moves it. The offset is the negated
                // click point less panel2's position. With a click at (100,20) and panel2 at
                // (0,1), the offset is (-100,-21). A cursor at (600,300) then places the form at
                // (500,279), keeping the grabbed point under the cursor.
                int xOffset = -e.X - panel2.Left;
                int yOffset = -e.Y - panel2.Top;
                // The offset and pressed flag are static fields on LoadMain rather than members of
                // this form. panlTitle_MouseMove reads them while the flag is set.
                LoadMain.mouseOffset = new Point(xOffset, yOffset);
                LoadMain.isMouseDown = true;
            }

        }

        private void panlTitle_MouseMove(object sender, MouseEventArgs e)
        {
             // Uses screen coordinates from Control.MousePosition rather than e.X and e.Y, so the
             // result does not shift as the form moves under the cursor.
             if (LoadMain.isMouseDown)
            {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(LoadMain.mouseOffset.X, LoadMain.mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void panlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left-button release clears the shared flag, matching the left-only check
                // in panlTitle_MouseDown.
                LoadMain.isMouseDown = false;
            }
        }
        #endregion
        #region textBox1
        /// <summary>
        /// Clamps the count after each edit. For example, "12" becomes "10", while "0" and "-4"
        /// become "2". Empty or non-numeric text such as "abc" makes int.Parse throw and is
        /// replaced by "2". Each replacement raises TextChanged once more, and the new value passes
        /// both checks, so the handler stops there. Clearing the box with Backspace therefore shows
        /// "2" at once.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (int.Parse(textBox1.Text) > 10)
                {
                    textBox1.Text = "10";
                }
                // Re-parses the text rather than reusing the first result, because the first check
                // may already have replaced it with "10".
                if (int.Parse(textBox1.Text) <= 0)
                {
                    textBox1.Text = "2";
                }
            }
            catch (Exception)
            {
                textBox1.Text = "2";
            }
        }
        #endregion
    }
}
