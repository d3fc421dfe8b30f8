extern alias Wi;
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
            TestUi.Init();
        }

        [Fact]
        public void StartShowsTheUpgradeDialogInTheTextsOfVFsCheckIni()
        {
            using (WiUpgrade form = new WiUpgrade())
            {
                form.Show();
                Assert.Equal("DALNETOR Workstation", form.Text);
                Assert.Equal("Buy Now", TestUi.Find<Button>(form, "btn_BuyNow").Text);
                Assert.Equal("Upgrade to the full edition", TestUi.Find<Label>(form, "lbl_1").Text);
                Assert.NotNull(TestUi.Find<Panel>(form, "panel2").BackgroundImage);
            }
        }
    }
}
