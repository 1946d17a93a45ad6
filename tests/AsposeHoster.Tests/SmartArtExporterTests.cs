/*
 * Builds one-slide decks holding a generated diagram, runs SmartArtExporter on it and reads back
 * the XML it returns. The first child is the full render, and each later SmartArtElem is one
 * cropped piece written as a PNG in a scratch folder. The tests check positions, sizes and piece
 * order for several built-in layouts and for an unknown layout id. Positions follow PptxBuilder's
 * square grid at twice the point size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Aspose.Slides;
using Aspose.Slides.SmartArt;
using Xunit;

namespace AsposeHoster.Tests
{
    public class SmartArtExporterTests
    {
        /// <summary>
        /// Builds a one-slide file with the diagram, exports it the way Program does and returns
        /// the XML's root.
        /// </summary>
        static XmlElement Export(string szLayoutId, out string szFolder, params (int Level, int Shapes)[] nodes)
        {
            // The trailing separator matters: piece file names are checked to start with this
            // exact string.
            szFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(szFolder);
            string szPath = szFolder + "in.pptx";
            using (PptxBuilder builder = new PptxBuilder(szPath))
                builder.AddSmartArt(builder.AddSlide(), szLayoutId, nodes);

            SmartArt smartArt = new Presentation(szPath).Slides[0].Shapes.OfType<SmartArt>().Single();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(new SmartArtExporter(smartArt, szFolder).ExportSmartArt());
            return doc.DocumentElement;
        }

        static int Val(XmlNode node, string szName)
        {
            // Reads the val attribute of the named child element as an integer.
            return int.Parse(node[szName].GetAttribute("val"));
        }

        [Fact]
        public void ExportSmartArt_WritesFullRenderThenOneCroppedPiecePerShape()
        {
            // Three top-level nodes with one square each.
            XmlElement root = Export(PptxBuilder.SmartArtDefaultLayout, out string szFolder, (0, 1), (0, 1), (0, 1));

            XmlElement full = (XmlElement)root.FirstChild;
            Assert.Equal("Image", full.Name);
            Assert.Equal("1", full["hasText"].GetAttribute("val"));
            // The frame sits at (10, 20) and its squares at (5, 5), (20, 5) and (35, 5), rendered at twice the size.
            Assert.Equal(new[] { 30, 50, 80, 20 }, new[] { Val(full, "left"), Val(full, "top"), Val(full, "width"), Val(full, "height") });

            XmlElement[] pieces = root.ChildNodes.Cast<XmlElement>().Skip(1).ToArray();
            Assert.Equal(3, pieces.Length);
            for (int i = 0; i < pieces.Length; i++)
            {
                Assert.Equal("SmartArtElem", pieces[i].Name);
                // Square lefts of 5, 20 and 35 inside a frame at 10 give 15, 30 and 45 points, so
                // 30, 60 and 90 at double size.
                Assert.Equal(30 + i * 30, Val(pieces[i], "left"));
                XmlElement image = pieces[i]["Image"];
                Assert.Equal("0", image["hasText"].GetAttribute("val"));
                string szFile = image["filename"].GetAttribute("val");
                Assert.StartsWith(szFolder, szFile);
                using (Bitmap png = new Bitmap(szFile))
                    Assert.Equal(new Size(Val(pieces[i], "width"), Val(pieces[i], "height")), png.Size);
                // A 10-point square rendered at twice the size is 20 wide.
                Assert.Equal(20, Val(image, "width"));
            }
            Assert.True(File.Exists(full["filename"].GetAttribute("val")));
        }

        [Fact]
        public void ExportSmartArt_UnnamedLayoutIsCustomAndExportsEveryNodesShapes()
        {
            // The layout id lacks the built-in prefix; all four squares, including the child's
            // two, become pieces in AllNodes order.
            XmlElement root = Export("urn:example.com/layout/own", out _, (0, 1), (1, 2), (0, 1));

            Assert.Equal(new[] { "Image", "SmartArtElem", "SmartArtElem", "SmartArtElem", "SmartArtElem" },
                root.ChildNodes.Cast<XmlElement>().Select(e => e.Name));
            Assert.Equal(new[] { 30, 60, 90, 120 }, root.ChildNodes.Cast<XmlElement>().Skip(1).Select(e => Val(e, "left")));
        }

        static int[] PieceLefts(string szLayout, params (int Level, int Shapes)[] nodes)
        {
            // Skips the first child, the full render, and returns each piece's left.
            return Export(PptxBuilder.LayoutPrefix + szLayout, out _, nodes).ChildNodes.Cast<XmlElement>().Skip(1).Select(e => Val(e, "left")).ToArray();
        }

        [Fact]
        public void ExportSmartArt_TopNodeWithoutChildLeavesNoEmptyPiece()
        {
            // Squares sit at lefts 30, 60, 90, ... in AllNodes order; the last top node has no child.
            Assert.Equal(new[] { 30, 60, 90 }, PieceLefts("hList1", (0, 1), (1, 1), (0, 1)));
            // Square lefts follow AllNodes order (30 top, 60 child, 90 top), but this layout is
            // expected to emit the child's piece before its parent's.
            Assert.Equal(new[] { 60, 30, 90 }, PieceLefts("hProcess6", (0, 1), (1, 1), (0, 1)));
            // Node 0 owns 30 and 60, its child owns 90, and node 2 owns 120 and 150; each node's
            // own pieces come out reversed, with the child's after node 0's second square.
            Assert.Equal(new[] { 60, 90, 30, 150, 120 }, PieceLefts("hList2", (0, 2), (1, 1), (0, 2)));
        }

        [Fact]
        public void ExportSmartArt_AlternatingFlowSwapsEachNodesOwnShapesAfterItsChild()
        {
            // Node 0: shapes 30, 60 and child 90; node 1: shapes 120, 150 and no child; node 2: shape 180 and child 210.
            Assert.Equal(new[] { 90, 60, 30, 150, 120, 210, 180 }, PieceLefts("hProcess4", (0, 2), (1, 1), (0, 2), (0, 1), (1, 1)));
        }
    }
}
