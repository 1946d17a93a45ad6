/*
 * Static helpers for reading integer settings from an INI file, building bracketed marker strings,
 * making unique PNG output paths and rendering Aspose shapes to bitmaps at fixed scales. It also
 * picks a random animation effect. The helpers share no state beyond the scale constants, which
 * serve as the default factors for the two bitmap methods, so any of them can be called in any
 * order.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using System.Reflection;
using System.IO;
using Aspose.Slides.Animation;


namespace AsposeHoster
{
    static class ExporterUtils
    {
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileInt(string Section, string Key, int nDefault, string lpFileName);
        /// <summary>
        /// Reads "convertor.ini" from the folder of the running assembly and returns 0 when the key
        /// is missing. When no section is given, the INI path itself is used as the section name.
        /// </summary>
        public static int GetIniValue(string Key, string Section = null)
        {
            DirectoryInfo d = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            string path = Path.Combine(d.FullName, "convertor.ini");
            // The unsigned API result is cast straight to int.
            return (int)GetPrivateProfileInt(Section ?? path, Key, 0, path);
        }

        public static string GenerateCurrentSlideIndexString()
        {
            // Both marker builders start from an empty builder, so inserting at successive indexes
            // equals appending; the result here is "‹#›".
            StringBuilder sb = new StringBuilder();
            sb.Insert(0, '‹');
            sb.Insert(1,'#'); 
            sb.Insert(2,'›');
            return sb.ToString();
        }

        public static string GenerateOldSlideIndexString()
        {
            // Produces "‹Nr.›".
            StringBuilder sb = new StringBuilder();
            sb.Insert(0, '‹');
            sb.Append("Nr.");
            sb.Append('›');
            return sb.ToString();
        }

        public const int nScaleFactor = 2;

        public const double pngScaleFactor = 1.5;
        public const double pngParaScaleFactor = 1.5;
        public const double rectXScaleFactor = 1.35;
        public const double rectYScaleFactor = 1.35;
        public const double rectWidthScaleFactor = 7.5;

        public static string getNewPath(string szOutFolder, out Guid curId)
        {
            curId = Guid.NewGuid();
            StringBuilder sb = new StringBuilder();
            // The folder is joined with no separator, so it must already end in one: "C:\out\"
            // gives "C:\out\{guid}.png". The doubled braces emit literal braces around the GUID.
            sb.AppendFormat("{0}{{{1}}}.png", szOutFolder, curId);
            return sb.ToString();
        }

        /// <summary>
        /// Renders the shape's thumbnail with the same factor on both axes, defaulting to 2.
        /// </summary>
        public static System.Drawing.Bitmap ToBitmap(this Aspose.Slides.IShape shape, double nScaleFactor = AsposeHoster.ExporterUtils.nScaleFactor)
	    {
            return shape.GetThumbnail(Aspose.Slides.ShapeThumbnailBounds.Slide,
                (float)nScaleFactor, (float)nScaleFactor);
	    }

        /// <summary>
        /// Same rendering as ToBitmap, but it defaults to the 1.5 PNG factor.
        /// </summary>
        public static System.Drawing.Bitmap ToXBitmap(this Aspose.Slides.IShape shape, double nScaleFactor = pngScaleFactor)
        {
            return shape.GetThumbnail(Aspose.Slides.ShapeThumbnailBounds.Slide,
                (float)nScaleFactor, (float)nScaleFactor);
        }

        public static EffectType GetRandomReplacementAnimation()
        {
            Random rGen = new Random();
            // Next's upper bound is exclusive, so index is 0 to 15 and the default branch is never
            // reached.
            int index = rGen.Next(0, 16);
            switch(index)
            {
                case 0:
                    return EffectType.Appear;
                case 1:
                    return EffectType.Ascend;
                case 2:
                    return EffectType.Blast;
                case 3:
                    return EffectType.Blinds;
                case 4:
                    return EffectType.Blink;
                case 5:
                    // Appear is also returned for index 0, so it comes up twice as often as any
                    // other effect.
                    return EffectType.Appear;
                case 6:
                    return EffectType.Boomerang;
                case 7:
                    return EffectType.CenterRevolve;
                case 8:
                    return EffectType.Checkerboard;
                case 9:
                    return EffectType.Circle;
                case 10:
                    return EffectType.Crawl;
                case 11:
                    return EffectType.Descend;
                case 12:
                    return EffectType.Diamond;
                case 13:
                    return EffectType.Dissolve;
                case 14:
                    return EffectType.EaseIn;
                case 15:
                    return EffectType.Fade;
                default:
                    return EffectType.Bounce;
            }
        }
    }
}
