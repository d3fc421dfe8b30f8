/*
 * xUnit tests that drive the clone wizard through its real pages and dialogs, using TestUi helpers
 * to find controls, click them and wait for the page in the main window to change. A Dialogs
 * object built by Answering answers each modal window that appears and records what it saw in
 * Seen, which the tests compare with expected form names and message texts. Disk images are files
 * in a fresh directory, and results are checked by reading those files back once the Main window
 * is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALNETOR;
using DALNETOR.UserControlFormNavigation;
using Xunit;

namespace Tests
{
    public class CloneTests
    {
        private string dir;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own UI setup and disk
        /// directory.
        /// </summary>
        public CloneTests()
        {
            TestUi.Init();
            dir = TestUi.NewDisks();
        }

        /// <summary>
        /// Set by the answerer when a Resize dialog appears, so a test can check that form after it
        /// has closed.
        /// </summary>
        private Resize resizeShown;

        /// <summary>
        /// Message boxes get box; the free-edition notes Continue; Resize gets an out-of-range size
        /// and OK (its message box answered), then size and OK, and is kept in resizeShown.
        /// </summary>
        private Dialogs Answering(DialogResult box, string size = null)
        {
            return new Dialogs(f =>
            {
                if (f is Resize)
                {
                    resizeShown = (Resize)f;
                    TextBox text = TestUi.Find<TextBox>(f, "txt_Size");
                    // Later from the dialog's own loop, so this answerer can answer the message box.
                    f.BeginInvoke((Action)(() =>
                    {
                        text.Text = "0";
                        TestUi.Click(f, "btn_Ok");
                        // A null size leaves the box empty, which Resize also refuses, so callers
                        // that expect the dialog to close must pass a size.
                        text.Text = size;
                        TestUi.Click(f, "btn_Ok");
                    }));
                }
                else
                    TestUi.Answer(f, box, "btn_Continue");
            });
        }

        /// <summary>From the quick start's Clone Drive, chooses the disks and clicks Next.</summary>
        private static void ChooseDisks(Main main, int src, int dst)
        {
            ((UserControlClone)TestUi.Page(main)).requestPageUIServeClone(null, EventArgs.Empty);
            // The page is fetched again because the request replaced the quick start with the disk
            // selection page.
            Control page = TestUi.Page(main);
            TestUi.Find<ListBox>(page, "lstSource").SelectedIndex = src;
            // Index -1 clears the selection, which is how a test leaves a list with nothing
            // chosen.
            TestUi.Find<ListBox>(page, "lstDestination").SelectedIndex = dst;
            TestUi.Click(page, "Btn_Next");
        }

        /// <summary>Next on the details page, then waits for Finish and for the quick start after it.</summary>
        private static void CloneToFinish(Main main)
        {
            TestUi.Click(TestUi.Page(main), "Btn_Next");
            Control progress = TestUi.Page(main);
            Assert.IsType<CloneProgressControl>(progress);
            Button finish = TestUi.Find<Button>(progress, "btn_Finish");
            // Finish is not visible at once, so the test polls for it before clicking.
            TestUi.WaitFor(() => finish.Visible);
            finish.PerformClick();
            TestUi.WaitFor(() => TestUi.Page(main) is UserControlClone);
        }

        /// <summary>
        /// Builds a 512-byte MBR sector with one primary entry per start/length pair and the 0x55
        /// 0xAA signature; entry i sits at 446 + 16·i, with its type byte at +4, first sector at +8
        /// and sector count at +12. Mbr(2048, 4096, 6144, 8192) gives 4096 sectors from 2048 and
        /// 8192 sectors from 6144.
        /// </summary>
        private static byte[] Mbr(params uint[] startAndLength)
        {
            byte[] mbr = new byte[512];
            for (int i = 0; i < startAndLength.Length / 2; i++)
            {
                mbr[446 + 16 * i + 4] = 7;
                BitConverter.GetBytes(startAndLength[2 * i]).CopyTo(mbr, 446 + 16 * i + 8);
                BitConverter.GetBytes(startAndLength[2 * i + 1]).CopyTo(mbr, 446 + 16 * i + 12);
            }
            mbr[510] = 0x55;
            mbr[511] = 0xAA;
            return mbr;
        }

        [Fact]
        public void CloneRunsFromTheQuickStartToFinishAndTheDestinationEqualsTheSource()
        {
            string src = TestUi.MakeDisk(dir, "a", 4, 1);
            string dst = TestUi.MakeDisk(dir, "b", 8, 0);
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.OK))
            {
                ChooseDisks(main, 0, 1);
                Control details = TestUi.Page(main);
                Assert.IsType<RescoureDiskDetail>(details);
                Assert.Equal("4 MB", TestUi.Find<Label>(details, "lbl_SrcSize").Text);
                Assert.Equal("b", TestUi.Find<Label>(details, "lbl_DstName").Text);
                CloneToFinish(main);
                // Only two windows appear in this run, MessageBuyNow first.
                Assert.Equal(new[] { "MessageBuyNow", "MessageUpgrade" }, dialogs.Seen);
            }
            // The destination is 8 MB, so only its first 4 × 1048576 bytes, the size of the
            // source, are compared.
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(dst).Take(4 * 1048576));
        }

        [Fact]
        public void NextWithNoDestinationShowsItsErrorAndStays()
        {
            TestUi.MakeDisk(dir, "a", 4, 1);
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.OK))
            {
                ChooseDisks(main, 0, -1);
                Assert.Contains(ReadXmlSource.ReadNodeString(3, "2"), dialogs.Seen);
                Assert.IsType<CloneDrive>(TestUi.Page(main));
            }
        }

        [Fact]
        public void ADestinationHoldingDataAsksTheFormatQuestionAndNoStays()
        {
            TestUi.MakeDisk(dir, "a", 4, 1);
            string dst = TestUi.MakeDisk(dir, "b", 8, 2);
            byte[] before = File.ReadAllBytes(dst);
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.No))
            {
                ChooseDisks(main, 0, 1);
                Assert.Contains(ReadXmlSource.ReadNodeString(2, "Clone_JS_SystemStruct_Format"), dialogs.Seen);
                Assert.IsType<CloneDrive>(TestUi.Page(main));
            }
            // Answering No must leave every byte of the destination as it was before the wizard
            // started.
            Assert.Equal(before, File.ReadAllBytes(dst));
        }

        [Fact]
        public void CancelDuringARunShowsTheCancelTextAndReturnsToTheQuickStart()
        {
            TestUi.MakeDisk(dir, "a", 4, 1);
            TestUi.MakeDisk(dir, "b", 8, 0);
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.OK))
            {
                ChooseDisks(main, 0, 1);
                TestUi.Click(TestUi.Page(main), "Btn_Next");
                Button cancel = TestUi.Find<Button>(TestUi.Page(main), "btn_cancel");
                TestUi.WaitFor(() => cancel.Enabled);
                cancel.PerformClick();
                TestUi.WaitFor(() => TestUi.Page(main) is UserControlClone);
                Assert.Contains(ReadXmlSource.ReadNodeString(3, "11"), dialogs.Seen);
            }
        }

        [Fact]
        public void ResizeFromTheDetailsPageThenCloneLaysOutTheNewSize()
        {
            string src = TestUi.MakeDisk(dir, "a", 8, 1);
            // Overwrites the first sector of the 8 MB source with two volumes at 512 bytes per
            // sector: 2 MB from sector 2048 and 4 MB from sector 6144, ending at sector 14336,
            // which is 7 MB, inside the disk.
            using (FileStream f = new FileStream(src, FileMode.Open))
                f.Write(Mbr(2048, 4096, 6144, 8192), 0, 512);
            string dst = TestUi.MakeDisk(dir, "b", 16, 0);
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.OK, "10"))
            {
                ChooseDisks(main, 0, 1);
                TestUi.Call(TestUi.Page(main), "link_Resize_LinkClicked", null, null);
                Control resize = TestUi.Page(main);
                Assert.IsType<RescoureDiskResize>(resize);
                // Selects the second volume, the 4 MB entry at sector 6144, which the answerer
                // resizes to 10 MB.
                TestUi.Find<ListView>(resize, "lvVolumes").Items[1].Selected = true;
                TestUi.Click(resize, "btnResize");
                Assert.Equal(new[] { "MessageBuyNow", "Resize" }, dialogs.Seen.Take(2));
                // Three windows: the notice, the Resize dialog, and the message box raised when
                // the answerer first submits 0.
                Assert.Equal(3, dialogs.Seen.Count);
                // After OK closes it, the Resize dialog must be disposed, and a later FlushMemory
                // call must not dispose the main window.
                Assert.True(resizeShown.IsDisposed);
                Program.FlushMemory();
                Assert.False(main.IsDisposed);
                TestUi.Click(resize, "Btn_Next");
                Assert.IsType<RescoureDiskDetail>(TestUi.Page(main));
                CloneToFinish(main);
            }
            byte[] mbr = File.ReadAllBytes(dst).Take(512).ToArray();
            // The second entry keeps its start at 6144 while its sector count becomes 10 × 2048 =
            // 20480, the 10 MB typed into the dialog.
            Assert.Equal(6144u, BitConverter.ToUInt32(mbr, 446 + 16 + 8));
            Assert.Equal(10u * 2048, BitConverter.ToUInt32(mbr, 446 + 16 + 12));
        }

        [Fact]
        public void ResizeTakesOnlyAWholeNumberInItsRange()
        {
            // A Main is created first, as the Resize constructor needs Main.mainUI to be set.
            new Main();
            // NewSize is static, so it is reset here to show that rejected entries leave it
            // untouched.
            RescoureDiskResize.NewSize = "";
            using (Resize form = new Resize("Volume 1", "100", "10"))
            using (Dialogs dialogs = Answering(DialogResult.OK))
            {
                form.Show();
                TextBox size = TestUi.Find<TextBox>(form, "txt_Size");
                // With bounds 10 to 100, 9 is below, 101 is above, abc is not a number and 5.5 has
                // a decimal point that NumberStyles.None refuses; each raises one message box and
                // leaves the result None.
                foreach (string bad in new[] { "9", "101", "abc", "5.5" })
                {
                    size.Text = bad;
                    TestUi.Call(form, "btn_Ok_Click");
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
                Assert.Equal(4, dialogs.Seen.Count);
                Assert.Equal("", RescoureDiskResize.NewSize);
                // 100 equals the upper bound and is accepted, since both ends are inclusive.
                size.Text = "100";
                TestUi.Call(form, "btn_Ok_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("100", RescoureDiskResize.NewSize);
            }
        }

        [Fact]
        public void TheProgressHandlerEnablesCancelShowsFinishOrTheError()
        {
            using (Main main = TestUi.StartMain())
            using (Dialogs dialogs = Answering(DialogResult.OK))
            using (CloneProgressControl page = new CloneProgressControl(TestUi.Split(main), new diskDetailResize()))
            {
                Button cancel = TestUi.Find<Button>(page, "btn_cancel");
                // The run's start time, as a started clone records it.
                typeof(CloneProgressControl).GetField("beginTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, DateTime.Now.Ticks);
                // Progress 5 with error 0 enables Cancel; progress 100 then sets the Finish text
                // and raises the upgrade dialog, the only window before the error.
                TestUi.Call(page, "ShowProgress", "<xml><err>0</err><progress>5</progress><file>f</file></xml>");
                Assert.True(cancel.Enabled);
                TestUi.Call(page, "ShowProgress", "<xml><err>0</err><progress>100</progress><file></file></xml>");
                Assert.Equal(ReadXmlSource.ReadNodeString(2, "Finish"), TestUi.Find<Button>(page, "btn_Finish").Text);
                Assert.Equal(new[] { "MessageUpgrade" }, dialogs.Seen);
                // A notify event carrying error 12 must end with the message text read for that
                // code.
                TestUi.Call(page, "efbComOcx_NotifyEvent", null, new AxEasyUILib._DEasyUIEvents_NotifyEventEvent(2, "<xml><err>12</err></xml>"));
                Assert.Equal(ReadXmlSource.ReadNodeString(3, "12"), dialogs.Seen.Last());
            }
        }
    }
}
