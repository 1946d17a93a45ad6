/*
 * Builds decks with PptxBuilder, runs SlideIssues over them and checks which slide numbers each
 * issue lists in the Slide_Issues tag. The first test covers transitions, animations, videos and
 * image formats, and the second covers GIFs and fonts. Hidden slides and embedded or installed
 * fonts are expected to list nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Aspose.Slides;
using Xunit;

namespace AsposeHoster.Tests
{
    public class SlideIssuesTests
    {
        /// <summary>
        /// Tags the file the way Program does and returns each issue's slide numbers.
        /// </summary>
        static Dictionary<string, int[]> TagIssues(Action<PptxBuilder> build)
        {
            string szPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pptx");
            // The builder must be disposed before Presentation opens the path, or the file holds
            // no slide XML.
            using (PptxBuilder builder = new PptxBuilder(szPath))
                build(builder);

            Presentation pres = new Presentation(szPath);
            new SlideIssues(pres).AddIssuesTagToEachSlide();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(pres.CustomData.Tags["Slide_Issues"]);
            // Each child of the root is one issue named by its Name attribute, holding elements
            // whose Number attributes are the slide numbers; a repeated name would make
            // ToDictionary throw.
            return doc.DocumentElement.ChildNodes.Cast<XmlElement>().ToDictionary(e => e.GetAttribute("Name"),
                e => e.ChildNodes.Cast<XmlElement>().Select(s => int.Parse(s.GetAttribute("Number"))).ToArray());
        }

        [Fact]
        public void AddIssuesTagToEachSlide_ListsEachIssueUnderItsVisibleSlides()
        {
            Dictionary<string, int[]> issues = TagIssues(builder =>
            {
                PptxBuilder.Slide slide1 = builder.AddSlide();
                builder.AddTransition(slide1);
                builder.AddEffect(slide1, "entr", 10, "withEffect");
                // An auto-start effect counts on the first slide only.
                PptxBuilder.Slide slide2 = builder.AddSlide();
                builder.AddEffect(slide2, "emph", 27, "clickEffect");
                builder.AddEffect(slide2, "entr", 1, "afterEffect");
                PptxBuilder.Slide slide3 = builder.AddSlide();
                builder.AddMp4Video(slide3);
                builder.AddMp4Video(slide3);
                builder.AddPicture(builder.AddSlide(), "image/x-emf");
                PptxBuilder.Slide hidden = builder.AddSlide();
                hidden.Hidden = true;
                builder.AddTransition(hidden);
                builder.AddPicture(hidden, "image/x-emf");
            });

            // The withEffect on slide 1 counts as auto-start, but the afterEffect on slide 2 does
            // not.
            Assert.Equal(new[] { 1 }, issues["hasAutoStartAnimation"]);
            Assert.Equal(new[] { 1 }, issues["hasSlideTransitions"]);
            // Slide 2 is listed once, not once per effect.
            Assert.Equal(new[] { 2 }, issues["hasUnsupportedAnimation"]);
            Assert.Equal(new[] { 3 }, issues["hasMultipleMP4Videos"]);
            Assert.Equal(new[] { 4 }, issues["hasConvertedImageFormats"]);
            // Five names in all shows the hidden fifth slide's transition and EMF picture add no
            // issue.
            Assert.Equal(5, issues.Count);
        }

        [Fact]
        public void AddIssuesTagToEachSlide_ListsGifsAndFontsNeitherInstalledNorEmbedded()
        {
            Dictionary<string, int[]> issues = TagIssues(builder =>
            {
                builder.AddPicture(builder.AddSlide(), "image/gif");
                builder.AddText(builder.AddSlide(), "NoSuchFont Xyz");
                // This slide is expected to be left out, so the test assumes DejaVu Sans is
                // installed where it runs.
                builder.AddText(builder.AddSlide(), "DejaVu Sans");
                builder.EmbedFont("Embedded Only Font");
                // The font is in the embedded list, so this slide is not listed either.
                builder.AddText(builder.AddSlide(), "Embedded Only Font");
            });

            Assert.Equal(new[] { 1 }, issues["hasGifImages"]);
            Assert.Equal(new[] { 2 }, issues["hasCustomFontButNotEmbedded"]);
            Assert.Equal(2, issues.Count);
        }
    }
}
