/*
 * Switches pages in a split container whose Panel2 hosts the current page and whose Panel1 holds
 * navigation controls, using timers and an error text supplied by the caller. OpenQuickStart stops
 * both timers and puts the start page back. ErrorOperate stops the progress timer, locks the
 * navigation side, shows the error, then restarts the navigation timer.
 */
using System.Windows.Forms;

namespace DALNETOR
{
    public class Navigation
    {
        private SplitContainer panlControl;     // 窗口Panel 对象
        private Timer timer_Nav;                // 窗口定时器
        private Timer timer_Progress;           // 显示进度定时器
        private string error_Msg;               // 错误信息

        // 构造函数初始化对象
        public Navigation(SplitContainer spanl, Timer t_Navigate, Timer t_Progress, string errorMsg)
        {
            panlControl = spanl;
            timer_Nav = t_Navigate;
            timer_Progress = t_Progress;
            error_Msg = errorMsg;
        }

        //解禁用控件
        public void EnableControl()
        {
            // The sibling is looked up by the name "panel2" and by index 1. A missing name gives
            // null and a NullReferenceException, and fewer than two siblings makes the index
            // throw.
            panlControl.Parent.Controls["panel2"].Enabled = true;
            panlControl.Parent.Controls[1].Enabled = true;
            panlControl.Panel1.Enabled = true;
        }

        //返回首页
        public void OpenQuickStart()
        {
            // Both timers stop before the page is replaced, so neither keeps firing while the old
            // page is removed. The removed page is disposed after the event that called this.
            timer_Nav.Stop();
            timer_Progress.Stop();
            // The pages are copied out before Clear because Clear only detaches them, and they
            // must still be reachable to be disposed.
            Control[] pages = new Control[panlControl.Panel2.Controls.Count];
            panlControl.Panel2.Controls.CopyTo(pages, 0);
            panlControl.Panel2.Controls.Clear();
            DALNETOR.UserControlFormNavigation.UserControlClone quickStart = new DALNETOR.UserControlFormNavigation.UserControlClone(panlControl);
            quickStart.Dock=DockStyle.Fill;
            quickStart.Location = new System.Drawing.Point(0, 0);
            panlControl.Panel2.Controls.Add(quickStart);
            foreach (Control page in pages)
                panlControl.BeginInvoke(new MethodInvoker(page.Dispose));
            panlControl.Panel1.Enabled = true;
        }

        //错误处理信息
        public void ErrorOperate()
        {
            timer_Progress.Stop();
            // Panel1 stays disabled until EnableControl or OpenQuickStart turns it back on.
            panlControl.Panel1.Enabled = false;
            // The message box is modal, so timer_Nav starts again only after the user closes it.
            MessageBox.Show(error_Msg, DALNETOR.Main.porjTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            timer_Nav.Start();
        }
    }
}
