// Stand-in for Aspose.Slides slide show: a slide's transition, named from the effect element of its
// transition.
using System;
using System.Collections.Generic;
using System.Linq;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides.SlideShow
{
    public enum TransitionType
    {
        None, Blinds, Checker, Circle, Comb, Cover, Cut, Diamond, Dissolve, Fade, Newsflash, Plus, Pull, Push,
        Random, RandomBar, Split, Strips, Wedge, Wheel, Wipe, Zoom
    }

    public class SlideShowTransition
    {
        public TransitionType Type { get; }

        /// <summary>
        /// A transition element with no effect this enum names (only timing, say) counts as None.
        /// </summary>
        internal SlideShowTransition(IEnumerable<P.Transition> transitions)
        {
            TransitionType type = TransitionType.None;
            foreach (string szName in transitions.SelectMany(t => t.ChildElements).Select(e => e.LocalName))
            {
                if (Enum.TryParse(szName, true, out type))
                    break;
            }
            Type = type;
        }
    }
}
