using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AsposeHoster
{
    static class ImageUtils
    {
        /// <summary>
        /// Returns the bounds of the pixels that are not fully transparent, with outBmp cropped to
        /// them. A fully transparent bitmap throws SlideShapeImageBlankException unless blank images
        /// are allowed, in which case the whole bitmap is kept.
        /// </summary>
        public static Rectangle CropTransparency(Bitmap bmp, out Bitmap outBmp, bool bAllowBlankImage = false)
        {
            int[] pixels = GetPixels(bmp);
            int nLeft = bmp.Width, nTop = bmp.Height, nRight = -1, nBottom = -1;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    if ((pixels[y * bmp.Width + x] >> 24) == 0)
                        continue;
                    if (x < nLeft) nLeft = x;
                    if (x > nRight) nRight = x;
                    if (y < nTop) nTop = y;
                    if (y > nBottom) nBottom = y;
                }
            }

            if (nRight < 0)
            {
                if (!bAllowBlankImage)
                    throw new SlideShapeImageBlankException("The image is completely transparent.");
                outBmp = bmp;
                return new Rectangle(0, 0, bmp.Width, bmp.Height);
            }

            Rectangle rect = Rectangle.FromLTRB(nLeft, nTop, nRight + 1, nBottom + 1);
            outBmp = bmp.Clone(rect, PixelFormat.Format32bppArgb);
            return rect;
        }

        /// <summary>
        /// Makes transparent in all every pixel that one of the images covers. The images are
        /// renders of the same slide size.
        /// </summary>
        public static void RemoveImages(Bitmap all, List<Bitmap> images)
        {
            int[] allPixels = GetPixels(all);
            foreach (Bitmap image in images)
            {
                int[] pixels = GetPixels(image);
                for (int y = 0; y < System.Math.Min(all.Height, image.Height); y++)
                {
                    for (int x = 0; x < System.Math.Min(all.Width, image.Width); x++)
                    {
                        if ((pixels[y * image.Width + x] >> 24) != 0)
                            allPixels[y * all.Width + x] = 0;
                    }
                }
            }

            BitmapData data = all.LockBits(new Rectangle(0, 0, all.Width, all.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(allPixels, 0, data.Scan0, allPixels.Length);
            all.UnlockBits(data);
        }

        /// <summary>
        /// A transparent bitmap of the given size.
        /// </summary>
        public static Bitmap GetBlankImage(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bmp))
                gr.Clear(Color.Transparent);
            return bmp;
        }

        /// <summary>
        /// The bitmap's pixels as 32-bit ARGB values, row by row.
        /// </summary>
        private static int[] GetPixels(Bitmap bmp)
        {
            int[] pixels = new int[bmp.Width * bmp.Height];
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bmp.UnlockBits(data);
            return pixels;
        }
    }
}
