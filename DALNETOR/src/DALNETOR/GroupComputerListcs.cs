/*
 * Holds the state of one client machine as a mutable record. Every field is a string behind a
 * plain get/set property with no checks or conversion, so flags such as online status and UI
 * refresh are kept as text like "0" or "1" and callers must compare strings. The old computer and
 * group names sit beside the current ones so that both can be held at once.
 */
using System.Windows.Forms;

namespace DALNETOR
{
    class GroupComputerListcs
    {
        private string  ip;//客户端IP

        private string computer;//客户端CRC计算机名
        private string oldComputer;//客户端CRC计算机名旧的名字

        private string group;//客户端CRC组名
        private string oldGroup;//客户端CRC组名旧的名字
        private string id;//客户端CRCID
        private string reg;//客户端CRC注册信息PCID判断证书有效性
        private string active;//客户端CRC已经激活授权信息PCID判断授权有效性
        private string online;//客户端CRC在线状态0表示离线1表示在线
        private string authed;//客户端CRC已经授权了的
        private string showUI;//刷新显示0-不刷新1-刷新

        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        public string Computer
        {
            get { return computer; }
            set { computer = value; }
        }

        public string OldComputer
        {
            get { return oldComputer; }
            set { oldComputer = value; }
        }

        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        public string OldGroup
        {
            get { return oldGroup; }
            set { oldGroup = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Reg
        {
            get { return reg; }
            set { reg = value; }
        }

        public string Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Returns whatever string was last stored. Nothing limits it to "0" or "1", and an
        /// instance that was never set returns null.
        /// </summary>
        public string Online
        {
            get { return online; }
            set { online = value; }
        }

        public string Authed
        {
            get { return authed; }
            set { authed = value; }
        }

        public string ShowUI
        {
            get { return showUI; }
            set { showUI = value; }
        }
    }
}
