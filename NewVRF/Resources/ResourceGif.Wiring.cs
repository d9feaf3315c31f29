/*
 * Gives the images of the wiring screen as static properties. Each read returns a new Bitmap of
 * the stated size, so every caller gets its own image and owns it.
 */
using System.Drawing;

namespace NewVRF.Resources
{
    /// <summary>Buttons and tool icons of the wiring screen (blank placeholders, as the other art).</summary>
    internal static partial class ResourceGif
    {
        internal static Image btn_Option
        {
            // The wide button image is 109 by 24; the tool icons below are 16 by 16.
            get { return new Bitmap(109, 24); }
        }

        internal static Image img_Combine
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image img_Release
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image img_DeleteRC
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image img_Undo
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image img_Redo
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image img_Reset
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
