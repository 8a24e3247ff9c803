/*
 * Resolves an image name to an Image by trying each listed extension in order under the image
 * folder. The first file that exists is loaded and stored in a shared static dictionary, so later
 * lookups for that name skip the disk.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace HMI_Player
{
    public class ImageLoader
    {
        public static string[] ImageExtensions = new[] { ".png", ".jpeg", ".jpg", ".bmp" };
        public static Dictionary<string, Image> Images = new Dictionary<string, Image>();

        public static Image GetImage(string imageName)
        {
            if (Images.TryGetValue(imageName, out var result))
                return result;

            foreach (var ext in ImageExtensions)
            {
                var fileName = Path.Combine("image", imageName + ext);
                result = LoadImageFromFile(fileName);

                if (result != null)
                {
                    // Names for which no extension matches are not cached, so every later call
                    // checks the disk again and returns null.
                    Images.Add(imageName, result);
                    return result;
                }
            }

            return null;
        }

        private static Image LoadImageFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            return Image.FromFile(fileName);
        }
    }
}
