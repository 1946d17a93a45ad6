// Stand-in for Aspose.Slides shapes: text, pictures and videos are read from the slide part. The
// renderer is not rebuilt: GetThumbnail draws each shape as an opaque rectangle where it sits.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides
{
    public enum ShapeThumbnailBounds
    {
        Slide
    }

    public interface IShape
    {
        Bitmap GetThumbnail(ShapeThumbnailBounds bounds, float scaleX, float scaleY);
    }

    public class Shape : IShape
    {
        private readonly Presentation m_presentation;

        /// <summary>
        /// Where the shape sits on the slide, in points.
        /// </summary>
        internal RectangleF m_bounds;

        internal Shape(Presentation pres, OpenXmlElement xfrm, PointF origin = default(PointF))
        {
            m_presentation = pres;
            A.Offset off = xfrm?.GetFirstChild<A.Offset>();
            A.Extents ext = xfrm?.GetFirstChild<A.Extents>();
            if (off != null && ext != null)
            {
                m_bounds = new RectangleF(origin.X + off.X / Presentation.EmuPerPoint, origin.Y + off.Y / Presentation.EmuPerPoint,
                    ext.Cx / Presentation.EmuPerPoint, ext.Cy / Presentation.EmuPerPoint);
            }
        }

        /// <summary>
        /// The rectangles that stand for what the shape draws.
        /// </summary>
        internal virtual IEnumerable<RectangleF> GetAreas()
        {
            return new[] { m_bounds };
        }

        /// <summary>
        /// A transparent bitmap of the slide's size times the scale, with the shape's areas filled.
        /// </summary>
        public Bitmap GetThumbnail(ShapeThumbnailBounds bounds, float scaleX, float scaleY)
        {
            Bitmap bmp = new Bitmap((int)(m_presentation.SlideWidth * scaleX), (int)(m_presentation.SlideHeight * scaleY), PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.Clear(Color.Transparent);
                foreach (RectangleF area in GetAreas())
                {
                    gr.FillRectangle(Brushes.SteelBlue, Rectangle.Round(new RectangleF(area.X * scaleX, area.Y * scaleY,
                        area.Width * scaleX, area.Height * scaleY)));
                }
            }
            return bmp;
        }

        /// <summary>
        /// Wraps one element of a slide's shape tree; returns null for what is no shape.
        /// </summary>
        internal static IShape Create(Presentation pres, SlidePart part, OpenXmlElement element)
        {
            OpenXmlElement xfrm = element.Descendants().FirstOrDefault(e => e.LocalName == "xfrm");
            switch (element)
            {
                case P.Shape sp:
                    return new AutoShape(pres, xfrm, sp.TextBody);
                case P.Picture pic:
                    string szLinkPath;
                    A.VideoFromFile video = pic.NonVisualPictureProperties?.ApplicationNonVisualDrawingProperties?.GetFirstChild<A.VideoFromFile>();
                    if (video != null)
                        return new VideoFrame(pres, xfrm, GetTarget(part, video.Link, out szLinkPath), szLinkPath);
                    GetTarget(part, pic.BlipFill?.Blip?.Link, out szLinkPath);
                    return new PictureFrame(pres, xfrm, GetTarget(part, pic.BlipFill?.Blip?.Embed, out _), szLinkPath);
                case P.GraphicFrame frame:
                    A.GraphicData data = frame.Graphic?.GraphicData;
                    if (data?.Uri == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        return new SmartArt.SmartArt(pres, part, xfrm, data.GetFirstChild<DocumentFormat.OpenXml.Drawing.Diagrams.RelationshipIds>());
                    return new Shape(pres, xfrm);
                case P.GroupShape _:
                case P.ConnectionShape _:
                    return new Shape(pres, xfrm);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The content type of the part a relationship points at, or null with the path it links
        /// to outside the file.
        /// </summary>
        private static string GetTarget(SlidePart part, string relId, out string szLinkPath)
        {
            szLinkPath = part.ExternalRelationships.FirstOrDefault(r => r.Id == relId)?.Uri.OriginalString;
            if (string.IsNullOrEmpty(relId) || szLinkPath != null)
                return null;
            DataPartReferenceRelationship data = part.DataPartReferenceRelationships.FirstOrDefault(r => r.Id == relId);
            if (data != null)
                return data.DataPart.ContentType;
            return part.Parts.FirstOrDefault(p => p.RelationshipId == relId).OpenXmlPart?.ContentType;
        }
    }

    public interface IAutoShape : IShape
    {
        TextFrame TextFrame { get; }
    }

    public class AutoShape : Shape, IAutoShape
    {
        /// <summary>
        /// Null when the shape holds no text body.
        /// </summary>
        public TextFrame TextFrame { get; }

        internal AutoShape(Presentation pres, OpenXmlElement xfrm, P.TextBody body)
            : base(pres, xfrm)
        {
            if (body != null)
                TextFrame = new TextFrame(body);
        }
    }

    public class TextFrame
    {
        public IReadOnlyList<Paragraph> Paragraphs { get; }

        internal TextFrame(P.TextBody body)
        {
            Paragraphs = body.Elements<A.Paragraph>().Select(p => new Paragraph(p)).ToList();
        }
    }

    public class Paragraph
    {
        public IReadOnlyList<Portion> Portions { get; }

        internal Paragraph(A.Paragraph para)
        {
            Portions = para.Elements<A.Run>().Select(r => new Portion(r.RunProperties)).ToList();
        }
    }

    public class Portion
    {
        public PortionFormat PortionFormat { get; }

        internal Portion(A.RunProperties props)
        {
            PortionFormat = new PortionFormat(props);
        }
    }

    /// <summary>
    /// Each font is null where the run sets none of that kind.
    /// </summary>
    public class PortionFormat
    {
        public IFontData LatinFont { get; }
        public IFontData EastAsianFont { get; }
        public IFontData ComplexScriptFont { get; }

        internal PortionFormat(A.RunProperties props)
        {
            LatinFont = ReadFont(props?.GetFirstChild<A.LatinFont>());
            EastAsianFont = ReadFont(props?.GetFirstChild<A.EastAsianFont>());
            ComplexScriptFont = ReadFont(props?.GetFirstChild<A.ComplexScriptFont>());
        }

        private static IFontData ReadFont(A.TextFontType font)
        {
            return font?.Typeface == null ? null : new FontData(font.Typeface);
        }
    }

    public interface IPictureFrame : IShape
    {
        PictureFillFormat PictureFormat { get; }
    }

    public class PictureFrame : Shape, IPictureFrame
    {
        public PictureFillFormat PictureFormat { get; }

        internal PictureFrame(Presentation pres, OpenXmlElement xfrm, string szContentType, string szLinkPath)
            : base(pres, xfrm)
        {
            PictureFormat = new PictureFillFormat(new SlidesPicture(szContentType == null ? null : new PPImage(szContentType), szLinkPath));
        }
    }

    public class PictureFillFormat
    {
        public SlidesPicture Picture { get; }

        internal PictureFillFormat(SlidesPicture picture)
        {
            Picture = picture;
        }
    }

    /// <summary>
    /// Image is the embedded image, null for a picture that is only linked; LinkPathLong is the
    /// linked path, null for an embedded one.
    /// </summary>
    public class SlidesPicture
    {
        public PPImage Image { get; }
        public string LinkPathLong { get; }

        internal SlidesPicture(PPImage image, string szLinkPath)
        {
            Image = image;
            LinkPathLong = szLinkPath;
        }
    }

    public class PPImage
    {
        public string ContentType { get; }

        internal PPImage(string szContentType)
        {
            ContentType = szContentType;
        }
    }

    public interface IVideoFrame : IShape
    {
        string LinkPathLong { get; }
        Video EmbeddedVideo { get; }
    }

    public class VideoFrame : Shape, IVideoFrame
    {
        public string LinkPathLong { get; }

        /// <summary>
        /// Null for a video that is only linked.
        /// </summary>
        public Video EmbeddedVideo { get; }

        internal VideoFrame(Presentation pres, OpenXmlElement xfrm, string szContentType, string szLinkPath)
            : base(pres, xfrm)
        {
            LinkPathLong = szLinkPath;
            if (szContentType != null)
                EmbeddedVideo = new Video(szContentType);
        }
    }

    public class Video
    {
        public string ContentType { get; }

        internal Video(string szContentType)
        {
            ContentType = szContentType;
        }
    }
}
