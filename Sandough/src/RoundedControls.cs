using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// The buttons of the sale screen: a plain Button whose corners are cut round. The region is
    /// rebuilt on every resize, so the rounding follows the table cell the button fills.
    /// </summary>
    public class RoundedButton : Button
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Round(this, 12);
        }

        /// <summary>
        /// Clips c to a rectangle with corners of radius r; a control too small for the corners
        /// gets a smaller radius, and one with no area keeps no region.
        /// </summary>
        internal static void Round(Control c, int r)
        {
            r = Math.Min(r, Math.Min(c.Width, c.Height) / 2);
            if (r < 1) { c.Region = null; return; }
            int d = 2 * r;
            GraphicsPath p = new GraphicsPath();
            p.AddArc(0, 0, d, d, 180, 90);
            p.AddArc(c.Width - d, 0, d, d, 270, 90);
            p.AddArc(c.Width - d, c.Height - d, d, d, 0, 90);
            p.AddArc(0, c.Height - d, d, d, 90, 90);
            p.CloseFigure();
            c.Region = new Region(p);
        }
    }

    /// <summary>The text boxes of the sale screen: the Janus EditBox with round corners.</summary>
    public class roundedtextbox : Janus.Windows.GridEX.EditControls.EditBox
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RoundedButton.Round(this, 8);
        }
    }

    /// <summary>The goods and receipt grids of the sale screen: the Janus GridEX with round corners.</summary>
    public class Roundedgrid : Janus.Windows.GridEX.GridEX
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RoundedButton.Round(this, 10);
        }
    }
}
