/*
 * Checks the questions and reports that the clone engine sends a running CloneProgressControl, and
 * the answers that go back. Run builds the progress page directly in Main's split panel from a
 * diskDetailResize, skipping the choice pages. Messages reach the page either through
 * TestUi.Engine.Raise or from the run itself, as with a GPT source or an existing destination, and
 * LastAnswer records the reply sent back. Dialogs records every opened dialog in Seen and answers
 * it with the given handler. Each test waits for Finish so the run has ended before Dispose resets
 * the shared static edition and run flag.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALNETOR;
using DALNETOR.MessageForms;
using Xunit;

namespace Tests
{
    public class QuestionTests : IDisposable
    {
        private readonly string disks = TestUi.NewDisks();
        private readonly Main main;

        public QuestionTests()
        {
            TestUi.Init();
            main = TestUi.StartMain();
            // Conversions need the full edition, which also leaves out the free edition's note after a run.
            Program.registerInfo.ProductGuid = "1";
        }

        public void Dispose()
        {
            LoadMain.efbComOcx.DoDispatch(4, "<xml></xml>");
            Program.registerInfo.ProductGuid = "0";
            Main.runAppliction = true;
            main.Dispose();
        }

        /// <summary>Starts a run as the pages do and returns its progress page.</summary>
        private Control Run(string type, string src, string dst, string vmType = null)
        {
            // Dstname gets the same path as Dstdisk; VmType stays null for the disk-to-disk runs.
            diskDetailResize d = new diskDetailResize { Type = type, Srcdisk = src, Dstdisk = dst, Dstname = dst, VmType = vmType };
            SplitContainer split = TestUi.Split(main);
            // Clearing Panel2 first leaves the new progress page as the only control in the panel.
            split.Panel2.Controls.Clear();
            CloneProgressControl progress = new CloneProgressControl(split, d) { Dock = DockStyle.Fill };
            split.Panel2.Controls.Add(progress);
            return progress;
        }

        private static void WaitForQuestion(Dialogs dialogs)
        {
            // The run is asynchronous, so this waits until at least one dialog has been recorded.
            TestUi.WaitFor(() => dialogs.Seen.Count > 0);
        }

        /// <summary>Answers after the dialog timer's tick, so a dialog opened by the answer gets its own.</summary>
        private static Action<Form> Later(Action<Form> answer)
        {
            // BeginInvoke queues the answer on the form's own thread and passes the form itself as
            // its argument.
            return f => f.BeginInvoke(answer, f);
        }

        private static void Finish(Control progress)
        {
            TestUi.WaitFor(() => TestUi.Find<Button>(progress, "btn_Finish").Visible);
        }

        [Fact]
        public void FailedFilesAreListedUnderTheProgressBarWithTheirCount()
        {
            TestUi.MakeDisk(disks, "a", 2, 3);
            Control progress = Run("3", "a", Path.Combine(disks, "..", "a.vhd"), "1");
            // Two file reports are raised. The list is expected to show both files in order, and
            // the label prefixes the count 2 to the BackupFileError text.
            TestUi.Engine.Raise(1000, "<xml><type>2</type><file>C:\\one.txt</file></xml>");
            TestUi.Engine.Raise(1000, "<xml><type>2</type><file>C:\\two.txt</file></xml>");
            ListBox list = TestUi.Find<ListBox>(progress, "listBox1");
            Assert.True(list.Visible);
            Assert.Equal(new object[] { "C:\\one.txt", "C:\\two.txt" }, list.Items.Cast<object>());
            Assert.Equal("2 " + ReadXmlSource.ReadNodeString(2, "BackupFileError"), TestUi.Find<Label>(progress, "label2").Text);
            Finish(progress);
        }

        [Fact]
        public void EmailQuestionShowsMessageSendEmailAndNoReachesTheEngine()
        {
            TestUi.MakeDisk(disks, "a", 2, 3);
            Control progress = Run("3", "a", Path.Combine(disks, "..", "a.vhd"), "1");
            string text = null;
            // The label text is read before No is clicked, because the form closes on that click.
            using (Dialogs dialogs = new Dialogs(f => { text = TestUi.Find<Label>(f, "lbl_node").Text; TestUi.Click(f, "btn_No"); }))
            {
                TestUi.Engine.Raise(1000, "<xml><type>3</type></xml>");
                // Seen is checked straight after Raise with no wait, so the question has already
                // been shown and answered by the time Raise returns.
                Assert.Equal(new[] { "MessageSendEmail" }, dialogs.Seen);
            }
            Assert.Equal(ReadXmlSource.ReadNodeString(1, "Clone_Message_Note2"), text);
            // Pressing No is expected to send exactly this reply to the engine.
            Assert.Equal("<xml><ret>1</ret></xml>", TestUi.Engine.LastAnswer);
            Finish(progress);
        }

        [Fact]
        public void AGptSourceShowsGptMessageLinkAndItsChoiceReachesTheEngine()
        {
            string src = TestUi.MakeDisk(disks, "a", 1, 3);
            // Disk b only has to exist as the target of the disk-to-disk run.
            TestUi.MakeDisk(disks, "b", 2, 0);
            using (FileStream f = File.OpenWrite(src))
            {
                f.Position = 512;
                f.Write(System.Text.Encoding.ASCII.GetBytes("EFI PART"), 0, 8);
            }
            Control progress = Run("1", "a", "b");
            // Clearing CHK_SETGPT before OK is the choice expected to come back as the reply
            // asserted after the run.
            using (Dialogs dialogs = new Dialogs(Later(f => { TestUi.Find<CheckBox>(f, "CHK_SETGPT").Checked = false; TestUi.Click(f, "btn_Ok"); })))
            {
                WaitForQuestion(dialogs);
                Assert.Contains("GPTMessageLink", dialogs.Seen);
                // Finish is awaited inside the using block so the handler is still there to answer
                // any later dialog of the run.
                Finish(progress);
            }
            Assert.Equal("<xml><ret>1</ret></xml>", TestUi.Engine.LastAnswer);
        }

        [Fact]
        public void ASecondCloneShowsRdoTreeMessageLinkAndTheSyncChoiceReachesTheEngine()
        {
            string src = TestUi.MakeDisk(disks, "a", 1, 3);
            string dst = Path.Combine(disks, "b");
            // Copying the source to b and then changing the byte at 600000 gives an existing
            // destination that differs from the source, which brings up RdoTreeMessageLink.
            File.Copy(src, dst);
            using (FileStream f = File.OpenWrite(src))
            {
                f.Position = 600000;
                f.WriteByte(1);
            }
            Control progress = Run("1", "a", "b");
            // Choosing rdo_Shree is expected to reach the engine as ret 2 and, once the run ends,
            // leave b equal to the source.
            using (Dialogs dialogs = new Dialogs(Later(f => { TestUi.Find<RadioButton>(f, "rdo_Shree").Checked = true; TestUi.Click(f, "btn_Ok"); })))
            {
                WaitForQuestion(dialogs);
                Assert.Contains("RdoTreeMessageLink", dialogs.Seen);
                Finish(progress);
            }
            Assert.Equal("<xml><ret>2</ret></xml>", TestUi.Engine.LastAnswer);
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(dst));
        }

        [Fact]
        public void ANetworkDestinationShowsCheckPassWordAndTheCredentialsReachTheEngine()
        {
            string src = TestUi.MakeDisk(disks, "a", 1, 3);
            // The UNC path contains an ampersand so the label check below shows it is displayed
            // unchanged.
            string dst = "\\\\srv\\share\\n&1.vhd";
            string shown = null;
            using (Dialogs dialogs = new Dialogs(Later(f =>
            {
                // Message boxes shown during the run just get OK; any other form is treated as the
                // credentials form.
                if (TestUi.IsMessageBox(f))
                {
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                shown = TestUi.Find<Label>(f, "lbl_Destination").Text;
                TestUi.Find<TextBox>(f, "txt_User").Text = "bob";
                // The password contains < and &, which must arrive XML-escaped as &lt; and &amp;
                // in the reply.
                TestUi.Find<TextBox>(f, "txt_PassWord").Text = "p<w&";
                TestUi.Click(f, "btn_Ok");
            })))
            {
                Control progress = Run("3", "a", dst, "1");
                WaitForQuestion(dialogs);
                Assert.Contains("CheckPassWord", dialogs.Seen);
                Finish(progress);
            }
            Assert.Equal(dst, shown);
            Assert.Equal("<xml><ret>0</ret><user>bob</user><pwd>p&lt;w&amp;</pwd></xml>", TestUi.Engine.LastAnswer);
            // The run is expected to write the share's file under a network folder beside the
            // disks folder, following the server and share names.
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Path.Combine(disks, "..", "network", "srv", "share", "n&1.vhd")));
        }

        [Fact]
        public void CheckPassWordRefusesAnEmptyUserNameAndStays()
        {
            // The destination is the form's only argument; Assert.Single at the end checks that
            // nothing was appended after the refused OK.
            ArrayList args = new ArrayList { "\\\\srv\\share\\n.vhd" };
            bool stayed = false;
            using (CheckPassWord form = new CheckPassWord(args))
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (!(f is CheckPassWord))
                {
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                // The clicks are deferred until ShowDialog's loop is running, so OK with an empty
                // user name acts on the shown form. stayed records that the form is still visible
                // with no result, and Cancel then closes it.
                f.BeginInvoke((Action)(() =>
                {
                    TestUi.Click(f, "btn_Ok");
                    stayed = f.Visible && f.DialogResult == DialogResult.None;
                    TestUi.Click(f, "btn_Cancel");
                }));
            }))
            {
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                // Seen lists the form's name first, then the no-user message it raised.
                Assert.Equal(new[] { "CheckPassWord", ReadXmlSource.ReadNodeString(1, "CheckPassWord_NoUser") }, dialogs.Seen);
            }
            Assert.True(stayed);
            Assert.Single(args);
        }
    }
}
