/*
 * Defines an exception for image shapes whose image is blank, and a holder for one shape's interop
 * id, position and size, image path and paragraph data. The holder's constructor takes position
 * and size in EMU and stores them divided by PPTXEMUInAPoint.
 */
using System;
using System.Collections.Generic;
using Aspose.Slides;

namespace AsposeHoster
{
    /// <summary>
    /// Thrown, when shape is image shape and image is completly blank
    /// </summary>
    public class SlideShapeImageBlankException : Exception
    {
        public SlideShapeImageBlankException()
            : base()
        { }

        public SlideShapeImageBlankException(string message)
            : base(message)
        { }

        public SlideShapeImageBlankException(string message, Exception inner)
            : base(message, inner)
        { }
    }

    class PresentationOOMLUtils
    {
        public const int PPTXPointInAnInch = 96; // Points per inch
        /// <summary>
        /// 914400 divided by PPTXEMUInAPoint gives 96, matching PPTXPointInAnInch.
        /// </summary>
        public const int PPTXEMUInAnInch = 914400;  // EMU per inch
        public const int PPTXEMUInAPoint = 9525; // EMU Per point

        public int interopId = -1;
        public double top = -1;
        public double left = -1;
        public double width = -1;
        public double height = -1;
        public string imagePath = "";
        public int countParagraphs = 1;
        public List<bool> emptyParagraphs = new List<bool>();

        public PresentationOOMLUtils(int interopId, double top, double left, double width, double height, string imagePath, int countParagraphs, List<bool> emptyParagraphs)
        {
            // A top of 914400 EMU is stored as 96.
            this.top = top / PPTXEMUInAPoint;
            this.left = left / PPTXEMUInAPoint;
            this.width = width / PPTXEMUInAPoint;
            this.height = height / PPTXEMUInAPoint;
            this.imagePath = imagePath;
            this.interopId = interopId;
            this.countParagraphs = countParagraphs;
            // The list is assigned by reference, so the caller's later changes to it show here.
            this.emptyParagraphs = emptyParagraphs;
        }
    }
}
