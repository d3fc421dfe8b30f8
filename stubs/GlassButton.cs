// Stand-in for the third-party EnhancedGlassButton.GlassButton control: a plain Button that keeps
// the colours the designers set (no glass effect is drawn).
using System.Drawing;
using System.Windows.Forms;

namespace EnhancedGlassButton
{
    public class GlassButton : Button
    {
        public Color AlternativeFocusBorderColor { get; set; }

        public Color GlowColor { get; set; }

        public Color InnerBorderColor { get; set; }
    }
}
