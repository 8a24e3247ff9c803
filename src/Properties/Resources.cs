/*
 * Each read of images loads the embedded PNG resource into a new Bitmap.
 */
using System.Drawing;

namespace HMI_Player.Properties
{
    internal class Resources
    {
        internal static Bitmap images
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("HMI_Player.Properties.images.png")); }
        }
    }
}
