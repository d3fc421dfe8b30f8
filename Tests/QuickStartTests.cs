/*
 * Covers the quick start's side forms. These are CloneSetting, which reads and writes the Setting
 * section of Config/Config.ini, the upgrade and serial-number links, the mapped-drive disconnect
 * menu and the themed tray menu's renderer. Tests that change Config.ini or the link XML save its
 * text first and write it back in finally. They also reset any static registerInfo field they set,
 * since those fields are shared with every other test. Most tests start a Main before opening a
 * form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CysaLin.CustomContrls;
using DALNETOR;
using DALNETOR.UserControlFormNavigation;
using DALNETOR.UserControlTools;
using Xunit;

namespace Tests
{
    public class QuickStartTests
    {
        private readonly string config;

        public QuickStartTests()
        {
            TestUi.Init();
            // No separator is added here, so m_DMexePath is expected to end in one.
            config = Program.m_DMexePath + "Config/Config.ini";
        }

        private string Setting(string key)
        {
            // "missing" is returned when the key is absent, so a key that was never written shows
            // up as that text rather than as an empty string.
            return Program.ReadConfigFile("Setting", key, "missing");
        }

        [Fact]
        public void AdvancedSettingsLoadFromConfigIniAndSaveBack()
        {
            string saved = File.ReadAllText(config);
            Program.registerInfo.ProductGuid = "1";
            try
            {
                // CHK_SETTING2 is written as 5, and the form is expected to show chk_2 ticked and
                // textBox1 holding 5, so this one key carries both the box and the count.
                Program.WritePrivateProfileString("Setting", "CHK_SETTING1", "1", config);
                Program.WritePrivateProfileString("Setting", "CHK_SETTING2", "5", config);
                using (Main main = TestUi.StartMain())
                using (CloneSetting form = new CloneSetting())
                {
                    form.Show();
                    Assert.True(TestUi.Find<CheckBox>(form, "chk_1").Checked);
                    Assert.True(TestUi.Find<CheckBox>(form, "chk_2").Checked);
                    Assert.Equal("5", TestUi.Find<TextBox>(form, "textBox1").Text);
                    Assert.False(TestUi.Find<CheckBox>(form, "chk_3").Checked);
                    TestUi.Find<CheckBox>(form, "chk_1").Checked = false;
                    TestUi.Find<CheckBox>(form, "chk_6").Checked = true;
                    TestUi.Find<TextBox>(form, "textBox1").Text = "7";
                    // Save is expected to write the cleared chk_1 as "0", the count as "7" and the
                    // ticked chk_6 as "1".
                    TestUi.Click(form, "btn_Save");
                }
                Assert.Equal("0", Setting("CHK_SETTING1"));
                Assert.Equal("7", Setting("CHK_SETTING2"));
                Assert.Equal("1", Setting("CHK_SETTING6"));
            }
            finally
            {
                Program.registerInfo.ProductGuid = "0";
                File.WriteAllText(config, saved);
            }
        }

        [Fact]
        public void TheFreeEditionShowsTheSavedOptionsGreyedAndCancelLeavesTheFile()
        {
            string saved = File.ReadAllText(config);
            try
            {
                Program.WritePrivateProfileString("Setting", "CHK_SETTING3", "1", config);
                // The text is taken after the write, so cancel must leave the file identical to
                // this, not to the saved original.
                string before = File.ReadAllText(config);
                using (Main main = TestUi.StartMain())
                using (CloneSetting form = new CloneSetting())
                {
                    form.Show();
                    Assert.True(TestUi.Find<CheckBox>(form, "chk_3").Checked);
                    // In the free edition the saved option is still loaded but cannot be changed.
                    Assert.False(TestUi.Find<CheckBox>(form, "chk_3").Enabled);
                    Assert.False(TestUi.Find<TextBox>(form, "textBox1").Enabled);
                    TestUi.Click(form, "btn_cancel");
                }
                Assert.Equal(before, File.ReadAllText(config));
            }
            finally
            {
                File.WriteAllText(config, saved);
            }
        }

        [Fact]
        public void TheVersionCountStaysFromOneToTen()
        {
            using (Main main = TestUi.StartMain())
            using (CloneSetting form = new CloneSetting())
            {
                form.Show();
                TextBox count = TestUi.Find<TextBox>(form, "textBox1");
                // Worked values: 15 is cut to 10, and both an empty box and 0 are reset to 2
                // rather than 1.
                count.Text = "15";
                Assert.Equal("10", count.Text);
                count.Text = "";
                Assert.Equal("2", count.Text);
                count.Text = "0";
                Assert.Equal("2", count.Text);
            }
        }

        [Theory]
        [InlineData("0", "workstation")]
        [InlineData("1", "server")]
        public void TheUpgradeButtonOpensTheBuyLinkOfTheEdition(string productId, string link)
        {
            string file = Program.m_DMexePath + "resource/TBRNETLINK/dcn_tbrlink.xml";
            string saved = File.ReadAllText(file);
            string dir = TestUi.LinkScripts();
            try
            {
                // The buy-link prefix in the link file is replaced with the folder from
                // LinkScripts. Opening the link is then expected to leave a file in that folder
                // named after the edition's page with a .ran ending: "workstation" for ProductID 0
                // and "server" for 1.
                File.WriteAllText(file, saved.Replace("https://example.com/buy/", dir));
                Program.registerInfo.ProductID = productId;
                using (Main main = TestUi.StartMain())
                {
                    ((UserControlClone)TestUi.Page(main)).requestPageUIUpgrade(null, EventArgs.Empty);
                }
                TestUi.WaitFor(() => File.Exists(dir + link + ".ran"));
            }
            finally
            {
                Program.registerInfo.ProductID = "0";
                File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void TheSerialNumberLinkOpensTheLicenceFormWhichRefuses()
        {
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // The SerialNumber form is filled in and Next is deferred until its dialog loop
                // runs. The refusal message box that follows gets OK, and Quit is queued on the
                // still-open SerialNumber form the same way.
                if (f.Name == "SerialNumber")
                {
                    TestUi.Find<TextBox>(f, "txt_UserName").Text = "user";
                    TestUi.Find<TextBox>(f, "txt_SN").Text = "1234";
                    f.BeginInvoke((Action)(() => TestUi.Click(f, "btn_Next")));
                }
                else
                {
                    f.DialogResult = DialogResult.OK;
                    Form serial = Application.OpenForms["SerialNumber"];
                    serial.BeginInvoke((Action)(() => TestUi.Click(serial, "btn_Quit")));
                }
            }))
            {
                Control page = TestUi.Page(main);
                TestUi.Call(page, "link_number_Click");
                Assert.Equal(new[] { "SerialNumber", "The serial number is not valid. Please check it and try again." }, dialogs.Seen);
                // The refused number leaves the free edition and the quick start page in place.
                Assert.Equal("0", Program.registerInfo.ProductGuid);
                Assert.Same(page, TestUi.Page(main));
            }
        }

        [Fact]
        public void TheMenuListsTheMappedDrivesAndDisconnectsTheChosenOne()
        {
            // The mapped-drives file beside the disks folder lists one drive letter per line.
            // "E\nF\n" is expected to show as two items, including "E:".
            string drives = Path.Combine(Path.GetDirectoryName(TestUi.NewDisks()), "mapped-drives.txt");
            File.WriteAllText(drives, "E\nF\n");
            int listed = 0;
            using (Main main = TestUi.StartMain())
            using (new Dialogs(f =>
            {
                ListView list = TestUi.Find<ListView>(f, "listView1");
                listed = list.Items.Count;
                foreach (ListViewItem item in list.Items)
                    item.Selected = item.Text == "E:";
                // OK is only clicked when two drives are listed, so the first open disconnects E:
                // and the second, with one drive left, cancels.
                f.BeginInvoke((Action)(() => TestUi.Click(f, listed == 2 ? "btn_OK" : "btn_cancel")));
            }))
            {
                ToolStripMenuItem item = (ToolStripMenuItem)TestUi.Find<MenuStrip>(main, "menuStrip1").Items[0];
                item.PerformClick();
                Assert.Equal(2, listed);
                // Disconnecting E: is expected to remove its line, leaving only F.
                Assert.Equal(new[] { "F" }, File.ReadAllLines(drives));
                item.PerformClick();
                Assert.Equal(1, listed);
            }
        }

        [Fact]
        public void OkWithNoDriveChosenAsksForOne()
        {
            TestUi.NewDisks();
            using (Main main = TestUi.StartMain())
            using (OFFMapNetworkConnect form = new OFFMapNetworkConnect())
            using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.OK))
            {
                form.Show();
                // OK with nothing selected shows the message and keeps the form open.
                TestUi.Click(form, "btn_OK");
                Assert.Equal(new[] { "Please choose a network drive to disconnect." }, dialogs.Seen);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void TheThemedMenuDrawsItsSelectedItemInTheThemeColour()
        {
            using (CustomControl_NotifyIcon menu = new CustomControl_NotifyIcon { ThemeColor = Color.Red })
            using (Bitmap bitmap = new Bitmap(100, 30))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                ToolStripMenuItem item = new ToolStripMenuItem("Open");
                menu.Items.Add(item);
                // Showing the menu and selecting the item puts it in the selected state the
                // renderer reads. The background is then drawn into the bitmap, where pixel (5, 5)
                // is expected to be the theme colour.
                menu.Show(0, 0);
                item.Select();
                menu.Renderer.DrawMenuItemBackground(new ToolStripItemRenderEventArgs(g, item));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
            }
        }
    }
}
