using System.Windows.Forms;

namespace DALNETOR.ConsoleForms
{
    public class ConvertVirtualMachineType : UserControl
    {
        public ConvertVirtualMachineType(SplitContainer panl)
        {
        }
    }
}
