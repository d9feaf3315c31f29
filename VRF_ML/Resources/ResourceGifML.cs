using System.Drawing;

namespace VRF_ML.Resources
{
    /// <summary>
    /// Pictures of the ML screens. No art ships with the program: each is a blank placeholder
    /// of the size the screen shows it in.
    /// </summary>
    internal static class ResourceGifML
    {
        internal static Image img_indoor_mark
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
