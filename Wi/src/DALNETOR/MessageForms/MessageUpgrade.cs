/*
 * Shows a borderless, draggable upgrade prompt whose visible strings all come from the INI
 * resource file through Wi.Program.ReadINIResource, using the language and product ID that Program
 * read at startup. The parameterless constructor sets the window title and the Load handler fills
 * the labels, buttons and banner image, so both must run before the form looks complete. The title
 * panel's mouse handlers share a static drag state, and the hover handlers swap the button and
 * close images from the install folder. The serial number link either relaunches the program
 * elevated or opens the serial number dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.Drawing.Imaging;
using Wi;

namespace DALNETOR.MessageForms
{
    public partial class MessageUpgrade : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ArrayList list = new ArrayList();
        public MessageUpgrade()
        {
            InitializeComponent();
            
            // The same "0" test picks workstation or server text in Load and in btn_BuyNow_Click.
            // The title is set only here, so a form built with the ArrayList constructor gets no
            // title from the INI file.
            if (Wi.Program.registerInfo.ProductID == "0")
            {
                this.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "TITLE_WORK", 1, "");
            }
            else
            {
                this.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "TITLE_SERVER", 1, "");
            }
        }
        public MessageUpgrade(ArrayList arr)
        {
            InitializeComponent();
            // Replaces the empty list from the field initializer with the caller's own instance,
            // not a copy.
            list = arr;
        }

        private void MessageUpgrade_Load(object sender, EventArgs e)
        {
            lbl_CloseImage.BackgroundImage = new Bitmap(Wi.Program.m_DMexePath + "Image\\\\tsclose.png");

            btn_BuyNow.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "Btn_BuyNow", 1, "");
            btn_Continue.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "CONTINUE", 1, "");
            lbl_1.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "Clone_Finish_Pop", 1, "");

            // A ProductID of "0" selects the workstation wording, and any other value selects the
            // server wording. The constructor and btn_BuyNow_Click branch the same way.
            if (Wi.Program.registerInfo.ProductID == "0")
            {
                lbl_2.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "Clone_Finish_Pop_context", 1, "");
            }
            else
            {
                lbl_2.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "Clone_Finish_Pop_context_Server", 1, "");
            }

            lbl_Context.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "Clone_Finish_Pop_node", 1, "");
            // The folder name uses ProductLanguage exactly as stored, for example "409".
            // ReadINIResource turns the same value into a decimal section name, so these two
            // lookups use different forms of one setting.
            this.panel2.BackgroundImage = Image.FromFile(Wi.Program.m_DMexePath + "image\\" + Wi.Program.registerInfo.ProductLanguage + "\\bg-top_free.jpg");

            link_number.Text = Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "CLICKHERE", 1, "");
        }

        /// <summary>
        /// These are static, so every instance shares them. Only a left-button press on the title
        /// panel sets the flag, and only a left-button release clears it.
        /// </summary>
        public static bool isMouseDown = false;
        public static Point mouseOffset;

        /// <summary>
        /// Stores the cursor's negated position inside the form: its point in the title panel plus
        /// the panel's position. Adding this to the screen cursor position later keeps the grabbed
        /// point under the cursor.
        /// </summary>
        private void panlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Example: a press at (30, 10) inside the panel, whose Left is -19 and Top is 0,
                // gives an offset of (-11, -10). With the cursor later at (500, 300) on screen,
                // the form moves to (489, 290). This works because the form has no border, so its
                // client origin is the form's own origin.
                int xOffset = -e.X - panel2.Left;
                int yOffset = -e.Y - panel2.Top;
                mouseOffset = new Point(xOffset, yOffset);
                isMouseDown = true;
            }
        }

        private void panlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Control.MousePosition is in screen coordinates, which is what Location uses for
                // a top-level form.
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void panlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        private void Btn_Next_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                // The old image is disposed only after the new one loads. If the file is missing,
                // Image.FromFile throws, the catch swallows it, and the button keeps its current
                // background.
                btn.BackgroundImage = Image.FromFile(Wi.Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Hover.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                
            }
        }

        private void Btn_Next_MouseLeave(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                Image old = btn.BackgroundImage;
                btn.BackgroundImage = Image.FromFile(Wi.Program.m_DMexePath + "Image\\imageMain\\ButtonBG_Normal.png");
                if (old != null) old.Dispose();
            }
            catch (Exception)
            {
                
            }
        }

        private void btn_BuyNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (Wi.Program.registerInfo.ProductID == "0")
                {
                    // The shell opens the target read from the INI file. A missing key gives the
                    // empty default, and Process.Start then throws into the empty catch.
                    System.Diagnostics.Process.Start(Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "TEMPORARYKEY_LINK", 1, ""));
                }
                else
                {
                    System.Diagnostics.Process.Start(Wi.Program.ReadINIResource(Wi.Program.registerInfo.ProductLanguage.ToString(), "TEMPORARYKEY_LINK_Server", 1, ""));
                }
            }
            catch (Exception)
            {
                
            }
            // This is set whether or not the launch worked, and no Close call follows. When the
            // form is shown with ShowDialog, assigning DialogResult ends the dialog.
            DialogResult = DialogResult.OK;
        }

        private void btn_Continue_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lbl_CloseImage_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lbl_CloseImage_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires over and over. Each call loads a new Bitmap and disposes the one it
            // replaces, so only one close image is held at a time.
            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Wi.Program.m_DMexePath + "Image\\\\tsclose_2.png");
            if (old != null) old.Dispose();
        }

        private void lbl_CloseImage_MouseHover(object sender, EventArgs e)
        {
            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Wi.Program.m_DMexePath + "Image\\\\tsclose_2.png");
            if (old != null) old.Dispose();
        }

        private void lbl_CloseImage_MouseLeave(object sender, EventArgs e)
        {
            Image old = lbl_CloseImage.BackgroundImage;
            lbl_CloseImage.BackgroundImage = new Bitmap(Wi.Program.m_DMexePath + "Image\\\\tsclose.png");
            if (old != null) old.Dispose();
        }
        public static Boolean IsRunAsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            // The role is checked against the current process token. Under User Account Control, a
            // non-elevated process of an administrator account reports false.
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }
        private void link_number_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without elevation, the program starts a second copy of itself through the shell with
            // the runas verb and then exits. As a result, the serial number dialog only opens in
            // an elevated process.
            if (!IsRunAsAdmin())
            {
                // Launch itself as administrator
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.UseShellExecute = true;
                proc.WorkingDirectory = Environment.CurrentDirectory;
                proc.FileName = Application.ExecutablePath;
                proc.Verb = "runas";

                try
                {
                    Process.Start(proc);
                }
                catch
                {
                    // The user refused the elevation.
                }
                // This runs whether or not the elevated copy started.
                Application.Exit();  // Quit itself
            }
            else
            {
                // The dialog is shown modally and disposed once it closes; its result is not read.
                SerialNumber frm = new SerialNumber();
                frm.ShowDialog();
                frm.Dispose();
            }
        }
    }
}
