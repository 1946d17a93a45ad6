/*
 * Scans the visible slides of an Aspose.Slides presentation for a fixed set of problems and
 * records, for each problem, the slide numbers where it was found. The problems are fonts that are
 * neither installed nor embedded, auto-start or listed animations, transitions, GIF images, image
 * types other than jpeg, png or gif, and more than one MP4 video. SlideIssues holds the
 * presentation and runs a fixed list of validators over each slide. Each validator only names its
 * SlideIssue and calls back into the matching check method on the SlideIssues instance it is
 * given. The collected results are turned into XML and stored in the presentation's custom tags
 * under "Slide_Issues".
 */
using Aspose.Slides;
using Aspose.Slides.Animation;
using Aspose.Slides.SlideShow;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace AsposeHoster
{
    /// <summary>
    /// Member names are written into the XML through ToString as the Issue Name attribute, so
    /// renaming a member changes the stored tag.
    /// </summary>
    public enum SlideIssue
    {
        hasCustomFontButNotEmbedded,
        hasAutoStartAnimation,
        hasUnsupportedAnimation,
        hasSlideTransitions,
        hasGifImages,
        hasMultipleMP4Videos,
        hasConvertedImageFormats
    }

    public class PptKnownIssuesUtils
    {
        /// <summary>
        /// Entries are compared, case-sensitively, with EffectType.ToString() in
        /// hasUnsupportedAnimation, so each must match an effect type name exactly to have any
        /// effect.
        /// </summary>
        public static readonly string[] UnsupportedAnimations = new string[] { "Flicker", "Darken", "Lighten", "ColorBlend", "ComplementaryColor", "BrushOnColor", "BrushOnUnderline", "BoldFlash",
        "ContrastingColor", "ComplementaryColor2", "Desaturate", "ChangeFillColor", "ChangeFontColor", "ChangeLineColor", "BoldReveal" };
    }

    /// <summary>
    /// Validate receives the SlideIssues instance, so the actual checks stay there and share its
    /// presentation and animation list, while a validator only pairs a check with its IssueType.
    /// </summary>
    public interface ISlideIssueValidator
    {
        bool Validate(ISlide slide, SlideIssues slideIssues);
        SlideIssue IssueType { get; }
    }

    public class CustomFontIssueValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasCustomFontButNotEmbedded;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasCustomFontButNotEmbedded(slide);
        }
    }
    public class AutoStartAnimationValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasAutoStartAnimation;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasAutoStartAnimation(slide);
        }
    }

    public class UnsupportedAnimationValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasUnsupportedAnimation;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasUnsupportedAnimation(slide);
        }
    }

    public class SlideTransitionsValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasSlideTransitions;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasSlideTransitions(slide);
        }
    }

    public class GifImagesValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasGifImages;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasGifImages(slide);
        }
    }

    public class MP4VideosValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasMultipleMP4Videos;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasMultipleMP4Videos(slide);
        }
    }

    public class ConvertedImageFormatsValidator : ISlideIssueValidator
    {
        public SlideIssue IssueType => SlideIssue.hasConvertedImageFormats;

        public bool Validate(ISlide slide, SlideIssues slideIssues)
        {
            return slideIssues.hasConvertedImageFormats(slide);
        }
    }

    public class SlideIssues
    {
        private readonly IPresentation m_Presentation;
        /// <summary>
        /// Maps each issue to the slide numbers where it was found, in scan order; a key exists
        /// only once at least one slide has that issue.
        /// </summary>
        private readonly Dictionary<SlideIssue, List<int>> slideIssues;
        private readonly List<ISlideIssueValidator> issueValidators;
        private readonly string[] unsupportedAnimations;

        public SlideIssues(IPresentation presentation)
        {
            m_Presentation = presentation;
            slideIssues = new Dictionary<SlideIssue, List<int>>();
            unsupportedAnimations = PptKnownIssuesUtils.UnsupportedAnimations;
            // AddIssuesTagToEachSlide singles out AutoStartAnimationValidator by its type, so
            // replacing it with another class would drop the first-slide-only rule.
            issueValidators = new List<ISlideIssueValidator>
            {
                new CustomFontIssueValidator(),
                new AutoStartAnimationValidator(),
                new UnsupportedAnimationValidator(),
                new SlideTransitionsValidator(),
                new GifImagesValidator(),
                new MP4VideosValidator(),
                new ConvertedImageFormatsValidator()
            };
        }

        /// <summary>
        /// Creates the slide list the first time an issue is seen, so GetIssues never holds an
        /// empty list.
        /// </summary>
        private void AddIssue(SlideIssue issue, int slideNumber)
        {
            if (!slideIssues.ContainsKey(issue))
            {
                slideIssues[issue] = new List<int>();
            }
            slideIssues[issue].Add(slideNumber);
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by a caller show up in any XML built later
        /// from it.
        /// </summary>
        public Dictionary<SlideIssue, List<int>> GetIssues()
        {
            return slideIssues;
        }

        public void AddIssuesTagToEachSlide()
        {
            // i is the zero-based position in Slides, but the number recorded is the slide's own
            // SlideNumber.
            for (int i = 0; i < m_Presentation.Slides.Count; i++)
            {
                var slide = m_Presentation.Slides[i];
                // Hidden slides are skipped for every check and never appear in the results.
                if (slide.Hidden) continue;

                foreach (var validator in issueValidators)
                {
                    // The test uses the position, not the visible order, so if slide 1 is hidden
                    // no slide gets the auto-start check.
                    if (validator is AutoStartAnimationValidator && i > 0) continue; // Auto-start is only checked on the first slide

                    if (validator.Validate(slide, this))
                    {
                        AddIssue(validator.IssueType, slide.SlideNumber);
                    }
                }
                
            }

            // The tag is overwritten on each call. The dictionary is never cleared, so a second
            // call on the same instance adds its slide numbers to those already held.
            m_Presentation.CustomData.Tags["Slide_Issues"] = createIssuesXML(GetIssues());
        }

        /// <summary>
        /// A null font slot counts as not missing. Both sets ignore case, so a portion using
        /// "arial" is satisfied by an installed "Arial".
        /// </summary>
        public bool isFontMissing(IFontData font, HashSet<string> machineFonts, HashSet<string> embeddedFonts)
        {
            return font != null && !machineFonts.Contains(font.FontName) && !embeddedFonts.Contains(font.FontName);
        }

        public bool hasCustomFontButNotEmbedded(ISlide curSlide)
        {
            // Both font sets are rebuilt on every call, which means once per visible slide during
            // a scan.
            HashSet<string> machineFonts = new HashSet<string>(
                FontFamily.Families.Select(f => f.Name),
                StringComparer.OrdinalIgnoreCase
            );

            HashSet<string> embeddedFonts = new HashSet<string>(
                m_Presentation.FontsManager.GetEmbeddedFonts().Select(f => f.FontName),
                StringComparer.OrdinalIgnoreCase
            );

            foreach (var shape in curSlide.Shapes)
            {
                // Only text in IAutoShape frames is inspected; other shape kinds on the slide are
                // passed over.
                if (shape is IAutoShape textShape && textShape.TextFrame != null)
                {
                    foreach (var paragraph in textShape.TextFrame.Paragraphs)
                    {
                        foreach (var portion in paragraph.Portions)
                        {
                            var portionFormat = portion.PortionFormat;

                            // Any one of the three font slots being missing is enough, and the
                            // first hit ends the whole scan.
                            if (isFontMissing(portionFormat.LatinFont, machineFonts, embeddedFonts) ||
                                isFontMissing(portionFormat.EastAsianFont, machineFonts, embeddedFonts) ||
                                isFontMissing(portionFormat.ComplexScriptFont, machineFonts, embeddedFonts))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Any transition type other than None counts, including one with no visible effect
        /// settings.
        /// </summary>
        public bool hasSlideTransitions(IBaseSlide curSlide)
        {
            if (curSlide.SlideShowTransition.Type != TransitionType.None)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// fileFormat is expected in lowercase with its dot, because only the link path is lowered;
        /// for example, "Anim.GIF" with ".gif" gives true.
        /// </summary>
        public bool isLinkedPictureFormat(IPictureFrame pictureFrame, string fileFormat)
        {
            // Access the LinkPathLong of the picture
            string linkPath = pictureFrame.PictureFormat.Picture.LinkPathLong;

            // Check if the linked path is not null or empty and ends with the given format
            if (!string.IsNullOrEmpty(linkPath) && linkPath.ToLower().EndsWith(fileFormat))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Linked pictures whose Image is null are not checked here. Only the part after the first
        /// slash is compared, so "image/x-emf" becomes "x-emf" and is flagged, and "image/jpg"
        /// becomes "jpg", which is not "jpeg", so it is flagged too. A content type with no slash
        /// gives IndexOf -1, and the whole string is compared.
        /// </summary>
        public bool hasConvertedImageFormats(IBaseSlide curSlide)
        {
            foreach (IShape shape in curSlide.Shapes)
            {
                if (shape is IPictureFrame picFrame)
                {
                    var image = picFrame.PictureFormat.Picture.Image;
                    if(image != null)
                    {
                       string contentType = image.ContentType;
                        contentType = contentType.Substring(contentType.IndexOf("/") + 1);
                        if (contentType != "jpeg" && contentType != "png" && contentType != "gif") 
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A picture counts as a GIF if its link path ends in .gif, checked first, or if its
        /// embedded image's type after the slash is "gif".
        /// </summary>
        public bool hasGifImages(IBaseSlide curSlide)
        {
            foreach (IShape shape in curSlide.Shapes)
            {
                if (shape is IPictureFrame picFrame)
                {
                    if (isLinkedPictureFormat(picFrame, ".gif"))
                    {
                        return true;
                    }

                    var image = picFrame.PictureFormat.Picture.Image;
                    if (image != null)
                    {
                        string contentType = image.ContentType;
                        contentType = contentType.Substring(contentType.IndexOf("/") + 1);
                        if (contentType == "gif")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A linked path ending in .mp4 is counted without looking at the embedded video; otherwise
        /// an embedded "video/mp4" counts. For example, a frame linked to "intro.MP4" and a frame
        /// embedding video/mp4 bring the count to 2 at the second shape.
        /// </summary>
        public bool hasMultipleMP4Videos(IBaseSlide curSlide)
        {
            int mp4Count = 0;

            foreach (IShape shape in curSlide.Shapes)
            {
                if (shape is IVideoFrame videoFrame)
                {
                    if (!string.IsNullOrEmpty(videoFrame.LinkPathLong) && videoFrame.LinkPathLong.ToLower().EndsWith(".mp4"))
                    {
                        mp4Count++;
                    }
                    else if (videoFrame.EmbeddedVideo != null)
                    {
                        string contentType = videoFrame.EmbeddedVideo.ContentType;
                        contentType = contentType.Substring(contentType.IndexOf("/") + 1);
                        if (contentType == "mp4")
                        {
                            mp4Count++;
                        }
                    }
                }
                if (mp4Count > 1)
                {
                    return true; // Exit as soon as more than 1 MP4 is found
                }
            }
            return mp4Count > 1; // Only one MP4 is allowed
        }

        /// <summary>
        /// Effects triggered WithPrevious or AfterPrevious start without a click. Only the main
        /// sequence is read, and effects with null Timing are ignored.
        /// </summary>
        public bool hasAutoStartAnimation(IBaseSlide curSlide)
        {
            foreach (IEffect eff in curSlide.Timeline.MainSequence)
            {
                if (eff.Timing != null)
                {
                    if (eff.Timing.TriggerType == EffectTriggerType.WithPrevious || eff.Timing.TriggerType == EffectTriggerType.AfterPrevious)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Any effect in the main sequence whose type name appears in UnsupportedAnimations flags
        /// the slide.
        /// </summary>
        public bool hasUnsupportedAnimation(IBaseSlide curSlide)
        {
            foreach (IEffect eff in curSlide.Timeline.MainSequence)
            {
                if (unsupportedAnimations.Contains(eff.Type.ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Produces, for example, &lt;SlideIssues&gt;&lt;Issue Name="hasGifImages"&gt;&lt;Slide
        /// Number="3" /&gt;&lt;/Issue&gt;&lt;/SlideIssues&gt; with no XML declaration; an empty
        /// dictionary gives just the empty root element.
        /// </summary>
        public string createIssuesXML(Dictionary<SlideIssue, List<int>> issues)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("SlideIssues");
            xmlDoc.AppendChild(root); 
            foreach (var issue in issues)
            {
                XmlElement issueElement = xmlDoc.CreateElement("Issue");
                issueElement.SetAttribute("Name", issue.Key.ToString()); 

                // Slide numbers are written in the order they were added, so they keep the scan
                // order.
                foreach (var slideNumber in issue.Value)
                {
                    XmlElement slideElement = xmlDoc.CreateElement("Slide");
                    slideElement.SetAttribute("Number", slideNumber.ToString());
                    issueElement.AppendChild(slideElement);
                }

                root.AppendChild(issueElement);
            }
            return xmlDoc.OuterXml;

           
        }
    }
}
