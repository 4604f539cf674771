/*
 * Menus are painted with a fixed dark palette. The renderer passes a new colour table to the
 * professional renderer's constructor. It forces the table's light text colour onto item text and
 * submenu arrows before each base paint. The table returns one of four shared static colours for
 * each menu surface the base renderer asks about.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalteLio
{
    /// <summary>
    /// The dark menu strip: the dark colour table, and light text whatever the item's own colour.
    /// </summary>
    class BrowserMenuRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Every renderer builds its own table instance, but all instances return the same static
        /// colours, so several menus share one look.
        /// </summary>
        public BrowserMenuRenderer() : base(new submenuColorTable())
        {
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // The colour has to be set before the base call, because the base paints with whatever
            // the event args hold at that moment.
            e.TextColor = submenuColorTable.c_text;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Without this the submenu arrows would keep the base renderer's own arrow colour and
            // could vanish against the dark background.
            e.ArrowColor = submenuColorTable.c_text;
            base.OnRenderArrow(e);
        }
    }

    /// <summary>
    /// Dark colours of the menus: background (30, 31, 35), a lighter grey under the mouse.
    /// </summary>
    class submenuColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// These fields are internal and static so the renderer can read the text colour without
        /// holding a table instance.
        /// </summary>
        internal static readonly Color c_back = Color.FromArgb(30, 31, 35);
        internal static readonly Color c_hover = Color.FromArgb(62, 64, 71);
        internal static readonly Color c_border = Color.FromArgb(70, 72, 80);
        internal static readonly Color c_text = Color.FromArgb(216, 216, 216);

        // Some runtimes paint the image margin and the open top-level item with these.
        public override Color ToolStripGradientBegin { get { return c_back; } }
        public override Color ToolStripGradientMiddle { get { return c_back; } }
        public override Color ToolStripGradientEnd { get { return c_back; } }
        public override Color MenuStripGradientBegin { get { return c_back; } }
        public override Color MenuStripGradientEnd { get { return c_back; } }
        public override Color ToolStripDropDownBackground { get { return c_back; } }
        public override Color ImageMarginGradientBegin { get { return c_back; } }
        public override Color ImageMarginGradientMiddle { get { return c_back; } }
        public override Color ImageMarginGradientEnd { get { return c_back; } }
        public override Color MenuBorder { get { return c_border; } }
        /// <summary>
        /// The selected item's border is the same colour as its fill, so the highlight shows as one
        /// flat block with no outline.
        /// </summary>
        public override Color MenuItemBorder { get { return c_hover; } }
        public override Color MenuItemSelected { get { return c_hover; } }
        public override Color MenuItemSelectedGradientBegin { get { return c_hover; } }
        public override Color MenuItemSelectedGradientEnd { get { return c_hover; } }
        /// <summary>
        /// A pressed (opened) top-level item falls back to the background rather than the hover
        /// grey.
        /// </summary>
        public override Color MenuItemPressedGradientBegin { get { return c_back; } }
        public override Color MenuItemPressedGradientMiddle { get { return c_back; } }
        public override Color MenuItemPressedGradientEnd { get { return c_back; } }
        public override Color SeparatorDark { get { return c_border; } }
        /// <summary>
        /// Making the light half of the separator match the background leaves only the
        /// border-coloured line visible.
        /// </summary>
        public override Color SeparatorLight { get { return c_back; } }
    }
}
