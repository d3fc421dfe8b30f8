// Stand-in for the third-party DevComponents.DotNetBar GroupPanel: a Panel painted plainly with
// the gradient and border colours of its Style; the other style settings are kept, not drawn.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2003, Office2007 }

    public enum eStyleBorderType { None, Solid }

    public enum eCornerType { Square, Rounded }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eColorSchemePart { None, PanelText }

    public class ElementStyle
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color BorderColor { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : Panel
    {
        private readonly ElementStyle style = new ElementStyle();

        public GroupPanel()
        {
            DoubleBuffered = true;
        }

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ElementStyle Style
        {
            get { return style; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (Brush b = new LinearGradientBrush(r, style.BackColor, style.BackColor2, style.BackColorGradientAngle))
                e.Graphics.FillRectangle(b, r);
            // This stub draws a plain rectangle on all four sides whenever BorderTop is Solid,
            // using only BorderTopWidth; it ignores the other sides' settings, CornerType and
            // CornerDiameter, unlike DotNetBar, which applies them.
            if (style.BorderTop == eStyleBorderType.Solid)
                using (Pen p = new Pen(style.BorderColor, style.BorderTopWidth))
                    e.Graphics.DrawRectangle(p, 0, 0, r.Width - 1, r.Height - 1);
        }
    }
}
