using System.Windows.Forms;

namespace DALNETOR
{
    public class RescoureDiskDetail : UserControl
    {
        public RescoureDiskDetail(SplitContainer panl, diskDetailResize diskDetail)
        {
        }
    }
}
