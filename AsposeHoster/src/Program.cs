using System;
using System.IO;
using Aspose.Slides;
using Aspose.Slides.SmartArt;

namespace AsposeHoster
{
    class Program
    {
        /// <summary>
        /// AsposeHoster presentation.pptx outFolder: prints the slide issues, then exports each
        /// SmartArt into the folder and prints its XML.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AsposeHoster <presentation.pptx> <output folder>");
                return 1;
            }

            Presentation pres = new Presentation(args[0]);
            new SlideIssues(pres).AddIssuesTagToEachSlide();
            Console.WriteLine(pres.CustomData.Tags["Slide_Issues"]);

            // getNewPath adds no separator, so the folder passed on ends in one.
            string szOutFolder = args[1].TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(szOutFolder);
            foreach (ISlide slide in pres.Slides)
            {
                foreach (IShape shape in slide.Shapes)
                {
                    if (shape is SmartArt smartArt)
                        Console.WriteLine(new SmartArtExporter(smartArt, szOutFolder).ExportSmartArt());
                }
            }
            return 0;
        }
    }
}
