/*
 * Drives the "Clone/Convert to VM files" pages of a running Main through the TestUi helpers. It
 * checks the ready page's summary, the copy the progress page writes, and the Previous, Cancel and
 * refusal paths. Each test gets a fresh disks folder and its own Main from the constructor.
 * ProductGuid and Main.runAppliction are static, so the constructor sets the full edition and
 * Dispose restores both before disposing Main, which keeps later tests independent. OpenConvert
 * and Choose are used in that order: open the type page, then pick a source by list index and type
 * a destination.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DALNETOR;
using DALNETOR.ConsoleForms;
using DALNETOR.UserControlFormNavigation;
using Xunit;

namespace Tests
{
    public class ConvertTests : IDisposable
    {
        private readonly string disks = TestUi.NewDisks();
        private readonly Main main;

        public ConvertTests()
        {
            TestUi.Init();
            main = TestUi.StartMain();
            Program.registerInfo.ProductGuid = "1";
        }

        public void Dispose()
        {
            Program.registerInfo.ProductGuid = "0";
            Main.runAppliction = true;
            main.Dispose();
        }

        /// <summary>The quick start's "Clone/Convert to VM files" button.</summary>
        private Control OpenConvert()
        {
            // The handler is called directly on the current page with a null sender. Reading Page
            // again afterwards returns whichever page is shown now.
            TestUi.Call(TestUi.Page(main), "requestPageUIConvertVirtualMachine", null, EventArgs.Empty);
            return TestUi.Page(main);
        }

        private void Choose(Control page, int disk, string file)
        {
            // Index 0 picks the first listed source; every test makes exactly one disk before
            // opening the page.
            TestUi.Find<ListBox>(page, "lstSource").SelectedIndex = disk;
            TestUi.Find<TextBox>(page, "txt_FilePath").Text = file;
        }

        [Fact]
        public void AGptDiskConvertsIntoAnEqualVhdThroughThePages()
        {
            string src = TestUi.MakeDisk(disks, "gpt", 2, 5);
            using (FileStream f = File.OpenWrite(src))
            {
                // Writing the "EFI PART" signature at byte 512, where a GPT header starts, is what
                // makes this source count as GPT. The ready page is then expected to show the
                // GPT-included note.
                f.Position = 512;
                f.Write(System.Text.Encoding.ASCII.GetBytes("EFI PART"), 0, 8);
            }
            string vhd = Path.Combine(disks, "..", "gpt.vhd");
            Control page = OpenConvert();
            Choose(page, 0, vhd);
            TestUi.Click(page, "Btn_Next");
            page = TestUi.Page(main);
            Assert.IsType<ConvertVirtualMachineReady>(page);
            // The ready page repeats the chosen destination unchanged, relative ".." segment
            // included.
            Assert.Equal(vhd, TestUi.Find<Label>(page, "lbl_Destination_Context").Text);
            Assert.Equal("gpt", TestUi.Find<Label>(page, "lbl_SourceName_Comtexts").Text);
            Assert.Equal("2 MB", TestUi.Find<Label>(page, "lbl_SrcSize_Context").Text);
            Assert.Equal(ReadXmlSource.ReadNodeString(0, "VMware_SelectType_VHD"), TestUi.Find<Label>(page, "lbl_VirtualType_Context").Text);
            Assert.Equal(ReadXmlSource.ReadNodeString(1, "ConvertVirtual_GPTPrititon_Include"), TestUi.Find<Label>(page, "lbl_gpt_Context").Text);
            TestUi.Click(page, "Btn_Next");
            Control progress = TestUi.Page(main);
            Assert.IsType<CloneProgressControl>(progress);
            // The Finish button only shows once the run has ended, so the byte comparison below is
            // valid only after this wait.
            TestUi.WaitFor(() => TestUi.Find<Button>(progress, "btn_Finish").Visible);
            // The VHD is expected to be a byte-for-byte copy of the source.
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(vhd));
        }

        [Fact]
        public void PreviousAndCancelGoBackAPageOrToTheQuickStart()
        {
            TestUi.MakeDisk(disks, "a", 1, 3);
            // Cancel on the type page goes straight back to the quick start. The rest checks that
            // Previous on the ready page returns to the type page and that Cancel there also ends
            // at the quick start.
            TestUi.Click(OpenConvert(), "Btn_Cancel");
            Assert.IsType<UserControlClone>(TestUi.Page(main));
            Control page = OpenConvert();
            Choose(page, 0, "/tmp/x.vhd");
            TestUi.Click(page, "Btn_Next");
            TestUi.Click(TestUi.Page(main), "Btn_Previous");
            page = TestUi.Page(main);
            Assert.IsType<ConvertVirtualMachineType>(page);
            // The source and destination are chosen again after Previous rather than assumed to
            // survive the round trip.
            Choose(page, 0, "/tmp/x.vhd");
            TestUi.Click(page, "Btn_Next");
            TestUi.Click(TestUi.Page(main), "Btn_Cancel");
            Assert.IsType<UserControlClone>(TestUi.Page(main));
        }

        [Fact]
        public void AnEmptyDestinationIsRefusedAndThePageStays()
        {
            TestUi.MakeDisk(disks, "a", 1, 3);
            Control page = OpenConvert();
            // A single space is treated as no destination. Next shows the no-destination message,
            // which the Dialogs handler answers with OK, and the same page instance stays.
            Choose(page, 0, " ");
            using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.OK))
            {
                TestUi.Click(page, "Btn_Next");
                Assert.Equal(new[] { ReadXmlSource.ReadNodeString(1, "ConvertVirtual_NoDestination") }, dialogs.Seen);
            }
            Assert.Same(page, TestUi.Page(main));
        }

        [Fact]
        public void TheFreeEditionShowsTheUpgradeMessageAndStays()
        {
            // This overrides the constructor's full edition. Opening the convert page then leaves
            // the quick start in place and only shows the upgrade message.
            Program.registerInfo.ProductGuid = "0";
            Control quickStart = TestUi.Page(main);
            using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.OK))
            {
                Assert.Same(quickStart, OpenConvert());
                Assert.Equal(new[] { ReadXmlSource.ReadNodeString(1, "Clone_Advanced_Upgrade") }, dialogs.Seen);
            }
        }
    }
}
