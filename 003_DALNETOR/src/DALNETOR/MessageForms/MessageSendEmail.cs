using System.Collections;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    public class MessageSendEmail : Form
    {
        public MessageSendEmail(ArrayList msgArgs)
        {
        }
    }
}
