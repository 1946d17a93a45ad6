// Stand-in for Aspose.Slides animation: the effects of a slide's main sequence, read from its
// timing tree (preset class and id give the effect, the node type its trigger).
using System.Collections.Generic;
using System.Linq;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides.Animation
{
    public enum EffectType
    {
        Appear, Ascend, Blast, Blinds, Blink, BoldFlash, BoldReveal, Boomerang, Bounce, BrushOnColor,
        BrushOnUnderline, CenterRevolve, ChangeFillColor, ChangeFontColor, ChangeLineColor, Checkerboard,
        Circle, ColorBlend, ComplementaryColor, ComplementaryColor2, ContrastingColor, Crawl, Darken, Descend,
        Desaturate, Diamond, Dissolve, EaseIn, Fade, Flicker, Lighten, Custom
    }

    public enum EffectTriggerType
    {
        OnClick, WithPrevious, AfterPrevious
    }

    public interface IEffect
    {
        EffectType Type { get; }
        Timing Timing { get; }
    }

    public class Effect : IEffect
    {
        /// <summary>
        /// Keyed by preset class and preset id; an effect not listed reads as Custom.
        /// </summary>
        private static readonly Dictionary<string, EffectType> s_presets = new Dictionary<string, EffectType>
        {
            { "entr 1", EffectType.Appear }, { "entr 3", EffectType.Blinds }, { "entr 5", EffectType.Checkerboard },
            { "entr 6", EffectType.Circle }, { "entr 7", EffectType.Crawl }, { "entr 8", EffectType.Diamond },
            { "entr 9", EffectType.Dissolve }, { "entr 10", EffectType.Fade }, { "entr 25", EffectType.Boomerang },
            { "entr 26", EffectType.Bounce }, { "entr 29", EffectType.EaseIn }, { "entr 42", EffectType.Ascend },
            { "entr 43", EffectType.CenterRevolve }, { "entr 47", EffectType.Descend },
            { "emph 1", EffectType.ChangeFillColor }, { "emph 3", EffectType.ChangeFontColor },
            { "emph 7", EffectType.ChangeLineColor }, { "emph 10", EffectType.BoldFlash }, { "emph 14", EffectType.Blast },
            { "emph 15", EffectType.BoldReveal }, { "emph 16", EffectType.BrushOnColor },
            { "emph 18", EffectType.BrushOnUnderline }, { "emph 19", EffectType.ColorBlend },
            { "emph 21", EffectType.ComplementaryColor }, { "emph 22", EffectType.ComplementaryColor2 },
            { "emph 23", EffectType.ContrastingColor }, { "emph 24", EffectType.Darken }, { "emph 25", EffectType.Desaturate },
            { "emph 27", EffectType.Flicker }, { "emph 30", EffectType.Lighten }, { "emph 35", EffectType.Blink }
        };

        public EffectType Type { get; }
        public Timing Timing { get; }

        internal Effect(P.CommonTimeNode node)
        {
            EffectType type;
            // Only the entrance and emphasis presets listed in the table get a type here, so every
            // exit and motion-path preset reads Custom. The library gives those presets their own
            // effect type and also reports the preset class, which this stub drops.
            Type = s_presets.TryGetValue(node.PresetClass.InnerText + " " + node.PresetId?.Value, out type) ? type : EffectType.Custom;
            string szNodeType = node.NodeType?.InnerText;
            Timing = new Timing(szNodeType == "withEffect" ? EffectTriggerType.WithPrevious
                : szNodeType == "afterEffect" ? EffectTriggerType.AfterPrevious : EffectTriggerType.OnClick);
        }
    }

    /// <summary>
    /// Carries only the trigger, while the library's timing also gives duration and delay.
    /// </summary>
    public class Timing
    {
        public EffectTriggerType TriggerType { get; }

        internal Timing(EffectTriggerType triggerType)
        {
            TriggerType = triggerType;
        }
    }

    public class Timeline
    {
        public IReadOnlyList<IEffect> MainSequence { get; }

        /// <summary>
        /// Every effect node under the main sequence; none when the slide has no timing.
        /// </summary>
        internal Timeline(P.Timing timing)
        {
            P.CommonTimeNode mainSeq = timing?.Descendants<P.CommonTimeNode>().FirstOrDefault(n => n.NodeType?.InnerText == "mainSeq");
            MainSequence = (mainSeq?.Descendants<P.CommonTimeNode>() ?? Enumerable.Empty<P.CommonTimeNode>())
                .Where(n => n.PresetClass != null)
                .Select(n => (IEffect)new Effect(n))
                .ToList();
        }
    }
}
