using System.Drawing;

namespace NewVRF.Resources
{
    /// <summary>
    /// Icons and pictures of the screens. No art ships with the program: each is a blank
    /// placeholder of the size the screen shows it in.
    /// </summary>
    internal static partial class ResourceGif
    {
        internal static Icon outdoor_add_Icon
        {
            get { return Icon.FromHandle(new Bitmap(16, 16).GetHicon()); }
        }

        internal static Icon outdoor_update_Icon
        {
            get { return Icon.FromHandle(new Bitmap(16, 16).GetHicon()); }
        }

        internal static Image btn_cancel
        {
            get { return new Bitmap(110, 30); }
        }

        internal static Image btn_add
        {
            get { return new Bitmap(110, 30); }
        }

        internal static Image img_position_high
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Image img_position_same
        {
            get { return new Bitmap(24, 24); }
        }

        internal static Image img_position_low
        {
            get { return new Bitmap(24, 24); }
        }
    }
}
