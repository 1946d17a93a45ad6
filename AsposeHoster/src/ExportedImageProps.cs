/*
 * Pairs an image file path with its rectangle; both fields start unset.
 */
namespace AsposeHoster
{
    public class ExportedImageProps
    {
        public string filePath;
        public System.Drawing.Rectangle imageRect;
    }
}
