using System.Drawing;

namespace NewVRF.Resources
{
    /// <summary>
    /// Pictures of the piping screen: blank placeholders of the size the screen shows them in
    /// (tool-strip buttons 16 x 16, strip background 16 x 25, OK button 110 x 30).
    /// </summary>
    internal static partial class ResourceGif
    {
        internal static Image btn_ok
        {
            get { return new Bitmap(110, 30); }
        }

        internal static Image base_toolbar
        {
            get { return new Bitmap(16, 25); }
        }

        internal static Image p_combine
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image header
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image p_release
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image up
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image down
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image Undo
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image _do
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image Reset
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
