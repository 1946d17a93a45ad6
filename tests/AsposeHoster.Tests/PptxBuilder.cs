/*
 * Writes minimal .pptx packages from hand-built XML strings so tests can feed Aspose.Slides files
 * with known content. The Add methods create parts at once but only collect slide XML fragments.
 * Dispose then writes each slide, the slide list and the presentation part, and closes the
 * package. Dispose must therefore run before anything opens the file, and shapes added after it
 * are never written. One counter numbers every shape and timing node across all slides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using P = DocumentFormat.OpenXml.Presentation;

namespace AsposeHoster.Tests
{
    /// <summary>
    /// Builds small .pptx files for the tests with DocumentFormat.OpenXml. The slide is 200 x 100
    /// points; every shape is given in points.
    /// </summary>
    class PptxBuilder : IDisposable
    {
        public const string LayoutPrefix = "urn:microsoft.com/office/officeart/2005/8/layout/";
        public const string SmartArtDefaultLayout = LayoutPrefix + "default";
        const string Ns = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" " +
            "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" " +
            "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" " +
            "xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" " +
            "xmlns:dsp=\"http://schemas.microsoft.com/office/drawing/2008/diagram\"";
        /// <summary>
        /// English Metric Units per point; Xfrm and the slide size multiply point values by it.
        /// </summary>
        const int Emu = 12700;

        public class Slide
        {
            internal SlidePart m_part;
            /// <summary>
            /// XML fragments that Dispose places inside the slide's spTree, in the order they were
            /// added.
            /// </summary>
            internal StringBuilder m_shapes = new StringBuilder();
            internal string m_transition = "";
            /// <summary>
            /// Timing par elements that Dispose wraps in the main sequence; while empty, no timing
            /// element is written.
            /// </summary>
            internal StringBuilder m_effects = new StringBuilder();
            public bool Hidden;
        }

        readonly PresentationDocument m_doc;
        readonly List<Slide> m_slides = new List<Slide>();
        readonly List<string> m_embeddedFonts = new List<string>();
        /// <summary>
        /// Starts at 10 because Dispose already uses id 1 for each slide's group shape and ids 1
        /// and 2 for the timing root and main sequence.
        /// </summary>
        int m_nId = 10;

        public PptxBuilder(string szPath)
        {
            m_doc = PresentationDocument.Create(szPath, DocumentFormat.OpenXml.PresentationDocumentType.Presentation);
            m_doc.AddPresentationPart();
        }

        public Slide AddSlide()
        {
            // The part exists from now on, but its XML is only written in Dispose.
            Slide slide = new Slide { m_part = m_doc.PresentationPart.AddNewPart<SlidePart>() };
            m_slides.Add(slide);
            return slide;
        }

        public void EmbedFont(string szTypeface)
        {
            m_embeddedFonts.Add(szTypeface);
        }

        public void AddText(Slide slide, string szTypeface)
        {
            slide.m_shapes.Append($"<p:sp><p:nvSpPr><p:cNvPr id=\"{m_nId++}\" name=\"Text\"/><p:cNvSpPr/><p:nvPr/></p:nvSpPr>" +
                $"{Xfrm("p:spPr", "a:xfrm", 10, 10, 100, 20)}<p:txBody><a:bodyPr/><a:p><a:r><a:rPr lang=\"en-US\"><a:latin typeface=\"{szTypeface}\"/></a:rPr>" +
                "<a:t>Text</a:t></a:r></a:p></p:txBody></p:sp>");
        }

        public void AddPicture(Slide slide, string szContentType)
        {
            ImagePart image = slide.m_part.AddImagePart(szContentType);
            // The three bytes are not an image; only the part's content type appears in the
            // slide's relationships.
            image.FeedData(new MemoryStream(new byte[] { 1, 2, 3 }));
            slide.m_shapes.Append($"<p:pic><p:nvPicPr><p:cNvPr id=\"{m_nId++}\" name=\"Picture\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr>" +
                $"<p:blipFill><a:blip r:embed=\"{slide.m_part.GetIdOfPart(image)}\"/></p:blipFill>{Xfrm("p:spPr", "a:xfrm", 10, 10, 20, 20)}</p:pic>");
        }

        public void AddMp4Video(Slide slide)
        {
            // The media part belongs to the package, and the slide reaches it through a video
            // reference relationship whose id becomes the r:link below.
            MediaDataPart media = m_doc.CreateMediaDataPart(MediaDataPartType.Mp4);
            media.FeedData(new MemoryStream(new byte[] { 1, 2, 3 }));
            string szRelId = slide.m_part.AddVideoReferenceRelationship(media).Id;
            slide.m_shapes.Append($"<p:pic><p:nvPicPr><p:cNvPr id=\"{m_nId++}\" name=\"Video\"/><p:cNvPicPr/><p:nvPr><a:videoFile r:link=\"{szRelId}\"/></p:nvPr></p:nvPicPr>" +
                $"<p:blipFill/>{Xfrm("p:spPr", "a:xfrm", 10, 40, 20, 20)}</p:pic>");
        }

        public void AddTransition(Slide slide)
        {
            slide.m_transition = "<p:transition><p:fade/></p:transition>";
        }

        /// <summary>
        /// Adds an effect to the main sequence; szNodeType is clickEffect, withEffect or afterEffect.
        /// </summary>
        public void AddEffect(Slide slide, string szPresetClass, int nPresetId, string szNodeType)
        {
            // Three nested par/cTn levels each take an id from the counter, and only the innermost
            // carries the preset and node type.
            slide.m_effects.Append($"<p:par><p:cTn id=\"{m_nId++}\" fill=\"hold\"><p:childTnLst><p:par><p:cTn id=\"{m_nId++}\" fill=\"hold\"><p:childTnLst>" +
                $"<p:par><p:cTn id=\"{m_nId++}\" presetID=\"{nPresetId}\" presetClass=\"{szPresetClass}\" presetSubtype=\"0\" fill=\"hold\" nodeType=\"{szNodeType}\"/></p:par>" +
                "</p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par>");
        }

        /// <summary>
        /// Adds a diagram whose frame sits at (10, 20). Nodes are given in AllNodes order as a level
        /// and a shape count; the drawing's shapes are 10 x 10 squares, 15 points apart in rows of
        /// twelve, from (5, 5) within the frame.
        /// </summary>
        public void AddSmartArt(Slide slide, string szLayoutId, params (int Level, int Shapes)[] nodes)
        {
            SlidePart part = slide.m_part;
            DiagramLayoutDefinitionPart layout = part.AddNewPart<DiagramLayoutDefinitionPart>();
            Feed(layout, $"<dgm:layoutDef {Ns} uniqueId=\"{szLayoutId}\"/>");
            DiagramPersistLayoutPart drawing = part.AddNewPart<DiagramPersistLayoutPart>();
            DiagramDataPart data = part.AddNewPart<DiagramDataPart>();

            // The doc point is the root that top-level nodes connect to.
            StringBuilder points = new StringBuilder("<dgm:pt modelId=\"doc\" type=\"doc\"/>");
            StringBuilder cxns = new StringBuilder();
            StringBuilder shapes = new StringBuilder();
            // parents[k] is the last node seen at level k, where k = 0 is doc; a node of level L
            // attaches to parents[L], so each level may be at most one deeper than the node before
            // it.
            List<string> parents = new List<string> { "doc" };
            List<int> childCounts = new List<int> { 0 };
            int nShape = 0;
            for (int i = 0; i < nodes.Length; i++)
            {
                int nLevel = nodes[i].Level;
                string szParent = parents[nLevel];
                points.Append($"<dgm:pt modelId=\"n{i}\"/>");
                // srcOrd counts the children already attached at this level, for example 0 and
                // then 1 for two top-level nodes.
                cxns.Append($"<dgm:cxn modelId=\"c{i}\" srcId=\"{szParent}\" destId=\"n{i}\" srcOrd=\"{childCounts[nLevel]++}\" destOrd=\"0\"/>");
                for (int j = 0; j < nodes[i].Shapes; j++, nShape++)
                {
                    points.Append($"<dgm:pt modelId=\"p{nShape}\" type=\"pres\"><dgm:prSet presAssocID=\"n{i}\"/></dgm:pt>");
                    // Squares step 15 points across and wrap after twelve: shape 1 sits at (20, 5)
                    // and shape 12 at (5, 20).
                    shapes.Append($"<dsp:sp modelId=\"p{nShape}\"><dsp:nvSpPr><dsp:cNvPr id=\"0\" name=\"\"/><dsp:cNvSpPr/></dsp:nvSpPr>" +
                        $"{Xfrm("dsp:spPr", "a:xfrm", 5 + nShape % 12 * 15, 5 + nShape / 12 * 15, 10, 10)}</dsp:sp>");
                }
                // Dropping deeper levels after a node keeps later children from attaching under an
                // earlier sibling's branch; for (0,1),(1,2),(0,1), the third node gets parent doc
                // with srcOrd 1.
                parents.RemoveRange(nLevel + 1, parents.Count - nLevel - 1);
                childCounts.RemoveRange(nLevel + 1, childCounts.Count - nLevel - 1);
                parents.Add("n" + i);
                childCounts.Add(0);
            }

            Feed(drawing, $"<dsp:drawing {Ns}><dsp:spTree><dsp:nvGrpSpPr><dsp:cNvPr id=\"0\" name=\"\"/><dsp:cNvGrpSpPr/></dsp:nvGrpSpPr><dsp:grpSpPr/>{shapes}</dsp:spTree></dsp:drawing>");
            // The dataModelExt relId ties the data model to the drawing part that holds the square
            // shapes.
            Feed(data, $"<dgm:dataModel {Ns}><dgm:ptLst>{points}</dgm:ptLst><dgm:cxnLst>{cxns}</dgm:cxnLst><dgm:bg/><dgm:whole/><dgm:extLst>" +
                $"<a:ext uri=\"http://schemas.microsoft.com/office/drawing/2008/diagram\"><dsp:dataModelExt relId=\"{part.GetIdOfPart(drawing)}\" minVer=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"/></a:ext>" +
                "</dgm:extLst></dgm:dataModel>");
            // p:xfrm holds a:off and a:ext directly, hence no inner element; the frame is 180 x 70
            // points at (10, 20).
            slide.m_shapes.Append($"<p:graphicFrame><p:nvGraphicFramePr><p:cNvPr id=\"{m_nId++}\" name=\"Diagram\"/><p:cNvGraphicFramePr/><p:nvPr/></p:nvGraphicFramePr>" +
                $"{Xfrm("p:xfrm", null, 10, 20, 180, 70)}<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\">" +
                $"<dgm:relIds r:dm=\"{part.GetIdOfPart(data)}\" r:lo=\"{part.GetIdOfPart(layout)}\" r:qs=\"\" r:cs=\"\"/></a:graphicData></a:graphic></p:graphicFrame>");
        }

        /// <summary>
        /// Writes the slides and the presentation part, and closes the file.
        /// </summary>
        public void Dispose()
        {
            PresentationPart part = m_doc.PresentationPart;
            StringBuilder slideIds = new StringBuilder();
            // Slide ids start at 256, the lowest value the presentation schema allows for sldId.
            uint nSlideId = 256;
            foreach (Slide slide in m_slides)
            {
                string szTiming = slide.m_effects.Length == 0 ? "" :
                    "<p:timing><p:tnLst><p:par><p:cTn id=\"1\" dur=\"indefinite\" restart=\"never\" nodeType=\"tmRoot\"><p:childTnLst><p:seq concurrent=\"1\" nextAc=\"seek\">" +
                    $"<p:cTn id=\"2\" dur=\"indefinite\" nodeType=\"mainSeq\"><p:childTnLst>{slide.m_effects}</p:childTnLst></p:cTn></p:seq></p:childTnLst></p:cTn></p:par></p:tnLst></p:timing>";
                // A hidden slide gets show="0"; the transition comes before the timing element,
                // the order the slide schema requires.
                Feed(slide.m_part, $"<p:sld {Ns}{(slide.Hidden ? " show=\"0\"" : "")}><p:cSld><p:spTree><p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr>" +
                    $"<p:grpSpPr/>{slide.m_shapes}</p:spTree></p:cSld>{slide.m_transition}{szTiming}</p:sld>");
                slideIds.Append($"<p:sldId id=\"{nSlideId++}\" r:id=\"{part.GetIdOfPart(slide.m_part)}\"/>");
            }
            string szFonts = m_embeddedFonts.Count == 0 ? "" :
                "<p:embeddedFontLst>" + string.Concat(m_embeddedFonts.Select(f => $"<p:embeddedFont><p:font typeface=\"{f}\"/></p:embeddedFont>")) + "</p:embeddedFontLst>";
            // The slide is 200 x 100 points, so cx is 2540000 EMU.
            Feed(part, $"<p:presentation {Ns}><p:sldIdLst>{slideIds}</p:sldIdLst><p:sldSz cx=\"{200 * Emu}\" cy=\"{100 * Emu}\"/>" +
                $"<p:notesSz cx=\"{100 * Emu}\" cy=\"{200 * Emu}\"/>{szFonts}</p:presentation>");
            // Closes the package so the file can be opened once the builder's using block ends.
            m_doc.Dispose();
        }

        static string Xfrm(string szOuter, string szInner, int x, int y, int cx, int cy)
        {
            // For example, x = 10 points becomes 127000 EMU.
            string szXfrm = $"<a:off x=\"{x * Emu}\" y=\"{y * Emu}\"/><a:ext cx=\"{cx * Emu}\" cy=\"{cy * Emu}\"/>";
            return szInner == null ? $"<{szOuter}>{szXfrm}</{szOuter}>" : $"<{szOuter}><{szInner}>{szXfrm}</{szInner}></{szOuter}>";
        }

        static void Feed(OpenXmlPart part, string szXml)
        {
            // Writes the string as UTF-8 bytes into the part's stream.
            part.FeedData(new MemoryStream(Encoding.UTF8.GetBytes(szXml)));
        }
    }
}
