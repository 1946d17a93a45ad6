// Stand-in for Aspose.Slides (a paid library that can't be had here): the presentation, its
// slides, tags and embedded fonts, read from a .pptx through DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Aspose.Slides.Animation;
using Aspose.Slides.SlideShow;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides
{
    public interface IPresentation
    {
        IReadOnlyList<ISlide> Slides { get; }
        CustomData CustomData { get; }
        FontsManager FontsManager { get; }
    }

    public interface IBaseSlide
    {
        IReadOnlyList<IShape> Shapes { get; }
        SlideShowTransition SlideShowTransition { get; }
        Timeline Timeline { get; }
    }

    public interface ISlide : IBaseSlide
    {
        bool Hidden { get; }
        int SlideNumber { get; }
    }

    /// <summary>
    /// Reads the whole file when it is opened; nothing is written back.
    /// </summary>
    public class Presentation : IPresentation
    {
        internal const float EmuPerPoint = 12700f;

        /// <summary>
        /// The slide list is fixed once the file is read, whereas the library's slide collection
        /// can also add, clone and remove slides.
        /// </summary>
        public IReadOnlyList<ISlide> Slides { get; }
        public CustomData CustomData { get; } = new CustomData();
        public FontsManager FontsManager { get; }

        /// <summary>
        /// Slide size in points.
        /// </summary>
        internal float SlideWidth { get; }
        internal float SlideHeight { get; }

        /// <summary>
        /// Opens only Open XML packages such as .pptx and closes the file before returning, so
        /// nothing is held open and there is nothing to dispose. The library's Presentation also
        /// opens other formats and is disposable.
        /// </summary>
        public Presentation(string path)
        {
            using (PresentationDocument doc = PresentationDocument.Open(path, false))
            {
                PresentationPart part = doc.PresentationPart;
                P.Presentation pres = part.Presentation;
                SlideWidth = pres.SlideSize.Cx.Value / EmuPerPoint;
                SlideHeight = pres.SlideSize.Cy.Value / EmuPerPoint;

                IEnumerable<P.EmbeddedFont> fonts = pres.EmbeddedFontList?.Elements<P.EmbeddedFont>() ?? Enumerable.Empty<P.EmbeddedFont>();
                FontsManager = new FontsManager(fonts.Select(f => (IFontData)new FontData(f.Font.Typeface)).ToArray());

                int nNumber = 0;
                Slides = pres.SlideIdList.Elements<P.SlideId>()
                    .Select(id => (ISlide)new Slide(this, (SlidePart)part.GetPartById(id.RelationshipId), ++nNumber))
                    .ToList();
            }
        }
    }

    public class Slide : ISlide
    {
        public bool Hidden { get; }
        public int SlideNumber { get; }
        public IReadOnlyList<IShape> Shapes { get; }
        public SlideShowTransition SlideShowTransition { get; }
        public Timeline Timeline { get; }

        internal Slide(Presentation pres, SlidePart part, int nNumber)
        {
            P.Slide slide = part.Slide;
            SlideNumber = nNumber;
            Hidden = slide.Show != null && !slide.Show.Value;
            Shapes = slide.CommonSlideData.ShapeTree.Elements()
                .Select(e => Shape.Create(pres, part, e))
                .Where(s => s != null)
                .ToList();
            SlideShowTransition = new SlideShowTransition(slide.Descendants<P.Transition>());
            Timeline = new Timeline(slide.Timing);
        }
    }

    /// <summary>
    /// Tags are kept in memory only.
    /// </summary>
    public class CustomData
    {
        public Dictionary<string, string> Tags { get; } = new Dictionary<string, string>();
    }

    public class FontsManager
    {
        private readonly IFontData[] m_embeddedFonts;

        internal FontsManager(IFontData[] embeddedFonts)
        {
            m_embeddedFonts = embeddedFonts;
        }

        public IFontData[] GetEmbeddedFonts()
        {
            return m_embeddedFonts;
        }
    }

    public interface IFontData
    {
        string FontName { get; }
    }

    public class FontData : IFontData
    {
        public string FontName { get; }

        public FontData(string fontName)
        {
            FontName = fontName;
        }
    }
}
