// Stand-in for the outside controls the forms use (rounded button, alpha-blend text box, MAC
// track bar, custom combo box). Each is a plain Windows Forms control with only what the program
// calls; the rounded button clips itself to a rounded region.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RoundedButton
{
    public class RoundedButton : Button
    {
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            int d = System.Math.Min(Height, Width);
            if (d <= 0)
            {
                return;
            }
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 90, 180);
            path.AddArc(Width - d - 1, 0, d, d, 270, 180);
            path.CloseFigure();
            Region = new Region(path);
        }
    }
}

namespace AlphaBlendTextBox
{
    public class AlphaBlendTextBox : TextBox
    {
    }
}

namespace MACTrackBarLib
{
    public class MACTrackBar : TrackBar
    {
    }
}

namespace ComboBoxCtrl
{
    public class CustomComboBox : ComboBox
    {
    }
}
