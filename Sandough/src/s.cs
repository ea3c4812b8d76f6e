/*
 * Adapts the program's Windows Forms screens and their edit controls. frm_load stretches a form
 * wider than 760 pixels to the primary screen. It then rescales the position and size of each
 * control it reaches by the ratio of screen size to the form's designed size, walking nested
 * containers to a fixed depth. The showf methods open a form as an MDI child, and sendToExcell
 * writes a GridEX grid to an .xls file the user picks. enter, leave and leave_green set an edit
 * control's background to lavender, white or light green. No state is kept; frm_load reads
 * globalvariables.changesize, and the show methods look up the open form named master.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.Export;
using System.IO;

namespace Sandough
{
    /// <summary>
    /// Has only static members and no fields, so every call works on the objects passed in, the
    /// global flag and the form list of Application; nothing carries over from one call to the
    /// next.
    /// </summary>
    public class s
    {
        /// <summary>
        /// Makes two passes over the same control tree when the form is wider than 760. The first
        /// sets each visited control's Anchor to Top|Left and turns off AutoSize on labels. The
        /// second multiplies Left and Width by swidth/dwidth, and Top and Height by
        /// sheight/dheight. Between the passes the design size is captured and the form is moved
        /// and resized to the screen. Both passes test the same container types to the same depths,
        /// so every scaled control was anchored first, apart from TabPage and UITabPage objects,
        /// which are scaled but never anchored.
        /// </summary>
        public static void frm_load(Form frm)
        {
            // rpti.userset runs before the changesize check, so it is called on every load, even
            // when resizing is turned off.
            rpti.userset();
            // With globalvariables.changesize false the form keeps its designed size, position and
            // anchors, and nothing below runs.
            if (!globalvariables.changesize) return;
            // swidth and sheight become the target screen size and dwidth and dheight the designed
            // form size; every scaled value is computed as value * target / design.
            int swidth=0;
            int sheight=0;
            int dwidth=0;
            int dheight=0;
            // The form is walked through its Control base. cntrl.Controls holds only the form's
            // direct children, so each deeper level needs its own nested loop below.
            Control cntrl = frm;
            // Forms 760 pixels wide or narrower skip the anchor pass, the resize and the scaling;
            // only wider forms are changed.
            if (frm.Width > 760)
            {

                // Anchor pass. With Top|Left a control keeps its offset from the parent's top-left
                // corner and is neither moved nor stretched when the form, or a container being
                // scaled, changes size. A control anchored to Right or Bottom would otherwise be
                // moved or grown once by the layout engine and again by the explicit scaling.
                foreach (Control pcntrl in cntrl.Controls)
                {
                    // A top-level Panel is anchored itself, then its children, and nested Panels
                    // are followed four levels further down. TabControls and GroupBoxes directly
                    // inside it get their own walks below.
                    if (pcntrl is Panel)
                    {
                        pcntrl.Anchor = (((AnchorStyles.Top 
                                            | AnchorStyles.Left)));

                        foreach (Control d in pcntrl.Controls)
                        {
                            // A label with AutoSize on sizes itself from its text and font, so the
                            // scaled Width and Height set later would not hold. Turning it off
                            // first lets the label keep its scaled size.
                            if (d is Label)
                            {
                                ((Label)d).AutoSize = false;
                            }
                            d.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                            // The children of a Panel at any of these levels are anchored. The
                            // innermost loop anchors the children of the fifth Panel in the chain
                            // but does not descend further, and the scaling pass stops at the same
                            // depth.
                            if (d is Panel)
                                foreach (Control dd in d.Controls)
                                {
                                    if (dd is Label)
                                    {
                                        ((Label)dd).AutoSize = false;
                                    }
                                    dd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                    if (dd is Panel)
                                        foreach (Control ddd in dd.Controls)
                                        {
                                            if (ddd is Label)
                                            {
                                                ((Label)ddd).AutoSize = false;
                                            }
                                            ddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            if (ddd is Panel)
                                                foreach (Control dddd in ddd.Controls)
                                                {
                                                    if (dddd is Label)
                                                    {
                                                        ((Label)dddd).AutoSize = false;
                                                    }
                                                    dddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                    if (dddd is Panel)
                                                        foreach (Control ddddd in dddd.Controls)
                                                        {
                                                            if (ddddd is Label)
                                                            {
                                                                ((Label)ddddd).AutoSize = false;
                                                            }
                                                            ddddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                        }
                                                }
                                        }
                                }

                            // For a TabControl inside a Panel, the TabPages themselves are not
                            // anchored. The controls on each page are, along with the children of
                            // Panels on a page and the contents of GroupBoxes to two levels.
                            if (d is TabControl)
                                foreach (Control dd in d.Controls)
                                {
                                    if (dd is TabPage)
                                        foreach (Control ddd in dd.Controls)
                                        {
                                            if (ddd is Label)
                                            {
                                                ((Label)ddd).AutoSize = false;
                                            }

                                            ddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            if (ddd is Panel)
                                                foreach (Control dddd in ddd.Controls)
                                                {
                                                    if (dddd is Label)
                                                    {
                                                        ((Label)dddd).AutoSize = false;
                                                    }

                                                    dddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                }
                                            if (ddd is GroupBox)
                                                foreach (Control dddd in ddd.Controls)
                                                {
                                                    if (dddd is Label)
                                                    {
                                                        ((Label)dddd).AutoSize = false;
                                                    }

                                                    dddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                    if (dddd is GroupBox)
                                                        foreach (Control ddddd in dddd.Controls)
                                                        {
                                                            if (ddddd is Label)
                                                            {
                                                                ((Label)ddddd).AutoSize = false;
                                                            }

                                                            ddddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                        }
                                                }
                                        }
                                }

                            // A GroupBox in a Panel is followed through up to two further nested
                            // GroupBoxes. A Panel or TabControl inside such a GroupBox is
                            // anchored, but its contents are not visited.
                            if (d is GroupBox)
                                foreach (Control dd in d.Controls)
                                {
                                    if (dd is Label)
                                    {
                                        ((Label)dd).AutoSize = false;
                                    }

                                    dd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                    if (dd is GroupBox)
                                        foreach (Control ddd in dd.Controls)
                                        {
                                            if (ddd is Label)
                                            {
                                                ((Label)ddd).AutoSize = false;
                                            }

                                            ddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            if (ddd is GroupBox)
                                                foreach (Control dddd in ddd.Controls)
                                                {
                                                    if (dddd is Label)
                                                    {
                                                        ((Label)dddd).AutoSize = false;
                                                    }

                                                    dddd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                }
                                        }
                                }

                        }
                    }
                    // A top-level GroupBox gets a single level: the box and its direct children
                    // are anchored. The contents of any container inside it are not visited, here
                    // or in the scaling pass.
                    if (pcntrl is GroupBox)
                    {
                        pcntrl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                        foreach (Control d in pcntrl.Controls)
                        {
                            if (d is Label)
                            {
                                ((Label)d).AutoSize = false;
                            }

                            d.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                        }
                    }
                    // Same one-level treatment for a Janus UIGroupBox. Panel, GroupBox and
                    // UIGroupBox are the three types the final loop leaves out, because these
                    // branches have already handled them.
                    if (pcntrl is UIGroupBox)
                    {
                        pcntrl.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                        foreach (Control d in pcntrl.Controls)
                        {
                            if (d is Label)
                            {
                                ((Label)d).AutoSize = false;
                            }

                            d.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                        }
                    }
                    // For a Janus UITab only the controls on each UITabPage and below are
                    // anchored. On a page, Panels are followed one level and UIGroupBoxes and
                    // GroupBoxes two levels. The UITab itself is not in the final loop's exclusion
                    // list, so it is anchored there.
                    if (pcntrl is Janus.Windows.UI.Tab.UITab)
                    {
                        foreach (Control d in pcntrl.Controls)
                        {
                            // Children of the UITab other than UITabPage objects are skipped, in
                            // this pass and in the scaling pass.
                            if (d is Janus.Windows.UI.Tab.UITabPage)
                            {
                                foreach (Control dd in d.Controls)
                                {
                                    if (dd is Label)
                                    {
                                        ((Label)dd).AutoSize = false;
                                    }

                                    dd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                    if (dd is Panel)
                                    {
                                        foreach (Control d1 in dd.Controls)
                                        {
                                            if (d1 is Label)
                                            {
                                                ((Label)d1).AutoSize = false;
                                            }

                                            d1.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                        }
                                    }
                                    if (dd is UIGroupBox)
                                    {
                                        foreach (Control d1 in dd.Controls)
                                        {
                                            if (d1 is Label)
                                            {
                                                ((Label)d1).AutoSize = false;
                                            }

                                            d1.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            // Children of a UIGroupBox nested in a UIGroupBox on
                                            // the page are anchored; anything below them is not
                                            // reached.
                                            if (d1 is UIGroupBox)
                                            {
                                                foreach (Control d2 in d1.Controls)
                                                {
                                                    if (d2 is Label)
                                                    {
                                                        ((Label)d2).AutoSize = false;
                                                    }

                                                    d2.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                }
                                            }
                                        }
                                    }
                                    if (dd is GroupBox)
                                    {
                                        foreach (Control d1 in dd.Controls)
                                        {
                                            if (d1 is Label)
                                            {
                                                ((Label)d1).AutoSize = false;
                                            }

                                            d1.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            if (d1 is GroupBox)
                                            {
                                                foreach (Control d2 in d1.Controls)
                                                {
                                                    if (d2 is Label)
                                                    {
                                                        ((Label)d2).AutoSize = false;
                                                    }

                                                    d2.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A Windows Forms TabControl gets the same walk as a UITab, except that a
                    // UIGroupBox on a page is anchored without its contents being visited.
                    if (pcntrl is TabControl)
                    {
                        foreach (Control d in pcntrl.Controls)
                        {
                            if (d is TabPage)
                            {
                                foreach (Control dd in d.Controls)
                                {
                                    if (dd is Label)
                                    {
                                        ((Label)dd).AutoSize = false;
                                    }

                                    dd.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                    if (dd is Panel)
                                    {
                                        foreach (Control d1 in dd.Controls)
                                        {
                                            if (d1 is Label)
                                            {
                                                ((Label)d1).AutoSize = false;
                                            }

                                            d1.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                        }
                                    }
                                    if (dd is GroupBox)
                                    {
                                        foreach (Control d1 in dd.Controls)
                                        {
                                            if (d1 is Label)
                                            {
                                                ((Label)d1).AutoSize = false;
                                            }

                                            d1.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                            if (d1 is GroupBox)
                                            {
                                                foreach (Control d2 in d1.Controls)
                                                {
                                                    if (d2 is Label)
                                                    {
                                                        ((Label)d2).AutoSize = false;
                                                    }

                                                    d2.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // Every top-level control that is not a Panel, GroupBox or UIGroupBox is anchored
                // here, and labels among them lose AutoSize. This includes UITab and TabControl
                // themselves and any plain control placed directly on the form.
                foreach (Control d in cntrl.Controls)
                {
                    if (!(d is Panel))
                        if (!(d is GroupBox))
                            if (!(d is UIGroupBox))
                            {
                                if (d is Label)
                                {
                                    ((Label)d).AutoSize = false;
                                }

                                d.Anchor = (((AnchorStyles.Top | AnchorStyles.Left)));
                            }

                }
            }
            // The designed size must be read before the form is resized just below, since every
            // scale ratio divides by it. Scaling only runs when this width is over 760, so the
            // width divisions never divide by zero.
            dwidth = frm.Width;
            dheight = frm.Height;
            // The primary screen holds the top-left corner the form is moved to, so the form is
            // stretched and maximized on that one monitor.
            swidth = Screen.PrimaryScreen.Bounds.Width;
            // 50 pixels of the screen height are left uncovered at the bottom.
            sheight = Screen.PrimaryScreen.Bounds.Height-50;

            // The form is moved to the top-left corner and given the screen width and the reduced
            // height. Forms 760 wide or narrower keep their size and position.
            if (frm.Width > 760)
            {
                frm.Width = swidth;
                frm.Height = sheight;
                frm.Top = 0;
                frm.Left = 0;
            }

            // This test reads the width already set to the screen width. Scaling and maximizing
            // therefore happen only when the screen is also wider than 760.
            if (frm.Width > 760)
            {

                
                // Scaling pass. Horizontal values become value * swidth / dwidth and vertical ones
                // value * sheight / dheight, with integer division truncating. For a form designed
                // at 800x600 on a 1280x1024 screen, sheight is 974. A control at Left 100, Width
                // 200 gets Left 160 and Width 320, and Top 50 becomes 48700 / 600 = 81.
                foreach (Control pcntrl in cntrl.Controls)
                {

                    if (pcntrl is Panel)
                    {
                        // The container is scaled before its children. Their Left and Top are
                        // relative to it, so applying the same ratios keeps each child at the same
                        // fraction of the enlarged container.
                        pcntrl.Width = (pcntrl.Width * swidth) / dwidth;
                        pcntrl.Height = (pcntrl.Height * sheight) / dheight;
                        pcntrl.Left = (pcntrl.Left * swidth) / dwidth;
                        pcntrl.Top = (pcntrl.Top * sheight) / dheight;
                        foreach (Control d in pcntrl.Controls)
                        {
                            {
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                                // Nested Panels are scaled to the same depth as in the anchor
                                // pass. Each value is truncated once, in its own parent's
                                // coordinates, so an absolute position deep in the tree can drift
                                // by up to one pixel per nesting level.
                                if (d is Panel)
                                    foreach (Control dd in d.Controls)
                                    {
                                        {
                                            dd.Left = (dd.Left * swidth) / dwidth;
                                            dd.Top = (dd.Top * sheight) / dheight;
                                            dd.Width = (dd.Width * swidth) / dwidth;
                                            dd.Height = (dd.Height * sheight) / dheight;
                                            if (dd is Panel)
                                                foreach (Control ddd in dd.Controls)
                                                {
                                                    {
                                                        ddd.Left = (ddd.Left * swidth) / dwidth;
                                                        ddd.Top = (ddd.Top * sheight) / dheight;
                                                        ddd.Width = (ddd.Width * swidth) / dwidth;
                                                        ddd.Height = (ddd.Height * sheight) / dheight;
                                                        if (ddd is Panel)
                                                            foreach (Control dddd in ddd.Controls)
                                                            {
                                                                {
                                                                    dddd.Left = (dddd.Left * swidth) / dwidth;
                                                                    dddd.Top = (dddd.Top * sheight) / dheight;
                                                                    dddd.Width = (dddd.Width * swidth) / dwidth;
                                                                    dddd.Height = (dddd.Height * sheight) / dheight;
                                                                    if (dddd is Panel)
                                                                        foreach (Control ddddd in dddd.Controls)
                                                                        {
                                                                            {
                                                                                ddddd.Left = (ddddd.Left * swidth) / dwidth;
                                                                                ddddd.Top = (ddddd.Top * sheight) / dheight;
                                                                                ddddd.Width = (ddddd.Width * swidth) / dwidth;
                                                                                ddddd.Height = (ddddd.Height * sheight) / dheight;
                                                                            }
                                                                        }
                                                                }
                                                            }
                                                    }
                                                }
                                        }
                                    }

                                // The TabControl was already scaled as a child of the Panel. Here
                                // each TabPage has its own size and position scaled, followed by
                                // the controls on it.
                                if (d is TabControl)
                                    foreach (Control dd in d.Controls)
                                    {
                                        if (dd is TabPage)
                                        {
                                            dd.Width = (dd.Width * swidth) / dwidth;
                                            dd.Height = (dd.Height * sheight) / dheight;
                                            dd.Left = (dd.Left * swidth) / dwidth;
                                            dd.Top = (dd.Top * sheight) / dheight;
                                            foreach (Control ddd in dd.Controls)
                                            {
                                                {
                                                    ddd.Left = (ddd.Left * swidth) / dwidth;
                                                    ddd.Top = (ddd.Top * sheight) / dheight;
                                                    ddd.Width = (ddd.Width * swidth) / dwidth;
                                                    ddd.Height = (ddd.Height * sheight) / dheight;
                                                    if (ddd is Panel)
                                                        foreach (Control dddd in ddd.Controls)
                                                        {
                                                            {
                                                                dddd.Left = (dddd.Left * swidth) / dwidth;
                                                                dddd.Top = (dddd.Top * sheight) / dheight;
                                                                dddd.Width = (dddd.Width * swidth) / dwidth;
                                                                dddd.Height = (dddd.Height * sheight) / dheight;
                                                            }
                                                        }
                                                    // GroupBoxes on a page are followed through one
                                                    // further nested GroupBox, matching the anchor pass.
                                                    if (ddd is GroupBox)
                                                        foreach (Control dddd in ddd.Controls)
                                                        {
                                                            {
                                                                dddd.Left = (dddd.Left * swidth) / dwidth;
                                                                dddd.Top = (dddd.Top * sheight) / dheight;
                                                                dddd.Width = (dddd.Width * swidth) / dwidth;
                                                                dddd.Height = (dddd.Height * sheight) / dheight;
                                                                if (dddd is GroupBox)
                                                                    foreach (Control ddddd in dddd.Controls)
                                                                    {
                                                                        {
                                                                            ddddd.Left = (ddddd.Left * swidth) / dwidth;
                                                                            ddddd.Top = (ddddd.Top * sheight) / dheight;
                                                                            ddddd.Width = (ddddd.Width * swidth) / dwidth;
                                                                            ddddd.Height = (ddddd.Height * sheight) / dheight;
                                                                        }
                                                                    }
                                                            }
                                                        }
                                                }
                                            }
                                        }
                                    }
                                // GroupBoxes directly in the Panel are followed through up to two
                                // further nested GroupBoxes, the depth the anchor pass reached.
                                if (d is GroupBox)
                                    foreach (Control dd in d.Controls)
                                    {
                                        dd.Left = (dd.Left * swidth) / dwidth;
                                        dd.Top = (dd.Top * sheight) / dheight;
                                        dd.Width = (dd.Width * swidth) / dwidth;
                                        dd.Height = (dd.Height * sheight) / dheight;
                                        if (dd is GroupBox)
                                            foreach (Control ddd in dd.Controls)
                                            {
                                                {
                                                    ddd.Left = (ddd.Left * swidth) / dwidth;
                                                    ddd.Top = (ddd.Top * sheight) / dheight;
                                                    ddd.Width = (ddd.Width * swidth) / dwidth;
                                                    ddd.Height = (ddd.Height * sheight) / dheight;
                                                    if (ddd is GroupBox)
                                                        foreach (Control dddd in ddd.Controls)
                                                        {
                                                            {
                                                                dddd.Left = (dddd.Left * swidth) / dwidth;
                                                                dddd.Top = (dddd.Top * sheight) / dheight;
                                                                dddd.Width = (dddd.Width * swidth) / dwidth;
                                                                dddd.Height = (dddd.Height * sheight) / dheight;
                                                            }
                                                        }
                                                }
                                            }
                                    }
                            }
                        }
                    }
                    // A top-level GroupBox is scaled together with its direct children only. The
                    // contents of a container inside it keep their designed offsets and sizes
                    // inside a scaled parent.
                    if (pcntrl is GroupBox)
                    {
                        pcntrl.Width = (pcntrl.Width * swidth) / dwidth;
                        pcntrl.Height = (pcntrl.Height * sheight) / dheight;
                        pcntrl.Left = (pcntrl.Left * swidth) / dwidth;
                        pcntrl.Top = (pcntrl.Top * sheight) / dheight;
                        foreach (Control d in pcntrl.Controls)
                        {
                            {
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                            }
                        }
                    }
                    // Same one-level scaling for a top-level Janus UIGroupBox.
                    if (pcntrl is UIGroupBox)
                    {
                        pcntrl.Width = (pcntrl.Width * swidth) / dwidth;
                        pcntrl.Height = (pcntrl.Height * sheight) / dheight;
                        pcntrl.Left = (pcntrl.Left * swidth) / dwidth;
                        pcntrl.Top = (pcntrl.Top * sheight) / dheight;
                        foreach (Control d in pcntrl.Controls)
                        {
                            {
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                            }
                        }
                    }
                    // The UITab's pages and their contents are scaled here. The UITab control
                    // itself is scaled by the final loop over the remaining top-level controls.
                    if (pcntrl is Janus.Windows.UI.Tab.UITab)
                    {
                        foreach (Control d in pcntrl.Controls)
                        {
                            if (d is Janus.Windows.UI.Tab.UITabPage)
                            {

                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                foreach (Control dd in d.Controls)
                                {
                                    {
                                        dd.Left = (dd.Left * swidth) / dwidth;
                                        dd.Top = (dd.Top * sheight) / dheight;
                                        dd.Width = (dd.Width * swidth) / dwidth;
                                        dd.Height = (dd.Height * sheight) / dheight;
                                        if (dd is Panel)
                                        {
                                            foreach (Control d1 in dd.Controls)
                                            {
                                                {
                                                    d1.Left = (d1.Left * swidth) / dwidth;
                                                    d1.Top = (d1.Top * sheight) / dheight;
                                                    d1.Width = (d1.Width * swidth) / dwidth;
                                                    d1.Height = (d1.Height * sheight) / dheight;
                                                }
                                            }
                                        }
                                        if (dd is UIGroupBox)
                                        {
                                            foreach (Control d1 in dd.Controls)
                                            {
                                                {
                                                    d1.Left = (d1.Left * swidth) / dwidth;
                                                    d1.Top = (d1.Top * sheight) / dheight;
                                                    d1.Width = (d1.Width * swidth) / dwidth;
                                                    d1.Height = (d1.Height * sheight) / dheight;
                                                    if (d1 is UIGroupBox)
                                                    {
                                                        foreach (Control d2 in d1.Controls)
                                                        {
                                                            {
                                                                d2.Left = (d2.Left * swidth) / dwidth;
                                                                d2.Top = (d2.Top * sheight) / dheight;
                                                                d2.Width = (d2.Width * swidth) / dwidth;
                                                                d2.Height = (d2.Height * sheight) / dheight;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (dd is GroupBox)
                                        {
                                            foreach (Control d1 in dd.Controls)
                                            {
                                                {
                                                    d1.Left = (d1.Left * swidth) / dwidth;
                                                    d1.Top = (d1.Top * sheight) / dheight;
                                                    d1.Width = (d1.Width * swidth) / dwidth;
                                                    d1.Height = (d1.Height * sheight) / dheight;
                                                    if (d1 is GroupBox)
                                                    {
                                                        foreach (Control d2 in d1.Controls)
                                                        {
                                                            {
                                                                d2.Left = (d2.Left * swidth) / dwidth;
                                                                d2.Top = (d2.Top * sheight) / dheight;
                                                                d2.Width = (d2.Width * swidth) / dwidth;
                                                                d2.Height = (d2.Height * sheight) / dheight;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Same walk as for the UITab, minus the UIGroupBox case: a UIGroupBox on a
                    // TabPage is scaled, but its contents are not.
                    if (pcntrl is TabControl)
                    {
                        foreach (Control d in pcntrl.Controls)
                        {
                            if (d is TabPage)
                            {

                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                foreach (Control dd in d.Controls)
                                {
                                    {
                                        dd.Left = (dd.Left * swidth) / dwidth;
                                        dd.Top = (dd.Top * sheight) / dheight;
                                        dd.Width = (dd.Width * swidth) / dwidth;
                                        dd.Height = (dd.Height * sheight) / dheight;
                                        if (dd is Panel)
                                        {
                                            foreach (Control d1 in dd.Controls)
                                            {
                                                {
                                                    d1.Left = (d1.Left * swidth) / dwidth;
                                                    d1.Top = (d1.Top * sheight) / dheight;
                                                    d1.Width = (d1.Width * swidth) / dwidth;
                                                    d1.Height = (d1.Height * sheight) / dheight;
                                                }
                                            }
                                        }
                                        if (dd is GroupBox)
                                        {
                                            foreach (Control d1 in dd.Controls)
                                            {
                                                {
                                                    d1.Left = (d1.Left * swidth) / dwidth;
                                                    d1.Top = (d1.Top * sheight) / dheight;
                                                    d1.Width = (d1.Width * swidth) / dwidth;
                                                    d1.Height = (d1.Height * sheight) / dheight;
                                                    if (d1 is GroupBox)
                                                    {
                                                        foreach (Control d2 in d1.Controls)
                                                        {
                                                            {
                                                                d2.Left = (d2.Left * swidth) / dwidth;
                                                                d2.Top = (d2.Top * sheight) / dheight;
                                                                d2.Width = (d2.Width * swidth) / dwidth;
                                                                d2.Height = (d2.Height * sheight) / dheight;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Mirrors the last anchor loop: each top-level control outside the three container
                // types is scaled once, including UITab and TabControl, whose pages were scaled
                // above. With the 800-to-1280 ratio, a control at Left 700, Width 90 moves to Left
                // 1120, Width 144. Its right edge goes from 790 of 800 to 1264 of 1280, the same
                // fraction of the width.
                foreach (Control d in cntrl.Controls)
                {
                    if (!(d is Panel))
                        if (!(d is GroupBox))
                            if (!(d is UIGroupBox))
                            {
                                d.Left = (d.Left * swidth) / dwidth;
                                d.Top = (d.Top * sheight) / dheight;
                                d.Width = (d.Width * swidth) / dwidth;
                                d.Height = (d.Height * sheight) / dheight;
                            }

                }

            

            // Maximizing happens only after the explicit resize and scaling, and only in this
            // branch; a form at or under the width threshold keeps its window state.
            frm.WindowState = FormWindowState.Maximized;
        }
        }
        public static void frm_close(Form frm)
        {
            master m = (master)Application.OpenForms["master"];
        }
        /// <summary>
        /// Opens f as a child of whichever form is active and leaves its position to Windows. Show
        /// is modeless, so the call returns at once.
        /// </summary>
        public static void showf(Form f)
        {
            master m = (master)Application.OpenForms["master"];
            // Form.ActiveForm gives the application's active form, or null when none is active,
            // and a null parent leaves f as an ordinary top-level window. Assigning a form that is
            // not an MDI container throws ArgumentException, so the active form must be one.
            f.MdiParent = Form.ActiveForm;
            // Reset to Normal before showing, so a form designed maximized or minimized opens at
            // its own size.
            f.WindowState = FormWindowState.Normal;
            f.ShowInTaskbar = false;
            // StartPosition is read when the form is first shown, so it has to be set before Show.
            // WindowsDefaultLocation lets Windows choose the position while the designed size is
            // kept.
            f.StartPosition = FormStartPosition.WindowsDefaultLocation;
            f.Show();
            // BringToFront after Show puts f at the top of the z-order among its siblings, so it
            // appears above the other open children.
            f.BringToFront();


        }

        /// <summary>
        /// Lets the user pick a file and writes the contents of grid g to it through
        /// GridEXExporter. Success and failure are both reported in a message box, and the method
        /// returns normally either way.
        /// </summary>
        public static void sendToExcell(GridEX g)
        {
            // The local s hides the class name s inside this method, so s here always means the
            // dialog.
            SaveFileDialog s = new SaveFileDialog();
            s.AddExtension = true;
            // Only .xls files are listed in the dialog.
            s.Filter = "(Excel Files)|*.xls";
            // The dialog opens in the current user's Personal (Documents) folder.
            s.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Cancelling the dialog or returning an empty file name ends the method without
            // writing anything.
            if (s.ShowDialog() == DialogResult.OK && !String.IsNullOrEmpty(s.FileName))
            {
                try
                {
                    // FileMode.Create replaces an existing file of that name, and FileShare.None
                    // keeps other processes from opening it until the stream is closed. A locked
                    // or read-only target throws here and is handled by the catch below.
                    FileStream stream = new FileStream(s.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
                    GridEXExporter gridExporter = new GridEXExporter();
                    gridExporter.GridEX = g;
                    // The grid's format styles are left out of the export.
                    gridExporter.IncludeFormatStyle = false;
                    gridExporter.Export(stream);
                    // Closing flushes the written data and releases the file before the success
                    // message appears, so the file is complete while the box is open.
                    stream.Close();
                    // RightAlign right-aligns the message text, which is in a right-to-left
                    // script; the error box below uses the same caption.
                    MessageBox.Show("ارسال با موفقیت انجام شد", "نرم افزار حسابداري صبا",
                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                }
                catch (Exception ex)
                {
                    // Any exception from opening the file, exporting or closing is shown by its
                    // message and not rethrown.
                    MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا",
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                }
            }

        }
        /// <summary>
        /// Same steps as showf, except that the form opens centred on the screen instead of at the
        /// Windows default location.
        /// </summary>
        public static void showf_center(Form f)
        {
            master m = (master)Application.OpenForms["master"];
            f.MdiParent = Form.ActiveForm;
            f.WindowState = FormWindowState.Normal;
            f.ShowInTaskbar = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show();
            f.BringToFront();
        }
        /// <summary>
        /// Unlike showf and showf_center, the parent is the open form whose Name is master, not the
        /// active form, and there is no BringToFront. If no form of that name is open the lookup
        /// gives null, and f opens as a top-level window.
        /// </summary>
        public static void showf_login(Form f)
        {
            master m = (master)Application.OpenForms["master"];
            f.MdiParent = m;
            f.WindowState = FormWindowState.Normal;
            f.ShowInTaskbar = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Show();
        }
        /// <summary>
        /// Gives an edit control a lavender background and, for some types, prepares its content
        /// for typing. The control arrives as object, so each type test below is tried in turn.
        /// </summary>
        public static void enter(object ob)
        {
            // Every failure ends in the empty catch. A null ob throws on GetType and the method
            // simply returns; an exception part-way leaves the changes made by earlier blocks in
            // place.
            try
            {
                System.Drawing.Color dff;
                dff = Color.Lavender;
                // Types are compared with ==, so only these exact classes match. A class derived
                // from any of them fails every test and is left unchanged.
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.EditBox))
                {
                    Janus.Windows.GridEX.EditControls.EditBox txt1 = new Janus.Windows.GridEX.EditControls.EditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.EditBox)ob;
                    txt1.BackColor = dff;
                }
                // Selecting all of the combo's text makes the first key typed replace the current
                // text. This type matches again further down, where its colour is set a second
                // time.
                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = dff;
                    cmb1.TextBox.SelectAll();
                }
                // The numeric box also gets select-all, so a number typed in replaces the old
                // value.
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.NumericEditBox))
                {
                    Janus.Windows.GridEX.EditControls.NumericEditBox txt1 = new Janus.Windows.GridEX.EditControls.NumericEditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.NumericEditBox)ob;
                    txt1.BackColor = dff;
                    txt1.SelectAll();
                }
                if (ob.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
                    txt = (System.Windows.Forms.TextBox)ob;
                    txt.BackColor = dff;
                }

                if (ob.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox cmb1 = new System.Windows.Forms.ComboBox();
                    cmb1 = (System.Windows.Forms.ComboBox)ob;
                    cmb1.BackColor = dff;

                }

                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = dff;

                }
                // The drop-down list is set to the combo's current width every time this runs. A
                // combo whose width has changed, for example through frm_load scaling, therefore
                // opens a list as wide as itself.
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.MultiColumnCombo))
                {
                    Janus.Windows.GridEX.EditControls.MultiColumnCombo cmb1 = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
                    cmb1 = (Janus.Windows.GridEX.EditControls.MultiColumnCombo)ob;
                    cmb1.BackColor = dff;
                    cmb1.DropDownList.Width = cmb1.Width;

                }
            }
            catch (Exception er)
            {
            }
        }
        /// <summary>
        /// Gives the same control types a light green background, RGB 192, 255, 192, in place of
        /// the lavender set by enter. No text is selected and the drop-down width is left as it is.
        /// </summary>
        public static void leave_green(object ob)
        {
            // As in enter, a null argument or any other exception ends in the empty catch with no
            // further change.
            try
            {
                // Exact type matching again: subclasses of these controls are not recoloured.
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.EditBox))
                {
                    Janus.Windows.GridEX.EditControls.EditBox txt1 = new Janus.Windows.GridEX.EditControls.EditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.EditBox)ob;
                    txt1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }
                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.NumericEditBox))
                {
                    Janus.Windows.GridEX.EditControls.NumericEditBox txt1 = new Janus.Windows.GridEX.EditControls.NumericEditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.NumericEditBox)ob;
                    txt1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }

                if (ob.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
                    txt = (System.Windows.Forms.TextBox)ob;
                    txt.BackColor = txt.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                }
                if (ob.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox cmb1 = new System.Windows.Forms.ComboBox();
                    cmb1 = (System.Windows.Forms.ComboBox)ob;
                    cmb1.BackColor = cmb1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);

                }
                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = cmb1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);

                }
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.MultiColumnCombo))
                {
                    Janus.Windows.GridEX.EditControls.MultiColumnCombo cmb1 = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
                    cmb1 = (Janus.Windows.GridEX.EditControls.MultiColumnCombo)ob;
                    cmb1.BackColor = cmb1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);

                }
            }
            catch (Exception er)
            {
            }
        }
        /// <summary>
        /// Returns the same control types to a white background. Like leave_green, it changes only
        /// BackColor and swallows any exception, including the one from a null argument.
        /// </summary>
        public static void leave(object ob)
        {
            try
            {
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.EditBox))
                {
                    Janus.Windows.GridEX.EditControls.EditBox txt1 = new Janus.Windows.GridEX.EditControls.EditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.EditBox)ob;
                    txt1.BackColor = System.Drawing.Color.White;
                }
                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = System.Drawing.Color.White;
                }
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.NumericEditBox))
                {
                    Janus.Windows.GridEX.EditControls.NumericEditBox txt1 = new Janus.Windows.GridEX.EditControls.NumericEditBox();
                    txt1 = (Janus.Windows.GridEX.EditControls.NumericEditBox)ob;
                    txt1.BackColor = System.Drawing.Color.White;
                }

                if (ob.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
                    txt = (System.Windows.Forms.TextBox)ob;
                    txt.BackColor = System.Drawing.Color.White;
                }
                if (ob.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox cmb1 = new System.Windows.Forms.ComboBox();
                    cmb1 = (System.Windows.Forms.ComboBox)ob;
                    cmb1.BackColor = System.Drawing.Color.White;

                }
                if (ob.GetType() == typeof(Janus.Windows.EditControls.UIComboBox))
                {
                    Janus.Windows.EditControls.UIComboBox cmb1 = new Janus.Windows.EditControls.UIComboBox();
                    cmb1 = (UIComboBox)ob;
                    cmb1.BackColor = System.Drawing.Color.White;

                }
                if (ob.GetType() == typeof(Janus.Windows.GridEX.EditControls.MultiColumnCombo))
                {
                    Janus.Windows.GridEX.EditControls.MultiColumnCombo cmb1 = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
                    cmb1 = (Janus.Windows.GridEX.EditControls.MultiColumnCombo)ob;
                    cmb1.BackColor = System.Drawing.Color.White;

                }
            }
            catch (Exception er)
            {
            }
        }
    }
}
