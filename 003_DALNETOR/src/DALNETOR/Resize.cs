using System.Windows.Forms;

namespace DALNETOR
{
    public class Resize : Form
    {
        public Resize(string name, string szmax, string szmin)
        {
        }
    }
}
