using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    public class MessageBuyNow : Form
    {
        public MessageBuyNow(SplitContainer panl)
        {
        }
    }
}
