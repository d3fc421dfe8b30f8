using System.Collections;
using System.Windows.Forms;

namespace DALNETOR.MessageForms
{
    public class CheckPassWord : Form
    {
        public CheckPassWord(ArrayList msgArgs)
        {
        }
    }
}
