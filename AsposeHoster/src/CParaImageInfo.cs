/*
 * Holds one image file name, its rectangle, a flag for whether text is present and a paragraph id,
 * all set together by the constructor.
 */
namespace AsposeHoster
{
    class CParaImageInfo
    {
        public string fileName;
        public System.Drawing.Rectangle imageRectangle;
        public bool hasText;
        public int paraId;

        public CParaImageInfo(string fileName, System.Drawing.Rectangle imageRectangle, bool hasText, int paraId)
        {
            this.fileName = fileName;
            this.imageRectangle = imageRectangle;
            this.hasText = hasText;
            this.paraId = paraId;
        }
    }
}
