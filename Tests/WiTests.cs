/*
 * Tests the upgrade form, its serial-number form and the INI reader of the program loaded under
 * the Wi alias, by showing the forms for real and driving them from code. Modal forms are answered
 * by a Dialogs scope whose callback gets each form as it opens and clicks, fills or closes it. The
 * INI file, the product id and the program path are static state shared by all tests, so every
 * test that changes one restores it in a finally block.
 */
extern alias Wi;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using WiProgram = Wi::Wi.Program;
using WiUpgrade = Wi::DALNETOR.MessageForms.MessageUpgrade;
using WiSerial = Wi::Wi.SerialNumber;

namespace Tests
{
    public class WiTests
    {
        public WiTests()
        {
            // xUnit creates a new instance of the class for each test method, so this setup runs
            // before every test.
            TestUi.Init();
        }

        [Fact]
        public void StartShowsTheUpgradeDialogInTheTextsOfVFsCheckIni()
        {
            using (WiUpgrade form = new WiUpgrade())
            {
                // Show rather than ShowDialog, so the form loads and its controls can be read
                // while the test goes on.
                form.Show();
                Assert.Equal("DALNETOR Workstation", form.Text);
                Assert.Equal("Buy Now", TestUi.Find<Button>(form, "btn_BuyNow").Text);
                Assert.Equal("Upgrade to the full edition", TestUi.Find<Label>(form, "lbl_1").Text);
                // Only checks that some background image was set, not which one.
                Assert.NotNull(TestUi.Find<Panel>(form, "panel2").BackgroundImage);
            }
        }

        [Theory]
        [InlineData("0", "workstation")]
        [InlineData("1", "server")]
        public void BuyNowTriesTheLinkOfTheEditionAndEndsWithOk(string productId, string link)
        {
            // The test edits the program's real INI file, so its text is saved first and written
            // back in finally, whatever the outcome.
            string ini = WiProgram.m_DMexePath + "reg/VFsCheck.ini";
            string saved = File.ReadAllText(ini);
            string dir = TestUi.LinkScripts();
            try
            {
                // The workstation and server keys point at different targets in the scripts
                // folder, so the marker file awaited below shows which link the form opened.
                DALNETOR.Program.WritePrivateProfileString("1033", "TEMPORARYKEY_LINK", dir + "workstation", ini);
                DALNETOR.Program.WritePrivateProfileString("1033", "TEMPORARYKEY_LINK_Server", dir + "server", ini);
                // By the InlineData pairs, product id "0" must open the workstation link and "1"
                // the server link.
                WiProgram.registerInfo.ProductID = productId;
                using (WiUpgrade form = new WiUpgrade())
                using (new Dialogs(f => TestUi.Click(f, "btn_BuyNow")))
                {
                    // The callback clicks Buy Now once the form is up, and the form must then
                    // close with OK.
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                }
                // Opening the link can finish after the dialog has closed, so the test polls for
                // the marker file instead of checking once.
                TestUi.WaitFor(() => File.Exists(dir + link + ".ran"));
            }
            finally
            {
                WiProgram.registerInfo.ProductID = "0";
                File.WriteAllText(ini, saved);
            }
        }

        [Fact]
        public void ContinueAndTheCloseImageEndTheDialogWithCancel()
        {
            using (WiUpgrade form = new WiUpgrade())
            using (new Dialogs(f => TestUi.Click(f, "btn_Continue")))
            {
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
            // A second form is needed because the first one has already been closed by Continue.
            using (WiUpgrade form = new WiUpgrade())
            using (new Dialogs(f => TestUi.Call(f, "lbl_CloseImage_Click")))
            {
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
        }

        [Fact]
        public void TheLicenceRefusesASerialNumberAndTheFormStaysUntilQuit()
        {
            // The flags start with the opposite of the expected values, so if the callback never
            // runs, every assertion fails.
            WiSerial serial = null;
            bool enabledEmpty = true, enabledNameOnly = true, enabledBoth = false, stayed = false;
            DialogResult result = DialogResult.None;
            using (WiUpgrade form = new WiUpgrade())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // The callback sees the serial form first and then the refusal message it shows;
                // any form that is not the serial form is taken to be that message.
                if (f is WiSerial)
                {
                    serial = (WiSerial)f;
                    // The serial form's result is captured on close, since the test has no other
                    // handle on it.
                    serial.FormClosed += (s, e) => result = serial.DialogResult;
                    Button next = TestUi.Find<Button>(f, "btn_Next");
                    // Next is read after each change: it must stay disabled for empty fields and
                    // for a user name alone, and be enabled once both are filled.
                    enabledEmpty = next.Enabled;
                    TestUi.Find<TextBox>(f, "txt_UserName").Text = "user";
                    enabledNameOnly = next.Enabled;
                    TestUi.Find<TextBox>(f, "txt_SN").Text = "1234-5678";
                    enabledBoth = next.Enabled;
                    // BeginInvoke queues the click so it runs after this callback returns, inside
                    // the serial form's message loop.
                    f.BeginInvoke((Action)next.PerformClick);
                }
                else
                {
                    // The serial form must still be open while its refusal message is shown.
                    stayed = serial.Visible;
                    f.DialogResult = DialogResult.OK;
                    // Closes the message, then queues Quit so the serial form closes after the
                    // message has returned.
                    serial.BeginInvoke((Action)(() => TestUi.Click(serial, "btn_Quit")));
                }
            }))
            {
                form.Show();
                // The serial form and its message are shown and closed within this call, so the
                // flags are set before the asserts below run.
                TestUi.Call(form, "link_number_LinkClicked", null, null);
                Assert.False(enabledEmpty);
                Assert.False(enabledNameOnly);
                Assert.True(enabledBoth);
                // Seen holds one string per form the callback handled, in order: the serial form,
                // then the refusal text.
                Assert.Equal(new[] { "SerialNumber", "The serial number is not valid. Please check it and try again." }, dialogs.Seen);
                Assert.True(stayed);
                Assert.Equal(DialogResult.Cancel, result);
            }
        }

        [Fact]
        public void ReadINIResourceTurnsAHexSectionToDecimalAndAnEmptyValueToTheDefault()
        {
            string saved = WiProgram.m_DMexePath;
            // A fresh temporary folder gives the reader its own INI file; the trailing slash is
            // needed because m_DMexePath is joined directly with "reg/VFsCheck.ini".
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir + "reg");
            // 409 in hex is 1033 in decimal; the two sections hold different values so the test
            // can tell which one was read.
            File.WriteAllText(dir + "reg/VFsCheck.ini", "[409]\nKEY=hex\n[1033]\nKEY=decimal\nEMPTY=\n");
            try
            {
                WiProgram.m_DMexePath = dir;
                // With 1, the section name 409 is taken as hex and looked up as 1033.
                Assert.Equal("decimal", WiProgram.ReadINIResource("409", "KEY", 1, "def"));
                Assert.Equal("hex", WiProgram.ReadINIResource("409", "KEY", 0, "def"));
                // An empty value gives the default that was passed in.
                Assert.Equal("def", WiProgram.ReadINIResource("409", "EMPTY", 1, "def"));
            }
            finally
            {
                WiProgram.m_DMexePath = saved;
            }
        }
    }
}
