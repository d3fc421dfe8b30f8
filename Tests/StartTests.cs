/*
 * Starts the program from its LoadMain splash and checks the Main it opens. It also checks
 * ErrorInfoRes's error text and Main's refusal to close while a job runs. The splash creates Main
 * itself, so the tests wait for a visible Main and take it from the static Main.mainUI to dispose
 * it. ProductType is static, so the test that changes it restores "0" in finally.
 */
using System.Linq;
using System.Windows.Forms;
using DALNETOR;
using DALNETOR.UserControlFormNavigation;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestUi.Init();
        }

        [Fact]
        public void TheSplashOpensMainWithTheQuickStartInTheFreeEdition()
        {
            using (LoadMain splash = new LoadMain())
            {
                splash.Show();
                // Main appears asynchronously after the splash, so this waits until any open Main
                // is visible.
                TestUi.WaitFor(() => Application.OpenForms.OfType<Main>().Any(m => m.Visible), 20);
                using (Main main = Main.mainUI)
                {
                    Assert.False(splash.Visible);
                    Assert.Equal("DALNETOR", main.Text);
                    Assert.Equal("0", Program.registerInfo.ProductGuid);
                    Control page = TestUi.Page(main);
                    Assert.IsType<UserControlClone>(page);
                    // The welcome text is built from the machine name, so the expected value is
                    // computed the same way.
                    Assert.Equal("Welcome to " + SystemInformation.ComputerName, TestUi.Find<Label>(page, "lbl_main").Text);
                    Assert.Equal("Clone Drive", TestUi.Find<LinkLabel>(page, "lbl_CloneDrive").Text);
                    // The buy and serial-number links are visible in the free edition.
                    Assert.True(TestUi.Find<LinkLabel>(page, "lbl_Buy").Visible);
                    Assert.True(TestUi.Find<LinkLabel>(page, "link_number").Visible);
                    Assert.NotNull(TestUi.Find<Button>(page, "Btn_DC").Image);
                }
            }
        }

        [Fact]
        public void TheSplashOpensMainForAProductTypeOtherThanZeroOrTwo()
        {
            // "1" stands for any product type besides "0" and "2"; the splash is still expected to
            // hand over to Main.
            Program.registerInfo.ProductType = "1";
            try
            {
                using (LoadMain splash = new LoadMain())
                {
                    splash.Show();
                    TestUi.WaitFor(() => Application.OpenForms.OfType<Main>().Any(m => m.Visible), 20);
                    using (Main main = Main.mainUI)
                        Assert.False(splash.Visible);
                }
            }
            finally
            {
                Program.registerInfo.ProductType = "0";
            }
        }

        [Fact]
        public void ErrorInfoResGivesTheTextOfANonzeroErrOnly()
        {
            // Only a nonzero err gives text: 11 maps to the cancelled message, while err 0 and a
            // message with no err element both give an empty string.
            Assert.Equal("The task was cancelled.", ErrorInfoRes.ErrorrInfoCode("<xml><err>11</err></xml>"));
            Assert.Equal("", ErrorInfoRes.ErrorrInfoCode("<xml><err>0</err></xml>"));
            Assert.Equal("", ErrorInfoRes.ErrorrInfoCode("<xml><progress>5</progress></xml>"));
        }

        [Fact]
        public void ClosingMainIsRefusedWhileAJobRuns()
        {
            using (Main main = TestUi.StartMain())
            {
                // Setting runAppliction to false marks a job as running, so Close is refused and
                // Main stays visible. It is set back before the using block ends so Main can close
                // when disposed.
                Main.runAppliction = false;
                main.Close();
                Assert.True(main.Visible);
                Main.runAppliction = true;
            }
        }
    }
}
