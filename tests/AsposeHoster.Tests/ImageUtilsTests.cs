/*
 * Checks two ImageUtils helpers on transparent bitmaps: how cropping treats a fully blank image,
 * and how drawn pieces are erased from a full image.
 */
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace AsposeHoster.Tests
{
    public class ImageUtilsTests
    {
        [Fact]
        public void CropTransparency_BlankImageThrowsUnlessAllowed()
        {
            Bitmap blank = ImageUtils.GetBlankImage(100, 100);

            Assert.Throws<SlideShapeImageBlankException>(() => ImageUtils.CropTransparency(blank, out _));
            // With the flag set, a blank image gives its whole bounds and hands back the same
            // bitmap instead of throwing.
            Assert.Equal(new Rectangle(0, 0, 100, 100), ImageUtils.CropTransparency(blank, out Bitmap kept, true));
            Assert.Same(blank, kept);
        }

        [Fact]
        public void RemoveImages_ClearsEveryPixelAnImageCovers()
        {
            Bitmap all = ImageUtils.GetBlankImage(10, 10);
            all.SetPixel(2, 2, Color.Red);
            all.SetPixel(7, 7, Color.Red);
            Bitmap piece = ImageUtils.GetBlankImage(10, 10);
            // The piece's colour at (2, 2) differs from the full image's, so clearing goes by
            // which pixels are covered, not by matching colour.
            piece.SetPixel(2, 2, Color.Blue);

            ImageUtils.RemoveImages(all, new List<Bitmap> { piece });

            Assert.Equal(0, all.GetPixel(2, 2).A);
            Assert.Equal(Color.Red.ToArgb(), all.GetPixel(7, 7).ToArgb());
        }
    }
}
