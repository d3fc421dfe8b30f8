/*
 * A context menu strip whose items are drawn by a CustomProfessionalRenderer built from a theme
 * color, which starts as gray and is set through ThemeColor.
 */
using System.Windows.Forms;
using System.Drawing;


namespace CysaLin.CustomContrls
{


    //自定义NotifyIcon控件
    public class CustomControl_NotifyIcon : ContextMenuStrip
    {
        private System.ComponentModel.IContainer components;
        private Color _themeColor = Color.Gray;

        public CustomControl_NotifyIcon()
        {
            this.InitializeComponent();
            this.Renderer = new CustomProfessionalRenderer(_themeColor);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public Color ThemeColor
        {
            get { return _themeColor; }
            set
            {
                //控件本身的ThemeColor属性设置完成后设置为自定义渲染器的主题颜色
                _themeColor = value;
                // The renderer takes the color only in its constructor, so a new renderer is built
                // and assigned whenever the color changes.
                this.Renderer = new CustomProfessionalRenderer(_themeColor);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent, so it is released only on an explicit
            // dispose, not from the finalizer path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
