using System.Drawing;

namespace EvvoTra
{
    public static class Utilities
    {
        /// <summary>
        /// Returns a new image of the same size: the given one turned by angle degrees about its
        /// centre. The given image is left as it is.
        /// </summary>
        public static Image RotateImage(Image img, float angle)
        {
            Bitmap rotated = new Bitmap(img.Width, img.Height);
            using (Graphics g = Graphics.FromImage(rotated))
            {
                g.TranslateTransform(img.Width / 2f, img.Height / 2f);
                g.RotateTransform(angle);
                g.TranslateTransform(-img.Width / 2f, -img.Height / 2f);
                g.DrawImage(img, 0, 0, img.Width, img.Height);
            }
            return rotated;
        }
    }
}
