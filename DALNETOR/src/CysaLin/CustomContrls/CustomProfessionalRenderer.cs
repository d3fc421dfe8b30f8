/*
 * Draws a menu in one colour fixed at construction: a hovered, enabled item gets a solid fill over
 * its whole size, and the strip gets a one-pixel outline. Every other item state is drawn by the
 * base professional renderer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CysaLin.CustomContrls
{
    /// <summary>
    /// Draws the menu's border and its selected item in the theme colour.
    /// </summary>
    public class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        private Color _color;

        public CustomProfessionalRenderer(Color color)
        {
            _color = color;
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected && e.Item.Enabled)
            {
                using (SolidBrush brush = new SolidBrush(_color))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
            else
            {
                base.OnRenderMenuItemBackground(e);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            using (Pen pen = new Pen(_color))
            {
                // Width and height are reduced by one because DrawRectangle puts the right and
                // bottom edges at x + width and y + height, which would fall outside the bounds.
                e.Graphics.DrawRectangle(pen, 0, 0, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
            }
        }
    }
}
