/*
 * Renders an Aspose.Slides SmartArt diagram into image files and builds an XML description of each
 * saved image and the rectangle it occupies. ExportSmartArt first renders the whole diagram and
 * records it as an Image element. It then switches on the layout to a method that appends one
 * SmartArtElem entry per chosen shape, child node or composite rendering. Each entry comes from
 * createSmartArtElemNodeForShape or createSmartArtElemNodeForBitmap, which render, crop, save a
 * file under the output folder and record its rectangle. All methods share m_doc, m_rootNode and
 * m_smartArt, so entries appear in exactly the order the layout method appends them.
 */
using Aspose.Slides;
using Aspose.Slides.SmartArt;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Xml;

namespace AsposeHoster
{
    /// <summary>
    /// One instance holds one diagram and one output folder. ExportSmartArt appends to the same
    /// document every time, so calling it twice on one instance adds a second set of entries under
    /// the same root.
    /// </summary>
    class SmartArtExporter
    {
        /// <summary>
        /// Every helper creates its elements from this document, because XmlDocument only accepts
        /// children created by the same document when they are appended to m_rootNode.
        /// </summary>
        XmlDocument m_doc = new XmlDocument();
        /// <summary>
        /// The SmartArt document element. ExportSmartArt appends the whole-diagram Image here
        /// first, and every layout method then appends its SmartArtElem entries after it.
        /// </summary>
        XmlNode m_rootNode;
        /// <summary>
        /// The diagram being exported. Nodes gives the top-level nodes. AllNodes gives the nodes of
        /// every level, and the position searches walk it.
        /// </summary>
        SmartArt m_smartArt;
        /// <summary>
        /// The folder handed to ExporterUtils.getNewPath for every saved entry file;
        /// ExportAllNodesTesterRes concatenates file names straight onto it.
        /// </summary>
        string m_szOutFolder;

        /// <summary>
        /// Creates the root element at construction so any export method can append to it. Nothing
        /// is rendered or written to disk until ExportSmartArt runs.
        /// </summary>
        public SmartArtExporter(SmartArt smartArt, string szOutFolder)
        {
            m_smartArt = smartArt;
            m_szOutFolder = szOutFolder;

            m_rootNode = m_doc.CreateElement("SmartArt");
            m_doc.AppendChild( m_rootNode );
        }

        /// <summary>
        /// Builds an Image element whose children each carry one value in a val attribute: the file
        /// path, the rectangle's X, Y, Width and Height as integer text, and hasText as "1" or "0".
        /// Only the whole-diagram image in ExportSmartArt passes true; every per-shape entry passes
        /// false. For example, a rectangle at (12, 40) sized 300 by 200 gives left=12, top=40,
        /// width=300 and height=200.
        /// </summary>
        private XmlNode createImageNode( string fileName, Rectangle imageRect, bool bHasText )
        {
            XmlNode ret = m_doc.CreateElement("Image");

            XmlNode fileNameNode = m_doc.CreateElement("filename");
            XmlAttribute fileNameAtrb = m_doc.CreateAttribute("val");
            fileNameAtrb.Value = fileName;
            fileNameNode.Attributes.Append( fileNameAtrb );
            ret.AppendChild( fileNameNode );

            XmlNode xNode = m_doc.CreateElement("left");
            XmlAttribute xNodeVal = m_doc.CreateAttribute("val");
            xNodeVal.Value = imageRect.X.ToString();
            xNode.Attributes.Append( xNodeVal );
            ret.AppendChild( xNode );

            XmlNode yNode = m_doc.CreateElement("top");
            XmlAttribute yNodeVal = m_doc.CreateAttribute("val");
            yNodeVal.Value = imageRect.Y.ToString();
            yNode.Attributes.Append( yNodeVal );
            ret.AppendChild( yNode );

            XmlNode wNode = m_doc.CreateElement("width");
            XmlAttribute wNodeVal = m_doc.CreateAttribute("val");
            wNodeVal.Value = imageRect.Width.ToString();
            wNode.Attributes.Append( wNodeVal );
            ret.AppendChild( wNode );

            XmlNode hNode = m_doc.CreateElement("height");
            XmlAttribute hNodeVal = m_doc.CreateAttribute("val");
            hNodeVal.Value = imageRect.Height.ToString();
            hNode.Attributes.Append( hNodeVal );
            ret.AppendChild( hNode );

            XmlNode hasTextNode = m_doc.CreateElement("hasText");
            XmlAttribute hasTextNodeVal = m_doc.CreateAttribute("val");
            hasTextNodeVal.Value = bHasText ? "1" : "0";
            hasTextNode.Attributes.Append( hasTextNodeVal );
            ret.AppendChild( hasTextNode );

            return ret;
        }

        /// <summary>
        /// Builds a SmartArtElem with an id attribute and the same four geometry children as
        /// createImageNode, but no file or hasText. Callers append the Image child afterwards with
        /// the same rectangle, so the geometry appears twice with identical values.
        /// </summary>
        private XmlNode createSmartArtElemNode( string id, Rectangle imageRect )
        {
            XmlNode ret = m_doc.CreateElement("SmartArtElem");
            XmlAttribute retId = m_doc.CreateAttribute("id");
            retId.Value = id;
            ret.Attributes.Append( retId );

            XmlNode xNode = m_doc.CreateElement("left");
            XmlAttribute xNodeVal = m_doc.CreateAttribute("val");
            xNodeVal.Value = imageRect.X.ToString();
            xNode.Attributes.Append( xNodeVal );
            ret.AppendChild( xNode );

            XmlNode yNode = m_doc.CreateElement("top");
            XmlAttribute yNodeVal = m_doc.CreateAttribute("val");
            yNodeVal.Value = imageRect.Y.ToString();
            yNode.Attributes.Append( yNodeVal );
            ret.AppendChild( yNode );

            XmlNode wNode = m_doc.CreateElement("width");
            XmlAttribute wNodeVal = m_doc.CreateAttribute("val");
            wNodeVal.Value = imageRect.Width.ToString();
            wNode.Attributes.Append( wNodeVal );
            ret.AppendChild( wNode );

            XmlNode hNode = m_doc.CreateElement("height");
            XmlAttribute hNodeVal = m_doc.CreateAttribute("val");
            hNodeVal.Value = imageRect.Height.ToString();
            hNode.Attributes.Append( hNodeVal );
            ret.AppendChild( hNode );

            return ret;
        }

        /// <summary>
        /// Renders one shape and passes the rendering through ImageUtils.CropTransparency. It
        /// records the returned rectangle on both the entry and its Image child, and saves the
        /// returned bitmap as the entry's file. bAllowBlankImage goes to CropTransparency
        /// unchanged, and the layouts whose shapes may render empty pass true. Any exception from
        /// rendering, cropping or saving leaves this method. For that reason many layout methods
        /// wrap each call in try/catch and treat a throw as "skip this shape".
        /// </summary>
        private XmlNode createSmartArtElemNodeForShape( ISmartArtShape curShape, bool bAllowBlankImage = false )
        {
            Bitmap outBmp;
            // The same nScaleFactor is used for every rendering in this class, so the entry
            // rectangles and the whole-diagram rectangle share one scale.
            Bitmap shapeBmp = ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor);
            Rectangle imageRect = ImageUtils.CropTransparency(shapeBmp, out outBmp, bAllowBlankImage);

            // The element id is a fresh GUID in its default hyphenated hex form, wrapped in
            // braces. It is separate from the GUID that getNewPath returns for the file.
            Guid guid = Guid.NewGuid();
            XmlNode entryNode = createSmartArtElemNode( "{"+guid+"}", imageRect );

            Guid fileGuid;
            // getNewPath also hands back a GUID through fileGuid, which is not read here. Only the
            // path is stored, in the Image child.
            string opFileName = ExporterUtils.getNewPath(m_szOutFolder, out fileGuid);
            outBmp.Save(opFileName);
            // Both bitmaps are disposed once the file is written. The XML keeps only the path and
            // the rectangle, so no later step needs these pixels.
            outBmp.Dispose();
            shapeBmp.Dispose();

            entryNode.AppendChild( createImageNode(opFileName, imageRect, false) );

            return entryNode;
        }

        /// <summary>
        /// Works like createSmartArtElemNodeForShape but starts from a bitmap the caller already
        /// has. It disposes neither the input bitmap nor the output bitmap. A caller can therefore
        /// pass the same composite several times, and each call writes a separate file and entry.
        /// The caller can also still hand the input bitmaps to ImageUtils.RemoveImages afterwards.
        /// </summary>
        private XmlNode createSmartArtElemNodeForBitmap(Bitmap bmp, bool bAllowBlankImage = false)
        {
            Bitmap outBmp;
            Rectangle imageRect = ImageUtils.CropTransparency(bmp, out outBmp, bAllowBlankImage);

            Guid guid = Guid.NewGuid();
            XmlNode entryNode = createSmartArtElemNode("{" + guid + "}", imageRect);

            Guid fileGuid;
            string opFileName = ExporterUtils.getNewPath(m_szOutFolder, out fileGuid);
            outBmp.Save(opFileName);

            entryNode.AppendChild(createImageNode(opFileName, imageRect, false));

            return entryNode;
        }

        /// <summary>
        /// Finds the first node at nTargetLevel under the top-level node at index nPosition,
        /// exports its Shapes[0], and returns null when there is no such node. nOutPosition counts
        /// the level-0 nodes seen in AllNodes, starting at -1 so that the first one makes it 0.
        /// This relies on AllNodes listing each top-level node before its descendants, in Nodes
        /// order. Example: with levels [0,1,1,0,1] and nPosition 1, the positions run 0,0,0,1,1, so
        /// the fifth node is exported; nPosition 2 never matches and yields null.
        /// </summary>
        private XmlNode CreateSmartArtElemNodeForSubShape( int nPosition, int nTargetLevel = 1, bool bAllowBlankImage = false )
        {
            int nOutPosition = -1;

            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOutPosition += curNode.Level == 0 ? 1 : 0;
                // Once the count passes the target, every later node belongs to a later top-level
                // node, so the scan stops early.
                if (nOutPosition > nPosition)
                    break;
                // Only the first match is used, so further children under the same top-level node
                // are ignored. A child with no shapes throws on Shapes[0].
                if (curNode.Level == nTargetLevel && nOutPosition == nPosition)
                    return createSmartArtElemNodeForShape(curNode.Shapes[0], bAllowBlankImage);
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as CreateSmartArtElemNodeForSubShape but returns the shape itself,
        /// so callers can render it into a bitmap list or test it for null. It returns null when
        /// the top-level node has no child at nTargetLevel, or when nPosition lies beyond the last
        /// top-level node.
        /// </summary>
        private ISmartArtShape GetSubShape( int nPosition, int nTargetLevel = 1)
        {
            int nOutPosition = -1;

            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOutPosition += curNode.Level == 0 ? 1 : 0;
                if (nOutPosition > nPosition)
                    break;
                if (curNode.Level == nTargetLevel && nOutPosition == nPosition)
                    return curNode.Shapes[0];
            }
            return null;
        }

        /// <summary>
        /// Runs the whole export. It writes one file for the full diagram, lets the layout method
        /// write one file per entry, and returns the document serialized as XML. The first child
        /// each call adds to the root is the whole-diagram Image with hasText=1, and the entries
        /// follow it. On a fresh instance that Image is the only child before the layout runs, and
        /// ExportTitledMatrix relies on this when it counts entries. An exception from a layout
        /// method escapes before the whole-diagram file is saved.
        /// </summary>
        public string ExportSmartArt()
        {
            // Stays true for every layout the switch handles. Only the default case sets it to
            // false, and that decides whether the whole-diagram file keeps its pixels.
            bool bClearFirstNode = true;

            Guid fileGuid;
            // The whole-diagram path is taken before any layout method asks for paths. The file
            // itself is written only after the switch, once it is known whether the image should
            // be blanked.
            string opFileName = ExporterUtils.getNewPath(m_szOutFolder, out fileGuid);
            Bitmap firstNode = null;
            Bitmap fullBmp = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            Rectangle imageRect = ImageUtils.CropTransparency(fullBmp, out firstNode);
            // fullBmp is no longer needed once CropTransparency has produced firstNode and the
            // rectangle; firstNode is what later gets cleared and saved.
            fullBmp.Dispose();

            // Appended before the switch so this Image precedes every SmartArtElem the layout
            // method adds.
            m_rootNode.AppendChild( createImageNode(opFileName, imageRect, true) );

            // Several layouts share one method here. ExportGenericList also reads
            // m_smartArt.Layout itself to decide which levels it skips.
            switch (m_smartArt.Layout)
            {
                case SmartArtLayoutType.AlternatingHexagons:
                case SmartArtLayoutType.BasicBlockList:
                case SmartArtLayoutType.LinedList:
                case SmartArtLayoutType.PictureCaptionList:
                case SmartArtLayoutType.VerticalBulletList:
                    ExportGenericList();
                    break;
                case SmartArtLayoutType.VerticalBoxList:
                    ExportVerticalBoxList();
                    break;
                case SmartArtLayoutType.AccentProcess:
                    ExportAccentProcess();
                    break;
                case SmartArtLayoutType.HorizontalBulletList:
                    ExportHorizontalBulletList();
                    break;
                case SmartArtLayoutType.SquareAccentList:
                    ExportAllNodesShapes();
                    break;
                case SmartArtLayoutType.PictureAccentList:
                    ExportPictureAccentList();
                    break;
                case SmartArtLayoutType.BendingPictureAccentList:
                    ExportBendingPictureAccentList();
                    break;
                case SmartArtLayoutType.StackedList:
                    ExportStackedList();
                    break;
                case SmartArtLayoutType.IncreasingCircleProcess:
                case SmartArtLayoutType.PieProcess:
                    ExportIncreasingCircleProcess();
                    break;
                case SmartArtLayoutType.DetailedProcess:
                    ExportDetailedProcess();
                    break;
                case SmartArtLayoutType.GroupedList:
                    ExportGroupedList();
                    break;
                case SmartArtLayoutType.HorizontalPictureList:
                    ExportHorizontalPictureList();
                    break;
                case SmartArtLayoutType.ContinuousPictureList:
                    ExportContinuousPictureList();
                    break;
                case SmartArtLayoutType.AlternatingPictureBlocks:
                case SmartArtLayoutType.PictureStrips:
                case SmartArtLayoutType.VerticalPictureAccentList:
                    ExportNodeShapes();
                    break;
                case SmartArtLayoutType.VerticalPictureList:
                    ExportVerticalPictureList();
                    break;
                case SmartArtLayoutType.TitledPictureAccentList:
                    ExportAllNodesShapes();
                    break;
                case SmartArtLayoutType.VerticalBlockList:
                    ExportNodeAndOneSubNode(true);
                    break;
                case SmartArtLayoutType.VerticalChevronList:
                    ExportNodeAndOneSubNode(false, false);
                    break;
                case SmartArtLayoutType.VerticalArrowList:
                    ExportNodeAndOneSubNode(true, false);
                    break;
                case SmartArtLayoutType.VerticalAccentList:
                    ExportVerticalAccentList();
                    break;
                case SmartArtLayoutType.TrapezoidList:
                    ExportNodeShapes();
                    break;
                case SmartArtLayoutType.DescendingBlockList:
                    ExportDescendingBlockList();
                    break;
                case SmartArtLayoutType.TableList:
                    ExportTableList();
                    break;
                case SmartArtLayoutType.SegmentedProcess:
                    ExportSegmentedProcess();
                    break;
                case SmartArtLayoutType.PyramidList:
                case SmartArtLayoutType.VerticalCurvedList:
                    ExportVerticalCurvedList();
                    break;
                case SmartArtLayoutType.TargetList:
                    ExportTargetList();
                    break;
                case SmartArtLayoutType.HierarchyList:
                    ExportHierarchyList();
                    break;
                case SmartArtLayoutType.TableHierarchy:
                case SmartArtLayoutType.VerticalCircleList:
                    ExportAllNodesShapes();
                    break;
                case SmartArtLayoutType.Gear:
                    ExportGear();
                    break;
                case SmartArtLayoutType.BasicProcess:
                    ExportNodeShapes();
                    break;
                case SmartArtLayoutType.StepUpProcess:
                    ExportNodeShapes();
                    break;
                case SmartArtLayoutType.StepDownProcess:
                    ExportVerticalAccentList(true);
                    break;
                case SmartArtLayoutType.PictureAccentProcess:
                    ExportPictureAccentProcess();
                    break;
                case SmartArtLayoutType.AlternatingFlow:
                    ExportAlternatingFlow();
                    break;
                case SmartArtLayoutType.ContinuousBlockProcess:
                    ExportContinuousBlockProcess();
                    break;
                case SmartArtLayoutType.IncreasingArrowsProcess:
                    ExportIncreasingArrowsProcess();
                    break;
                case SmartArtLayoutType.ContinuousArrowProcess:
                    ExportContinuousArrowProcess();
                    break;
                case SmartArtLayoutType.ProcessArrows:
                    ExportProcessArrows();
                    break;
                case SmartArtLayoutType.CircleAccentTimeline:
                    ExportCircleAccentTimeline();
                    break;
                case SmartArtLayoutType.BasicTimeline:
                    ExportBasicTimeline();
                    break;
                case SmartArtLayoutType.BasicChevronProcess:
                    ExportBasicChevronProcess();
                    break;
                case SmartArtLayoutType.ClosedChevronProcess:
                    ExportClosedChevronProcess();
                    break;
                case SmartArtLayoutType.ChevronList:
                    ExportChevronList();
                    break;
                case SmartArtLayoutType.Custom:
                    ExportAllNodesForCustom();
                    break;
                case SmartArtLayoutType.SubStepProcess:
                    ExportSubStepProcess();
                    break;
                case SmartArtLayoutType.PhasedProcess:
                    ExportPhasedProcess();
                    break;
                case SmartArtLayoutType.RandomToResultProcess:
                    ExportRandomToResultProcess();
                    break;
                case SmartArtLayoutType.VerticalProcess:
                    ExportVerticalProcess();
                    break;
                case SmartArtLayoutType.StaggeredProcess:
                    ExportStaggeredProcess();
                    break;
                case SmartArtLayoutType.ProcessList:
                    ExportProcessList();
                    break;
                case SmartArtLayoutType.CircleArrowProcess:
                    ExportCircleArrowProcess();
                    break;
                case SmartArtLayoutType.BasicBendingProcess:
                    ExportBasicBendingProcess();
                    break;
                case SmartArtLayoutType.RepeatingBendingProcess:
                    ExportRepeatingBendingProcess();
                    break;
                case SmartArtLayoutType.VerticalBendingProcess:
                    ExportVerticalBendingProcess();
                    break;
                case SmartArtLayoutType.AscendingPictureAccentProcess:
                    ExportAscendingPictureAccentProcess();
                    break;
                case SmartArtLayoutType.UpwardArrow:
                    ExportUpwardArrow();
                    break;
                case SmartArtLayoutType.DescendingProcess:
                    ExportDescendingProcess();
                    break;
                case SmartArtLayoutType.CircularBendingProcess:
                    ExportCircularBendingProcess();
                    break;
                case SmartArtLayoutType.Equation:
                    ExportEquation();
                    break;
                case SmartArtLayoutType.VerticalEquation:
                    ExportVerticalEquation();
                    break;
                case SmartArtLayoutType.Funnel:
                    ExportFunnel();
                    break;
                case SmartArtLayoutType.ArrowRibbon:
                    ExportArrowRibbon();
                    break;
                case SmartArtLayoutType.OpposingArrows:
                    ExportOpposingArrows();
                    break;
                case SmartArtLayoutType.ConvergingArrows:
                    ExportConvergingArrows();
                    break;
                case SmartArtLayoutType.DivergingArrows:
                    ExportDivergingArrows();
                    break;
                case SmartArtLayoutType.AccentedPicture:
                    ExportAccentedPicture();
                    break;
                case SmartArtLayoutType.CircularPictureCallout:
                    ExportCircularPictureCallout();
                    break;
                case SmartArtLayoutType.SnapshotPictureList:
                    ExportSnapshotPictureList();
                    break;
                case SmartArtLayoutType.SpiralPicture:
                    ExportSpiralPicture();
                    break;
                case SmartArtLayoutType.CaptionedPictures:
                    ExportCaptionedPictures();
                    break;
                case SmartArtLayoutType.BendingPictureCaption:
                    ExportBendingPictureCaption();
                    break;
                case SmartArtLayoutType.BendingPictureSemiTranparentText:
                    ExportBendingPictureSemiTransparentText();
                    break;
                case SmartArtLayoutType.BendingPictureBlocks:
                    ExportBendingPictureBlocks();
                    break;
                case SmartArtLayoutType.BendingPictureCaptionList:
                    ExportBendingPictureCaptionList();
                    break;
                case SmartArtLayoutType.TitledPictureBlocks:
                    ExportTitledPictureBlocks();
                    break;
                case SmartArtLayoutType.PictureGrid:
                    ExportPictureGrid();
                    break;
                case SmartArtLayoutType.PictureAccentBlocks:
                    ExportPictureAccentBlocks();
                    break;
                case SmartArtLayoutType.AlternatingPictureCircles:
                    ExportAlternatingPictureCircles();
                    break;
                case SmartArtLayoutType.TitlePictureLineup:
                    ExportTitlePictureLineup();
                    break;
                case SmartArtLayoutType.PictureLineup:
                    ExportPictureLineup();
                    break;
                case SmartArtLayoutType.FramedTextPicture:
                    ExportFramedTextPicture();
                    break;
                case SmartArtLayoutType.HexagonCluster:
                    ExportHexagonCluster();
                    break;
                case SmartArtLayoutType.CirclePictureHierarchy:
                    ExportCirclePictureHierarchy();
                    break;
                case SmartArtLayoutType.BasicCycle:
                    ExportBasicCycle();
                    break;
                case SmartArtLayoutType.TextCycle:
                    ExportTextCycle();
                    break;
                case SmartArtLayoutType.BlockCycle:
                    ExportBlockCycle();
                    break;
                case SmartArtLayoutType.NondirectionalCycle:
                    ExportNondirectionalCycle();
                    break;
                case SmartArtLayoutType.ContinuousCycle:
                    ExportContinuousCycle();
                    break;
                case SmartArtLayoutType.MultidirectionalCycle:
                    ExportMultidirectionalCycle();
                    break;
                case SmartArtLayoutType.SegmentedCycle:
                    ExportSegmentedCycle();
                    break;
                case SmartArtLayoutType.BasicPie:
                    ExportBasicPie();
                    break;
                case SmartArtLayoutType.RadialCycle:
                    ExportRadialCycle();
                    break;
                case SmartArtLayoutType.BasicRadial:
                    ExportBasicRadial();
                    break;
                case SmartArtLayoutType.DivergingRadial:
                    ExportDivergingRadial();
                    break;
                case SmartArtLayoutType.RadialVenn:
                    ExportRadialVenn();
                    break;
                case SmartArtLayoutType.CycleMatrix:
                    ExportCycleMatrix();
                    break;
                case SmartArtLayoutType.RadialCluster:
                    ExportRadialCluster();
                    break;
                case SmartArtLayoutType.Balance:
                    ExportBalance();
                    break;
                case SmartArtLayoutType.BasicMatrix:
                    ExportBasicMatrix();
                    break;
                case SmartArtLayoutType.BasicPyramid:
                    ExportBasicPyramid();
                    break;
                case SmartArtLayoutType.InvertedPyramid:
                    ExportInvertedPyramid();
                    break;
                case SmartArtLayoutType.BasicTarget:
                    ExportBasicTarget();
                    break;
                case SmartArtLayoutType.BasicVenn:
                    ExportBasicVenn();
                    break;
                case SmartArtLayoutType.BubblePictureList:
                    ExportBubblePictureList();
                    break;
                case SmartArtLayoutType.CircleRelationship:
                    ExportCircleRelationship();
                    break;
                case SmartArtLayoutType.ConvergingRadial:
                    ExportConvergingRadial();
                    break;
                case SmartArtLayoutType.CounterbalanceArrows:
                    ExportCounterbalanceArrows();
                    break;
                case SmartArtLayoutType.GridMatrix:
                    ExportGridMatrix();
                    break;
                case SmartArtLayoutType.HalfCircleOrganizationChart:
                    ExportHalfCircleOrganizationChart();
                    break;
                case SmartArtLayoutType.Hierarchy:
                    ExportHierarchy();
                    break;
                case SmartArtLayoutType.HorizontalHierarchy:
                    ExportHorizontalHierarchy();
                    break;
                case SmartArtLayoutType.LabeledHierarchy:
                    ExportLabeledHierarchy();
                    break;
                case SmartArtLayoutType.HorizontalLabeledHierarchy:
                    ExportHorizontalLabeledHierarchy();
                    break;
                case SmartArtLayoutType.TitledMatrix:
                    ExportTitledMatrix();
                    break;
                case SmartArtLayoutType.StackedVenn:
                    ExportStackedVenn();
                    break;
                case SmartArtLayoutType.SegmentedPyramid:
                    ExportSegmentedPyramid();
                    break;
                case SmartArtLayoutType.RadialList:
                    ExportRadialList();
                    break;
                case SmartArtLayoutType.PlusandMinus:
                    ExportPlusandMinus();
                    break;
                case SmartArtLayoutType.OrganizationChart:
                    ExportOrganizationChart();
                    break;
                case SmartArtLayoutType.OpposingIdeas:
                    ExportOpposingIdeas();
                    break;
                case SmartArtLayoutType.HorizontalMultiLevelHierarchy:
                    ExportHorizontalMultiLevelHierarchy();
                    break;
                case SmartArtLayoutType.HorizontalOrganizationChart:
                    ExportHorizontalOrganizationChart();
                    break;
                case SmartArtLayoutType.LinearVenn:
                    ExportLinearVenn();
                    break;
                case SmartArtLayoutType.NameandTitleOrganizationChart:
                    ExportNameandTitleOrganizationChart();
                    break;
                case SmartArtLayoutType.NestedTarget:
                    ExportNestedTarget();
                    break;
                case SmartArtLayoutType.ReverseList:
                    ExportReverseList();
                    break;
                // An unlisted layout adds no SmartArtElem entries, and the full rendering is kept
                // as the only picture.
                default:
                    bClearFirstNode = false;
                    break;
            }

            // When a layout method has exported the pieces separately, the whole-diagram bitmap is
            // wiped to transparent pixels before saving. Its Image element still carries the full
            // rectangle, so the XML keeps the overall bounds while all visible pixels come from
            // the entries.
            if (bClearFirstNode)
            {
                Graphics fnGr = Graphics.FromImage( firstNode );
                fnGr.Clear( Color.Transparent );
                fnGr.Flush();
                fnGr.Dispose();
            }

            // Saved with ImageFormat.Png, which keeps the alpha channel that the clear above
            // relies on. Entry files use Bitmap.Save with no format argument.
            firstNode.Save( opFileName, ImageFormat.Png );
            firstNode.Dispose();

            // OuterXml serializes the whole document, including entries added by earlier calls on
            // this instance.
            return m_doc.OuterXml;
        }

        /// <summary>
        /// Exports every shape of the nodes in AllNodes order for five list layouts.
        /// PictureCaptionList keeps only top-level nodes, and VerticalBulletList keeps levels 0 and
        /// 1. AlternatingHexagons, BasicBlockList and LinedList keep every node at every level.
        /// There is no try/catch here, so a shape that fails to render ends the whole export.
        /// </summary>
        private void ExportGenericList()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (m_smartArt.Layout == SmartArtLayoutType.PictureCaptionList && curNode.Level != 0)
                    continue;
                if (m_smartArt.Layout == SmartArtLayoutType.VerticalBulletList && curNode.Level >= 2)
                    continue;

                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Gives each top-level node two slots: slot 2i holds a child's Shapes[0] and slot 2i+1
        /// holds the node's own Shapes[1]. i counts level-0 nodes in AllNodes while the array is
        /// sized from Nodes.Count, so both must list the same top-level nodes in the same order.
        /// </summary>
        private void ExportVerticalBoxList()
        {
            int nCount = m_smartArt.Nodes.Count * 2;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = -1;
            int j;
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level == 0)
                    i++;
                // Nodes deeper than level 1 are ignored. A node with several level-1 children
                // rewrites slot 2i once per child, so the last child wins.
                if (curNode.Level == 0 || curNode.Level == 1)
                {
                    // j selects Shapes[1] for a top-level node and Shapes[0] for a child.
                    j = curNode.Level == 0 ? 1 : 0;
                    if (curNode.Level == 0)
                        arrXmlNodes[i * 2 + 1] = createSmartArtElemNodeForShape(curNode.Shapes[j]);
                    else
                        arrXmlNodes[i * 2 + 0] = createSmartArtElemNodeForShape(curNode.Shapes[j]);
                }
            }
            // Only even slots can still be empty, because every top-level node fills its odd slot.
            // A node without children falls back to its own Shapes[2], and i / 2 maps the slot
            // back to that node. Example with AllNodes levels [0,1,0]: the slots become child.S0,
            // N0.S1, N1.S2, N1.S1.
            for ( i = 0; i < nCount; i++ )
            {
                if (arrXmlNodes[i] == null)
                {
                    arrXmlNodes[i] = createSmartArtElemNodeForShape(m_smartArt.Nodes[i / 2].Shapes[2]);
                }
            }

            // Every slot holds an entry by now, because the helpers either return an element or
            // throw, so no null check is needed.
            foreach (var curNode in arrXmlNodes)
                m_rootNode.AppendChild( curNode );
        }

        /// <summary>
        /// Uses three slots per top-level node, 3n-1 in all, filled from each node's Shapes[1]
        /// onward; Shapes[0] is never exported. A node with four shapes puts Shapes[1..3] into
        /// slots 3i, 3i+1 and 3i+2. A node with any other shape count is the special case. Its
        /// child goes into the middle slot, and its own last shape moves one slot later.
        /// </summary>
        private void ExportAccentProcess()
        {
            int nCount = m_smartArt.Nodes.Count * 3 - 1;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = -1;
            int j;
            foreach (var curNode in m_smartArt.Nodes)
            {
                i++;
                bool bIsSpecialCase = curNode.Shapes.Count != 4;

                for ( j = 1; j < curNode.Shapes.Count; j++ )
                {
                    int nNodeIdx = i * 3 + j - 1;
                    // The shift is skipped for the last node because 3(n-1)+2 equals 3n-1, one
                    // past the end. Example: a non-last node with three shapes puts Shapes[1] in
                    // 3i and Shapes[2] in 3i+2, leaving 3i+1 for the child.
                    if (bIsSpecialCase && j == curNode.Shapes.Count - 1 &&
                        i != m_smartArt.Nodes.Count - 1)
                        nNodeIdx++;
                    arrXmlNodes[nNodeIdx] = createSmartArtElemNodeForShape( curNode.Shapes[j] );
                }

                if( bIsSpecialCase )
                {
                    // Scans all of AllNodes for level-1 nodes under node i without stopping, so
                    // with several children the last one ends up in slot 3i+1. For the last node,
                    // that slot already holds its unshifted final shape, which is replaced.
                    int nOutPosition = -1;
                    foreach (var curSN in m_smartArt.AllNodes)
                    {
                        if (curSN.Level == 0)
                            nOutPosition++;
                        if (curSN.Level == 1 && nOutPosition == i)
                        {
                            int nNodeIdx = i * 3 + 1;
                            arrXmlNodes[nNodeIdx] = createSmartArtElemNodeForShape(curSN.Shapes[0]);
                        }
                    }
                }
            }

            // Empty slots are skipped, such as the middle slot of a special-case node that has no
            // child.
            foreach (var curNode in arrXmlNodes)
                if (curNode != null)
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Uses two slots per top-level node, and shape j goes to slot 2i+j. A node with exactly
        /// two shapes fills both slots. Otherwise the first level-1 child under it is written into
        /// slot 2i+1, so a one-shape node yields Shapes[0] and then the child.
        /// </summary>
        private void ExportHorizontalBulletList()
        {
            int nCount = m_smartArt.Nodes.Count * 2;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = -1;
            int j;
            foreach (var curNode in m_smartArt.Nodes)
            {
                i++;
                bool bIsSpecialCase = curNode.Shapes.Count != 2;

                for (j = 0; j < curNode.Shapes.Count; j++)
                {
                    int nNodeIdx = i * 2 + j;
                    arrXmlNodes[nNodeIdx] = createSmartArtElemNodeForShape(curNode.Shapes[j]);
                }

                if( bIsSpecialCase )
                {
                    int nOutPosition = -1;
                    foreach (var curSN in m_smartArt.AllNodes)
                    {
                        if (curSN.Level == 0)
                            nOutPosition++;
                        if (curSN.Level == 1 && nOutPosition == i)
                        {
                            int nNodeIdx = i * 2 + 1;
                            arrXmlNodes[nNodeIdx] = createSmartArtElemNodeForShape(curSN.Shapes[0]);
                            // Unlike ExportAccentProcess, this stops at the first child, so later
                            // children are never considered.
                            break;
                        }
                    }
                }
            }

            foreach (var curNode in arrXmlNodes)
                if (curNode != null)
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Uses three slots per top-level node and fills them with the node's shapes in reverse.
        /// With three shapes, Shapes[0], Shapes[1] and Shapes[2] land in 3i+2, 3i+1 and 3i. With
        /// two shapes, Shapes[1] is pulled down to 3i, which leaves the middle slot 3i+1 free for
        /// the child.
        /// </summary>
        private void ExportPictureAccentList()
        {
            int nCount = m_smartArt.Nodes.Count * 3;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = -1;
            int j;
            foreach (var curNode in m_smartArt.Nodes)
            {
                i++;
                for (j = 0; j < curNode.Shapes.Count; j++)
                {
                    // Example for node 1 with two shapes: Shapes[0] goes to slot 5 and Shapes[1]
                    // to 4-1=3, so slot 4 stays empty.
                    int nNodeIdx = i * 3 + (2 - j);
                    if (curNode.Shapes.Count == 2 && j == 1)
                        nNodeIdx--;
                    arrXmlNodes[nNodeIdx] = createSmartArtElemNodeForShape(curNode.Shapes[j]);
                }
            }

            // Each empty slot asks for the first level-1 child of node i / 3. If there is none,
            // the slot stays null and is skipped below.
            for (i = 0; i < nCount; i++)
            {
                if (arrXmlNodes[i] == null)
                {
                    arrXmlNodes[i] = CreateSmartArtElemNodeForSubShape(i / 3);
                }
            }

            foreach (var curNode in arrXmlNodes)
                if (curNode != null)
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Uses three slots per top-level node. A node with three shapes fills slots 3i+1 and 3i+2
        /// with Shapes[1] and Shapes[2]. A node with four shapes fills all three slots with
        /// Shapes[0], Shapes[2] and Shapes[3], so its Shapes[1] is not exported. Any other shape
        /// count leaves all three slots empty.
        /// </summary>
        private void ExportBendingPictureAccentList()
        {
            int nCount = m_smartArt.Nodes.Count * 3;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = -1;
            foreach (var curNode in m_smartArt.Nodes)
            {
                i++;
                if (curNode.Shapes.Count == 3)
                {
                    arrXmlNodes[i * 3 + 1] = createSmartArtElemNodeForShape(curNode.Shapes[1]);
                    arrXmlNodes[i * 3 + 2] = createSmartArtElemNodeForShape(curNode.Shapes[2]);
                }
                else if (curNode.Shapes.Count == 4)
                {
                    arrXmlNodes[i * 3 + 0] = createSmartArtElemNodeForShape(curNode.Shapes[0]);
                    arrXmlNodes[i * 3 + 1] = createSmartArtElemNodeForShape(curNode.Shapes[2]);
                    arrXmlNodes[i * 3 + 2] = createSmartArtElemNodeForShape(curNode.Shapes[3]);
                }
            }

            // Every empty slot searches AllNodes again for the first level-1 child of node i / 3.
            // A node whose shape count matched neither case therefore gets that one child exported
            // into all three of its slots, each as a separate file.
            for (i = 0; i < nCount; i++)
            {
                if (arrXmlNodes[i] == null)
                {
                    int nOutPosition = -1;
                    foreach (var curNode in m_smartArt.AllNodes)
                    {
                        nOutPosition += curNode.Level == 0 ? 1 : 0;
                        if (curNode.Level == 1 && nOutPosition == i / 3)
                        {
                            arrXmlNodes[i] = createSmartArtElemNodeForShape(curNode.Shapes[0]);
                            break;
                        }
                    }
                }
            }

            foreach (var curNode in arrXmlNodes)
                if (curNode != null)
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Handles top-level nodes by their shape count. A one-shape node writes every level-1
        /// child first and then its own Shapes[0]. A three-shape node writes Shapes[0] and
        /// Shapes[2] and none of its children. Any other count writes nothing. curNode.Position is
        /// compared with the level-0 count, so it is treated as the node's index in AllNodes order.
        /// </summary>
        private void ExportStackedList()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                if( curNode.Shapes.Count == 1 )
                {
                    int nOutPosition = -1;
                    foreach (var curSN in m_smartArt.AllNodes)
                    {
                        nOutPosition += curSN.Level == 0 ? 1 : 0;
                        if (nOutPosition > curNode.Position)
                            break;

                        if (curSN.Level == 1 && nOutPosition == curNode.Position)
                        {
                            m_rootNode.AppendChild(createSmartArtElemNodeForShape(curSN.Shapes[0]));
                        }

                    }
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
                else if (curNode.Shapes.Count == 3)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[2]));
                }
            }
        }

        /// <summary>
        /// Uses four slots per top-level node and also serves PieProcess. A four-shape node fills
        /// slots 0, 1 and 2 with Shapes[0], Shapes[1] and Shapes[3], skipping Shapes[2] and leaving
        /// slot 3 empty. A three-shape node fills slots 0, 1 and 3 with its own shapes and slot 2
        /// with its first child, which may be null. Nodes of any other size contribute nothing.
        /// </summary>
        private void ExportIncreasingCircleProcess()
        {
            int nCount = m_smartArt.Nodes.Count * 4;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = 0;
            foreach (var curNode in m_smartArt.Nodes)
            {
                if (curNode.Shapes.Count == 4)
                {
                    arrXmlNodes[i * 4 + 0] = createSmartArtElemNodeForShape(curNode.Shapes[0]);
                    arrXmlNodes[i * 4 + 1] = createSmartArtElemNodeForShape(curNode.Shapes[1]);
                    arrXmlNodes[i * 4 + 2] = createSmartArtElemNodeForShape(curNode.Shapes[3]);
                }
                else if (curNode.Shapes.Count == 3)
                {
                    arrXmlNodes[i * 4 + 0] = createSmartArtElemNodeForShape(curNode.Shapes[0]);
                    arrXmlNodes[i * 4 + 1] = createSmartArtElemNodeForShape(curNode.Shapes[1]);
                    arrXmlNodes[i * 4 + 3] = createSmartArtElemNodeForShape(curNode.Shapes[2]);
                    // The child is placed between the node's second and third shapes, in the same
                    // slot where a four-shape node puts its Shapes[3].
                    arrXmlNodes[i * 4 + 2] = CreateSmartArtElemNodeForSubShape(curNode.Position);
                }

                i++;
            }

            foreach (var curNode in arrXmlNodes)
                if (curNode != null )
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Uses three slots per top-level node: the node's Shapes[0], the previous node's
        /// Shapes[2], and the node's first child. The first node has no previous node, so its
        /// middle slot stays empty. Example with two nodes: N0.S0, child of N0, N1.S0, N0.S2, child
        /// of N1.
        /// </summary>
        private void ExportDetailedProcess()
        {
            int nCount = m_smartArt.Nodes.Count * 3;
            XmlNode[] arrXmlNodes = new XmlNode[nCount];

            int i = 0;
            foreach (var curNode in m_smartArt.Nodes)
            {
                arrXmlNodes[i * 3 + 0] = createSmartArtElemNodeForShape(curNode.Shapes[0]);
                if (i > 0)
                    arrXmlNodes[i * 3 + 1] = createSmartArtElemNodeForShape( m_smartArt.Nodes[i-1].Shapes[2]);

                arrXmlNodes[i * 3 + 2] = CreateSmartArtElemNodeForSubShape(curNode.Position);

                i++;
            }

            foreach (var curNode in arrXmlNodes)
                if (curNode != null)
                    m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Writes one entry per node at every level, taken from its Shapes[0] only, in AllNodes
        /// order.
        /// </summary>
        private void ExportGroupedList()
        {
            foreach( var curNode in m_smartArt.AllNodes )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
            }
        }

        /// <summary>
        /// Renders Shapes[0] and Shapes[2] of each top-level node only so they can be passed to
        /// ImageUtils.RemoveImages along with the whole-diagram rendering. The processed composite
        /// becomes the first entry. The same shapes are then rendered again through
        /// createSmartArtElemNodeForShape, so the list bitmaps are not the ones saved.
        /// </summary>
        private void ExportHorizontalPictureList()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach( var curNode in m_smartArt.Nodes )
            {
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[0], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[2], ExporterUtils.nScaleFactor));
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages( all, nodeImages );

            m_rootNode.AppendChild( createSmartArtElemNodeForBitmap( all ) );
            foreach ( var curNode in m_smartArt.Nodes )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[2]));
            }
        }

        /// <summary>
        /// Mirrors ExportHorizontalPictureList using Shapes[0] and Shapes[3]. Here the shape
        /// entries come first and the processed composite is appended last. Each shape is rendered
        /// twice: once for its entry and once for the RemoveImages list.
        /// </summary>
        private void ExportContinuousPictureList()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[3]));
            }

            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[0], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[3], ExporterUtils.nScaleFactor));
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
        }

        /// <summary>
        /// Writes every shape of every node at every level in AllNodes order, with no try/catch.
        /// Used by SquareAccentList, TitledPictureAccentList, TableHierarchy and
        /// VerticalCircleList.
        /// </summary>
        private void ExportAllNodesShapes()
        {
            foreach( var node in m_smartArt.AllNodes )
            {
                foreach( var curShape in node.Shapes )
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every shape of the top-level nodes only, leaving out children at any level. Six
        /// layouts in the switch share it, and none of its calls are guarded.
        /// </summary>
        private void ExportNodeShapes()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes exactly Shapes[0] and then Shapes[1] for each top-level node. Children and any
        /// further shapes are ignored, and a node with fewer than two shapes throws.
        /// </summary>
        private void ExportVerticalPictureList()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                m_rootNode.AppendChild( createSmartArtElemNodeForShape( curNode.Shapes[0] ) );
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[1]));
            }
        }

        /// <summary>
        /// Writes each top-level node's Shapes[0] plus at most one extra entry, its first level-1
        /// child. bSubNodeFirst puts that extra entry before Shapes[0]. With bAllowNull false, a
        /// node without a child uses its own Shapes[1] instead, if it has one. From the switch,
        /// VerticalBlockList gives the child then Shapes[0]. VerticalChevronList gives Shapes[0]
        /// then the child or Shapes[1]. VerticalArrowList gives the child or Shapes[1], then
        /// Shapes[0].
        /// </summary>
        private void ExportNodeAndOneSubNode( bool bSubNodeFirst, bool bAllowNull = true )
        {
            foreach( var curNode in m_smartArt.Nodes)
            {
                var subNode = CreateSmartArtElemNodeForSubShape( curNode.Position );
                if ( subNode == null && !bAllowNull && curNode.Shapes.Count > 1)
                    subNode = createSmartArtElemNodeForShape(curNode.Shapes[1]);

                if( bSubNodeFirst )
                    if( subNode != null ) m_rootNode.AppendChild( subNode );
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                if (!bSubNodeFirst)
                    if (subNode != null) m_rootNode.AppendChild(subNode);
            }
        }

        /// <summary>
        /// Writes every shape of each top-level node, each in its own try so a failing shape is
        /// skipped, followed by the node's first level-1 child. The child export is not guarded, so
        /// a failure there ends the export. StepDownProcess passes bAllowBlankImage true, which
        /// applies to the node's own shapes but not to the child.
        /// </summary>
        private void ExportVerticalAccentList( bool bAllowBlankImage = false )
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, bAllowBlankImage));
                    }
                    catch { }
                }
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position);
                if( subNode != null ) m_rootNode.AppendChild(subNode);
            }
        }

        /// <summary>
        /// The first pass walks the top-level nodes from last to first. For nodes with two or three
        /// shapes it writes the last one (Shapes[1] or Shapes[2]); other counts write nothing. The
        /// second pass writes the first level-1 child of each node, from first to last.
        /// </summary>
        private void ExportDescendingBlockList()
        {
            for (int i = m_smartArt.Nodes.Count - 1; i >= 0; i--)
            {
                if (m_smartArt.Nodes[i].Shapes.Count == 2)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[1]));
                }
                else if (m_smartArt.Nodes[i].Shapes.Count == 3)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[2]));
                }
            }

            foreach (var curNode in m_smartArt.Nodes)
            {
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position);
                if (subNode != null) m_rootNode.AppendChild(subNode);
            }
        }

        /// <summary>
        /// Uses only the first top-level node's own shapes: its Shapes[0] opens the list and its
        /// Shapes[1] closes it. Between them come all shapes of every level-1 node in the diagram,
        /// under any top-level node. Other top-level nodes' own shapes and deeper levels are left
        /// out.
        /// </summary>
        private void ExportTableList()
        {
            // With no top-level nodes there is no Nodes[0] to read, so nothing is added.
            if (m_smartArt.Nodes.Count <= 0)
                return;

            m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[0].Shapes[0]));
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level == 1)
                {
                    foreach (var curShape in curNode.Shapes)
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
            m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[0].Shapes[1]));
        }

        /// <summary>
        /// Walks the top-level nodes from last to first. Each one writes Shapes[0] if it has a
        /// single shape and Shapes[1] otherwise, followed by all shapes of every level-1 child
        /// under it. Example with two nodes: N1's shape and its children come before N0's.
        /// </summary>
        private void ExportSegmentedProcess()
        {
            for (int i = m_smartArt.Nodes.Count - 1; i >= 0; i--)
            {
                if (m_smartArt.Nodes[i].Shapes.Count == 1)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[0]));
                }
                else
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[1]));
                }
                int nOutPosition = -1;
                foreach (var curNode in m_smartArt.AllNodes)
                {
                    nOutPosition += curNode.Level == 0 ? 1 : 0;
                    // i is the index into Nodes here, and it is compared against the level-0 count
                    // in AllNodes.
                    if (nOutPosition > i)
                        break;
                    if (curNode.Level == 1 && nOutPosition == i)
                    {
                        foreach (var curShape in curNode.Shapes)
                        {
                            m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renders every shape of every top-level node once. It passes those renderings and the
        /// whole-diagram rendering to ImageUtils.RemoveImages and writes the processed composite
        /// first. The same renderings are then saved through createSmartArtElemNodeForBitmap, so
        /// each shape is rendered only once. PyramidList shares this method. A shape that fails to
        /// render ends the export.
        /// </summary>
        private void ExportVerticalCurvedList()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach( var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages( all, levelImages );

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach( var curShape in levelImages )
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
        }

        /// <summary>
        /// Writes two of each top-level node's own shapes: Shapes[0] and Shapes[1] for the node at
        /// Position 0, and Shapes[1] and Shapes[2] for every other node. After all of them comes
        /// the first level-1 child of each node in turn.
        /// </summary>
        private void ExportTargetList()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                int nIdx = curNode.Position == 0 ? 0 : 1;
                for (int i = 0; i < 2; i++ )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i + nIdx]));
            }

            // nIndex counts nodes in Nodes order instead of reading Position as the first loop
            // does.
            int nIndex = 0;
            foreach( var curNode in m_smartArt.Nodes )
            {
                int nOutPosition = -1;
                foreach (var curSN in m_smartArt.AllNodes)
                {
                    nOutPosition += curSN.Level == 0 ? 1 : 0;
                    if (nOutPosition > nIndex)
                        break;
                    if (curSN.Level == 1 && nOutPosition == nIndex)
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curSN.Shapes[0]));
                        break;
                    }
                }
                nIndex++;
            }
        }

        /// <summary>
        /// Top-level nodes contribute only Shapes[0], while nodes at any deeper level contribute
        /// all of their shapes, in AllNodes order.
        /// </summary>
        private void ExportHierarchyList()
        {
            foreach( var curSN in m_smartArt.AllNodes )
            {
                if (curSN.Level == 0)
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curSN.Shapes[0]));
                else
                {
                    foreach (var curShape in curSN.Shapes)
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// The first pass writes, for each top-level node, the first of its shapes that exports
        /// without throwing, then its first level-1 child. The second pass writes, for each node,
        /// the first shape from index 1 onward that exports. If Shapes[0] failed in the first pass
        /// and Shapes[1] succeeded, Shapes[1] is written in both passes.
        /// </summary>
        private void ExportGear()
        {
            int nIndex = 0;
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                        // The break sits inside the try, so it is reached only after a successful
                        // append; a throw moves on to the next shape.
                        break;
                    }
                    catch { }
                }

                int nOutPosition = -1;
                foreach (var curSN in m_smartArt.AllNodes)
                {
                    nOutPosition += curSN.Level == 0 ? 1 : 0;
                    if (nOutPosition > nIndex)
                        break;
                    if (curSN.Level == 1 && nOutPosition == nIndex)
                    {
                        // This call is not guarded, so a child that fails to render ends the
                        // export.
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curSN.Shapes[0]));
                        break;
                    }
                }

                nIndex++;
            }
            foreach (var curNode in m_smartArt.Nodes)
            {
                for( int i = 1; i < curNode.Shapes.Count; i++)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                        break;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes every shape of every top-level node and skips any that throw; children are not
        /// exported.
        /// </summary>
        private void ExportPictureAccentProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Node i fills slot 3i with its first exportable child shape, then slots 3i+1 on with its
        /// own shapes. A missing child or a failed shape leaves its slot empty, and empty slots are
        /// skipped.
        /// </summary>
        private void ExportAlternatingFlow()
        {
            // The array has 3n-1 slots, so the last node gets only two. An index past the end
            // throws inside the try below and that shape is dropped, which is what happens to a
            // last node's second shape.
            int nCount = m_smartArt.Nodes.Count * 3 - 1;
            XmlNode[] entries = new XmlNode[nCount];
            int i = 0;

            foreach (var curNode in m_smartArt.Nodes)
            {
                // Slots are addressed by Position, not by loop order.
                i = curNode.Position * 3;
                int nOutPosition = -1;
                foreach (var curSN in m_smartArt.AllNodes)
                {
                    nOutPosition += curSN.Level == 0 ? 1 : 0;
                    if (nOutPosition > curNode.Position)
                        break;
                    if (curSN.Level == 1 && nOutPosition == curNode.Position)
                    {
                        foreach (var curShape in curSN.Shapes)
                        {
                            try
                            {
                                entries[i] = createSmartArtElemNodeForShape(curShape);
                                break;
                            }
                            catch { }
                        }
                        // Only the first child under the node is tried, even when none of its
                        // shapes exports.
                        break;
                    }
                }

                foreach( var curShape in curNode.Shapes )
                {
                    i++;
                    try
                    {
                        entries[i] = createSmartArtElemNodeForShape(curShape);
                    }
                    catch { }
                }
            }

            // Swaps the two own-shape slots of every node except the last, so a two-shape node
            // comes out as child, Shapes[1], Shapes[0]. The last node has no slot at 3p+2 and
            // keeps the order child, Shapes[0].
            for( i = 0; i < m_smartArt.Nodes.Count - 1; i++ )
            {
                int id1 = i * 3 + 1, id2 = i * 3 + 2;
                XmlNode tmp = entries[id1];
                entries[id1] = entries[id2];
                entries[id2] = tmp;
            }

            foreach (var curNode in entries)
                if (curNode != null)
                    m_rootNode.AppendChild( curNode );
        }

        /// <summary>
        /// Follows the same scheme as ExportVerticalCurvedList, except that a shape that fails to
        /// render is left out of both the RemoveImages list and the entries.
        /// </summary>
        private void ExportContinuousBlockProcess()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curShape in levelImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
        }

        /// <summary>
        /// For each top-level node, writes its own shapes with failures skipped, then its first
        /// level-1 child, which is not guarded.
        /// </summary>
        private void ExportIncreasingArrowsProcess()
        {
            foreach( var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch {  }
                }
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position);
                if (subNode != null) m_rootNode.AppendChild(subNode);
            }
        }

        /// <summary>
        /// Collects, for each top-level node, renderings of its own shapes, then the first shape of
        /// its first child that renders. After the processed composite, the renderings are written
        /// in reverse. Example: node A with shapes a0, a1 and child c, then node B with b0, gives
        /// the list a0, a1, c, b0 and the output composite, b0, c, a1, a0.
        /// </summary>
        private void ExportContinuousArrowProcess()
        {
            List<Bitmap> levelImages = new List<Bitmap>();

            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
                int nOutPosition = -1;
                foreach (var curSN in m_smartArt.AllNodes)
                {
                    nOutPosition += curSN.Level == 0 ? 1 : 0;
                    if (nOutPosition > curNode.Position)
                        break;
                    if (curSN.Level == 1 && nOutPosition == curNode.Position)
                    {
                        foreach (var curShape in curSN.Shapes)
                        {
                            try
                            {
                                levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                                break;
                            }
                            catch { }
                        }
                        break;
                    }
                }
            }
            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            for (int i = levelImages.Count - 1; i >= 0; i--)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(levelImages[i]));
        }

        /// <summary>
        /// Serves the Custom layout: writes every shape of every node at every level and skips
        /// shapes that throw.
        /// </summary>
        private void ExportAllNodesForCustom()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// A node with one shape gives its child first (when it has one), then that shape.
        /// Otherwise it gives Shapes[0] and Shapes[2].
        /// </summary>
        private void ExportProcessArrows()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                if (curNode.Shapes.Count == 1)
                {
                    var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position);
                    if (subNode != null) m_rootNode.AppendChild(subNode);
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
                else
                {
                    // Nodes with more than one shape are read at index 2, so they need at least
                    // three shapes; Shapes[1] is not exported.
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[2]));
                }
            }
        }

        /// <summary>
        /// Walks AllNodes by index so that it can skip ahead. Nodes at levels 0 and 1 are always
        /// written. At level 2 and deeper, only the first node of each consecutive run is written
        /// and the rest of the run is skipped. Every shape uses bAllowBlankImage true, and failures
        /// are ignored.
        /// </summary>
        private void ExportCircleAccentTimeline()
        {
            for( int i = 0; i < m_smartArt.AllNodes.Count; i++ )
            {
                var curSN = m_smartArt.AllNodes[i];
                if( curSN.Level < 2 )
                {
                    foreach (var curShape in curSN.Shapes)
                    {
                        try
                        {
                            m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
                        }
                        catch { }
                    }
                }
                else
                {
                    foreach (var curShape in curSN.Shapes)
                    {
                        try
                        {
                            m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
                        }
                        catch { }
                    }

                    // Advances i to the first node after the run, then steps back one because the
                    // for loop adds one. Example with levels [0,1,2,2,1]: at i=2 the shapes are
                    // written, the while stops at 4, i becomes 3, and the loop resumes at 4.
                    while (i < m_smartArt.AllNodes.Count && m_smartArt.AllNodes[i].Level >= 2)
                        i++;
                    i--;
                }
            }
        }

        /// <summary>
        /// Works the same as ExportContinuousBlockProcess: the processed composite first, then each
        /// top-level shape rendering that succeeded.
        /// </summary>
        private void ExportBasicTimeline()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curShape in levelImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
        }

        /// <summary>
        /// Works the same as ExportIncreasingArrowsProcess: own shapes with failures skipped, then
        /// an unguarded first child.
        /// </summary>
        private void ExportBasicChevronProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position);
                if (subNode != null) m_rootNode.AppendChild(subNode);
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node with failures skipped; children are not
        /// exported.
        /// </summary>
        private void ExportClosedChevronProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1 in AllNodes order, with blank
        /// renderings allowed and failures skipped; deeper levels are left out.
        /// </summary>
        private void ExportChevronList()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level >= 2)
                    continue;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Selects the same nodes as ExportChevronList: levels 0 and 1, with blank images allowed
        /// and failures skipped.
        /// </summary>
        private void ExportSubStepProcess()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level >= 2)
                    continue;
                foreach(var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape( curShape, true ));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Gives special handling to the first three top-level nodes; nodes past index 2 appear
        /// only through the composite. With two or more nodes, it writes the processed composite
        /// twice and Nodes[1].Shapes[0]. With three or more, it adds two more composite copies and
        /// Nodes[2].Shapes[0], then the shapes of node 1's children. Every diagram ends with node
        /// 0's children, node 2's first child when present, and finally Nodes[0].Shapes[0]. An
        /// empty diagram throws on Nodes[0].
        /// </summary>
        private void ExportPhasedProcess()
        {
            if (m_smartArt.Nodes.Count > 1)
            {
                List<Bitmap> levelImages = new List<Bitmap>();
                // This list covers nodes at every level, not only top-level ones, before
                // RemoveImages runs.
                foreach (var curNode in m_smartArt.AllNodes)
                {
                    foreach (var curShape in curNode.Shapes)
                    {
                        try
                        {
                            levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                        }
                        catch { }
                    }
                }

                Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
                ImageUtils.RemoveImages(all, levelImages);

                // Each call saves a separate file from the same composite, giving two entries with
                // equal rectangles.
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

                m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[1].Shapes[0]));

                if (m_smartArt.Nodes.Count > 2)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[2].Shapes[0]));
                }
                // Writes every level-1 child under top-level node 1, not just the first, and stops
                // once the count passes 1.
                int nOutPosition = -1;
                foreach (var curNode in m_smartArt.AllNodes)
                {
                    nOutPosition += curNode.Level == 0 ? 1 : 0;
                    if (nOutPosition > 1)
                        break;
                    if (curNode.Level == 1 && nOutPosition == 1)
                    {
                        foreach (var curShape in curNode.Shapes)
                        {
                            try
                            {
                                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                            }
                            catch { }
                        }
                    }
                }
            }

            // Runs the same scan for top-level node 0. These shapes are not guarded, so a failure
            // ends the export.
            int nOP = -1;
            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOP += curNode.Level == 0 ? 1 : 0;
                if (nOP > 0)
                    break;
                if (curNode.Level == 1 && nOP == 0)
                {
                    foreach( var curShape in curNode.Shapes )
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
            // Writes only the first child of node 2, and any throw from that call is swallowed.
            if( m_smartArt.Nodes.Count > 2 )
            {
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(2));
                }
                catch { }
            }
            // The first node's own Shapes[0] is always the final entry.
            m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[0].Shapes[0]));
        }

        /// <summary>
        /// For each top-level node, writes Shapes[0], then its first level-1 child, then its
        /// remaining shapes from index 1. Shapes[0] and the child allow blank renderings; the
        /// remaining shapes do not.
        /// </summary>
        private void ExportRandomToResultProcess()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0], true));
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position, 1, true);
                if (subNode != null) m_rootNode.AppendChild(subNode);
                for (int i = 1; i < curNode.Shapes.Count; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
            }
        }

        /// <summary>
        /// Writes every shape of each top-level node with blank renderings allowed. Nothing is
        /// guarded, and children are ignored.
        /// </summary>
        private void ExportVerticalProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
            }
        }

        /// <summary>
        /// Works in two passes. The first writes every node's Shapes[0] unguarded, and the second
        /// writes every node's remaining shapes with failures skipped, so all first shapes precede
        /// all others. Example with two nodes of two shapes each: N0.S0, N1.S0, N0.S1, N1.S1.
        /// </summary>
        private void ExportStaggeredProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));

            foreach (var curNode in m_smartArt.Nodes)
            {
                for( int j = 1; j < curNode.Shapes.Count; j++)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[j]));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes every shape of every node at every level with blank renderings allowed and no
        /// try.
        /// </summary>
        private void ExportProcessList()
        {
            foreach (var curSN in m_smartArt.AllNodes)
            {
                foreach( var curShape in curSN.Shapes )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
            }
        }

        /// <summary>
        /// Uses the same order and flags as ExportRandomToResultProcess.
        /// </summary>
        private void ExportCircleArrowProcess()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0], true) );
                var subNode = CreateSmartArtElemNodeForSubShape(curNode.Position, 1, true);
                if (subNode != null) m_rootNode.AppendChild(subNode);
                for (int i = 1; i < curNode.Shapes.Count; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
            }
        }

        /// <summary>
        /// Selects the same shapes as ExportVerticalProcess: all top-level shapes with blank
        /// renderings allowed.
        /// </summary>
        private void ExportBasicBendingProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape, true));
            }
        }

        /// <summary>
        /// Writes each top-level node's shapes from last to first with blank renderings allowed,
        /// while keeping the node order. Example: shapes S0, S1 come out as S1 then S0.
        /// </summary>
        private void ExportRepeatingBendingProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                for (int i = curNode.Shapes.Count - 1; i >= 0; i--)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i], true));
                }
            }
        }

        /// <summary>
        /// Uses the same reverse-per-node order as ExportRepeatingBendingProcess.
        /// </summary>
        private void ExportVerticalBendingProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                for (int i = curNode.Shapes.Count - 1; i >= 0; i--)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i], true));
                }
            }
        }

        /// <summary>
        /// Writes a fixed number of composite copies, chosen by the top-level node count. Then, for
        /// each node, it writes renderings of Shapes[0], its first child's Shapes[0] when present,
        /// and Shapes[1].
        /// </summary>
        private void ExportAscendingPictureAccentProcess()
        {
            int nBlankImgCounter = 0;
            // The counts for one to seven nodes come from this table; one node, or more than
            // seven, gives zero. Example: three nodes give 12 composite entries before the nine or
            // fewer shape entries.
            switch( m_smartArt.Nodes.Count)
            {
                case 1:
                    nBlankImgCounter = 0;
                    break;
                case 2:
                    nBlankImgCounter = 10;
                    break;
                case 3:
                    nBlankImgCounter = 12;
                    break;
                case 4:
                    nBlankImgCounter = 13;
                    break;
                case 5:
                    nBlankImgCounter = 15;
                    break;
                case 6:
                    nBlankImgCounter = 17;
                    break;
                case 7:
                    nBlankImgCounter = 18;
                    break;
                default:
                    nBlankImgCounter = 0;
                    break;
            }

            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[0], ExporterUtils.nScaleFactor));
                int nOutPosition = -1;
                foreach (var curSN in m_smartArt.AllNodes)
                {
                    nOutPosition += curSN.Level == 0 ? 1 : 0;
                    if (nOutPosition > curNode.Position)
                        break;
                    if (curSN.Level == 1 && nOutPosition == curNode.Position)
                    {
                        nodeImages.Add(ExporterUtils.ToBitmap(curSN.Shapes[0], ExporterUtils.nScaleFactor));
                        break;
                    }
                }
                // Every node needs at least two shapes, since these renderings are not guarded.
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[1], ExporterUtils.nScaleFactor));
            }

            // The composite is rendered and processed only when at least one copy is needed; with
            // zero, only the per-node renderings are written.
            if (nBlankImgCounter > 0)
            {
                Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
                ImageUtils.RemoveImages(all, nodeImages);

                // Each iteration saves its own file from the same processed composite.
                for (int i = 0; i < nBlankImgCounter; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            }
            foreach (var curShape in nodeImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
        }

        /// <summary>
        /// Writes the processed composite first, then a rendering of every top-level shape in node
        /// order. Nothing is guarded, so one failing render ends the export.
        /// </summary>
        private void ExportUpwardArrow()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();

            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    nodeImages.Add( ExporterUtils.ToBitmap( curShape, ExporterUtils.nScaleFactor ) );
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curShape in nodeImages)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
            }
        }

        /// <summary>
        /// The rendering list starts with Shapes[1] of every node except the first and last, then
        /// Shapes[0] of every node. After the composite, the entries follow that list order.
        /// Example with four nodes: N1.S1, N2.S1, N0.S0, N1.S0, N2.S0, N3.S0. With two nodes or
        /// fewer there are no Shapes[1] entries.
        /// </summary>
        private void ExportDescendingProcess()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();

            for (int i = 1; i < m_smartArt.Nodes.Count - 1; i++)
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[i].Shapes[1], ExporterUtils.nScaleFactor));
            }

            foreach (var curNode in m_smartArt.Nodes)
            {
                nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[0], ExporterUtils.nScaleFactor));
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curShape in nodeImages)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
            }
        }

        /// <summary>
        /// Writes every top-level shape and skips those that throw; children are not exported.
        /// </summary>
        private void ExportCircularBendingProcess()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Selects the same shapes as ExportCircularBendingProcess.
        /// </summary>
        private void ExportEquation()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes only, with failures skipped.
        /// </summary>
        private void ExportVerticalEquation()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the processed composite three times, then the shape renderings in reverse order,
        /// so the last node's last shape comes right after the composite copies.
        /// </summary>
        private void ExportFunnel()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();

            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            nodeImages.Reverse();
            foreach (var curShape in nodeImages)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
            }
        }

        /// <summary>
        /// Writes the processed composite first, then the renderings. Rendering is unguarded while
        /// each export is guarded. A shape that cannot be rendered ends the export, but a rendering
        /// that cannot be turned into an entry is skipped.
        /// </summary>
        private void ExportArrowRibbon()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();

            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curShape in nodeImages)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the top-level shapes in node order and skips any that throw.
        /// </summary>
        private void ExportOpposingArrows()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes in node order and skips any that throw.
        /// </summary>
        private void ExportConvergingArrows()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes in node order and skips any that throw.
        /// </summary>
        private void ExportDivergingArrows()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes in node order and skips any that throw.
        /// </summary>
        private void ExportAccentedPicture()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// First writes Shapes[1] of each node from the last one down to node 1; the i &gt; 0 bound
        /// excludes node 0. It then writes each node's shapes in order, skipping Shapes[1] for
        /// every node except the first, so each Shapes[1] is written exactly once. Example with
        /// three nodes: N2.S1, N1.S1, then N0's shapes including S1, then N1's and N2's shapes
        /// without S1.
        /// </summary>
        private void ExportCircularPictureCallout()
        {
            for( int i = m_smartArt.Nodes.Count - 1; i > 0; i-- )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[1]));
            }

            foreach (var curNode in m_smartArt.Nodes)
            {
                for( int i = 0; i < curNode.Shapes.Count; i++ )
                {
                    if (i == 1 && curNode.Position != 0)
                        continue;
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
        }

        #region ExportSnapshotPictureList
        /// <summary>
        /// Adds up to two renderings for node nPosition: Shapes[0], plus Shapes[2] only when the
        /// node has a level-1 child. For node 1 the two are added in the opposite order, with
        /// Shapes[2] first.
        /// </summary>
        private void ExportSnapshotPictureListBackShapes( int nPosition, List<Bitmap> nodeImages )
        {
            ISmartArtShape addShape = GetSubShape(nPosition);
            if( nPosition == 1 )
            {
                if (addShape != null)
                    nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[2], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[0], ExporterUtils.nScaleFactor));
            }
            else
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[0], ExporterUtils.nScaleFactor));
                if (addShape != null)
                    nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[2], ExporterUtils.nScaleFactor));
            }
        }

        /// <summary>
        /// Always adds three renderings. With a child it adds Shapes[3], Shapes[1] and the child's
        /// first shape. Without a child it adds Shapes[4], Shapes[1] and a 100x100 image from
        /// ImageUtils.GetBlankImage in the child's place, so every main group has the same length.
        /// </summary>
        private void ExportSnapshotPictureListMainShapes(int nPosition, List<Bitmap> nodeImages)
        {
            ISmartArtShape addShape = GetSubShape(nPosition);
            if ( addShape != null )
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[3], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[1], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(addShape, ExporterUtils.nScaleFactor));
            }
            else
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[4], ExporterUtils.nScaleFactor));
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[nPosition].Shapes[1], ExporterUtils.nScaleFactor));
                nodeImages.Add(ImageUtils.GetBlankImage(100, 100));
            }
        }

        /// <summary>
        /// Interleaves back groups and main groups for up to six top-level nodes in a fixed order:
        /// back 1, back 0, back 2, main 0, back 3, main 1, back 4, main 2, back 5, main 3, main 4,
        /// main 5. Each group is present only if its node exists, and nodes past index 5 are not
        /// exported. Example with two nodes: back 1, back 0, main 0, main 1.
        /// </summary>
        private void ExportSnapshotPictureList()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            if (m_smartArt.Nodes.Count >= 2)
            {
                ExportSnapshotPictureListBackShapes(1, nodeImages);
            }
            // This call has no count check, so an empty diagram throws on Nodes[0].
            ExportSnapshotPictureListBackShapes(0, nodeImages);
            if (m_smartArt.Nodes.Count >= 3)
            {
                ExportSnapshotPictureListBackShapes(2, nodeImages);
            }
            ExportSnapshotPictureListMainShapes(0, nodeImages);
            if (m_smartArt.Nodes.Count >= 4)
            {
                ExportSnapshotPictureListBackShapes(3, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 2)
            {
                ExportSnapshotPictureListMainShapes(1, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 5)
            {
                ExportSnapshotPictureListBackShapes(4, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 3)
            {
                ExportSnapshotPictureListMainShapes(2, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 6)
            {
                ExportSnapshotPictureListBackShapes(5, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 4)
            {
                ExportSnapshotPictureListMainShapes(3, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 5)
            {
                ExportSnapshotPictureListMainShapes(4, nodeImages);
            }
            if (m_smartArt.Nodes.Count >= 6)
            {
                ExportSnapshotPictureListMainShapes(5, nodeImages);
            }
            // Exports every bitmap, including the blank placeholders, with blank images allowed,
            // and skips failures.
            foreach (var curShape in nodeImages)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape, true));
                }
                catch { }
            }
        }
        #endregion // ExportSnapshotPictureList

        /// <summary>
        /// Splits each node's shapes at Shapes.Count - (Position + 2). The first pass writes the
        /// leading shapes of every node, and the second writes the trailing Position + 2 shapes of
        /// every node. Example: a node at Position 1 with five shapes writes S0 and S1 in the first
        /// pass and S2, S3, S4 in the second. A node needs at least Position + 2 shapes, or the
        /// second loop starts at a negative index.
        /// </summary>
        private void ExportSpiralPicture()
        {
            foreach ( var curNode in m_smartArt.Nodes)
            {
                int nIdxCur = curNode.Position + 2;
                for( int i = 0; i < curNode.Shapes.Count - nIdxCur; i++ )
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                }
            }
            foreach( var curNode in m_smartArt.Nodes )
            {
                int nStart = curNode.Position + 2;
                for( int i = curNode.Shapes.Count - nStart; i < curNode.Shapes.Count; i++ )
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                }
            }
        }

        /// <summary>
        /// For each top-level node, writes Shapes[0], Shapes[1], the first level-1 child inside a
        /// try, and then Shapes[2]. Only the child call is guarded.
        /// </summary>
        private void ExportCaptionedPictures()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                for (int i = 0; i < 2; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(curNode.Position));
                }
                catch { }
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[2]));
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node and skips any that throw.
        /// </summary>
        private void ExportBendingPictureCaption()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node and skips any that throw.
        /// </summary>
        private void ExportBendingPictureSemiTransparentText()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node and skips any that throw.
        /// </summary>
        private void ExportBendingPictureBlocks()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node and skips any that throw.
        /// </summary>
        private void ExportBendingPictureCaptionList()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// For each top-level node, writes Shapes[1], then its first child inside a try, then
        /// Shapes[0].
        /// </summary>
        private void ExportTitledPictureBlocks()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[1]));
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(curNode.Position));
                }
                catch { }
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node with failures skipped.
        /// </summary>
        private void ExportPictureGrid()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node with failures skipped.
        /// </summary>
        private void ExportPictureAccentBlocks()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the own shapes of each top-level node with failures skipped.
        /// </summary>
        private void ExportAlternatingPictureCircles()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// For each node, writes Shapes[0], Shapes[1] and then its first child. If the child
        /// attempt throws, the node's Shapes[2] is written in its place with blank images allowed,
        /// and numShape moves on so the final entry is Shapes[3]. Otherwise the final entry is
        /// Shapes[2].
        /// </summary>
        private void ExportTitlePictureLineup()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                int numShape = 0;
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[numShape++]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[numShape++]));
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(curNode.Position));
                }
                catch
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[numShape++], true));
                }
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[numShape++]));
            }
        }

        /// <summary>
        /// Writes every top-level shape in order with no try.
        /// </summary>
        private void ExportPictureLineup()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
            }
        }

        /// <summary>
        /// Writes every top-level shape in order with no try.
        /// </summary>
        private void ExportFramedTextPicture()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape in order with no try.
        /// </summary>
        private void ExportHexagonCluster()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
            }
        }

        /// <summary>
        /// First writes the Shapes[0] of every node below the top level, rendered in AllNodes order
        /// and written in reverse. It then writes every node's remaining shapes with blank images
        /// allowed, leaving out those first shapes, so each shape appears once.
        /// </summary>
        private void ExportCirclePictureHierarchy()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    nodeImages.Add(ExporterUtils.ToBitmap(curNode.Shapes[0], ExporterUtils.nScaleFactor));
                }
            }
            nodeImages.Reverse();
            foreach (var curNode in nodeImages)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curNode));
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                // Keeps every shape of a top-level node, and every shape except index 0 of a
                // deeper node.
                for (int i = 0; i < curNode.Shapes.Count; i++)
                    if( curNode.Level <= 0 || i != 0 )
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i], true));
            }
        }

        /// <summary>
        /// Writes every top-level shape in order, unguarded.
        /// </summary>
        private void ExportBasicCycle()
        {
            foreach( var curNode in m_smartArt.Nodes )
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape in order, unguarded.
        /// </summary>
        private void ExportTextCycle()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape in order, unguarded.
        /// </summary>
        private void ExportBlockCycle()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape in order, unguarded.
        /// </summary>
        private void ExportNondirectionalCycle()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// The node at Position 0 writes only Shapes[1] and then Shapes[0], and the continue skips
        /// its other shapes. Every other node writes all of its shapes.
        /// </summary>
        private void ExportContinuousCycle()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                if( curNode.Position == 0 )
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[1]));
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                    continue;
                }
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape in order, unguarded.
        /// </summary>
        private void ExportMultidirectionalCycle()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                }
            }
        }

        /// <summary>
        /// Writes each node's shapes from last to first with failures skipped. The entries are
        /// collected first and appended afterwards, which gives the same order as appending them
        /// directly.
        /// </summary>
        private void ExportSegmentedCycle()
        {
            List<XmlNode> nodeImages = new List<XmlNode>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                for ( int i = curNode.Shapes.Count - 1; i >= 0; i-- )
                {
                    try
                    {
                        nodeImages.Add(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
            foreach( var curNode in nodeImages )
                m_rootNode.AppendChild(curNode);
        }

        /// <summary>
        /// Writes the top-level shapes with failures skipped.
        /// </summary>
        private void ExportBasicPie()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// First writes Shapes[1] of every level-1 node, walking AllNodes backwards. Then, walking
        /// forwards, it writes every shape of the level-0 nodes and Shapes[0] of the level-1 nodes,
        /// ignoring deeper levels. Every call is guarded.
        /// </summary>
        private void ExportRadialCycle()
        {
            for (int i = m_smartArt.AllNodes.Count - 1; i >= 0; i--)
            {
                var curNode = m_smartArt.AllNodes[i];
                if (curNode.Level != 1)
                    continue;
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[1]));
                }
                catch { }
            }
            foreach (var curNode in m_smartArt.AllNodes)
            {
                switch( curNode.Level )
                {
                    case 0:
                        foreach (var curShape in curNode.Shapes)
                        {
                            try
                            {
                                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                            }
                            catch { }
                        }
                        break;
                    case 1:
                        try
                        {
                            m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                        }
                        catch { }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1 with failures skipped.
        /// </summary>
        private void ExportBasicRadial()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 1)
                    continue;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1 with failures skipped.
        /// </summary>
        private void ExportDivergingRadial()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 1)
                    continue;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1 with failures skipped.
        /// </summary>
        private void ExportRadialVenn()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 1)
                    continue;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Renders the first child of top-level nodes 2, 3, 1 and 0 in that order, then every
        /// top-level shape, skipping anything missing or failing. All of these are written first,
        /// and the processed composite is written twice at the end.
        /// </summary>
        private void ExportCycleMatrix()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            try
            {
                levelImages.Add(ExporterUtils.ToBitmap(GetSubShape(2, 1), ExporterUtils.nScaleFactor));
            }
            catch { }
            try
            {
                levelImages.Add(ExporterUtils.ToBitmap(GetSubShape(3, 1), ExporterUtils.nScaleFactor));
            }
            catch { }
            try
            {
                levelImages.Add(ExporterUtils.ToBitmap(GetSubShape(1, 1), ExporterUtils.nScaleFactor));
            }
            catch { }
            try
            {
                levelImages.Add(ExporterUtils.ToBitmap(GetSubShape(0, 1), ExporterUtils.nScaleFactor));
            }
            catch { }
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            foreach (var curNode in levelImages)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curNode));
            }

            // RemoveImages runs after the renderings were saved. createSmartArtElemNodeForBitmap
            // leaves them undisposed, so they can still be used here.
            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1 with failures skipped.
        /// </summary>
        private void ExportRadialCluster()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 1)
                    continue;

                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Renders the top-level shapes, then the shapes of every level-1 node. imgCount marks the
        /// boundary between the two groups, so the two composite copies go between them. Example:
        /// three top-level shapes and two child shapes give three renderings, two composite
        /// entries, then two child renderings.
        /// </summary>
        private void ExportBalance()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            int imgCount = 0;
            foreach( var curNode in m_smartArt.Nodes )
            {
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }
            imgCount = levelImages.Count;
            foreach( var curNode in m_smartArt.AllNodes )
            {
                if (curNode.Level == 1)
                {
                    foreach (var curShape in curNode.Shapes)
                    {
                        try
                        {
                            levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                        }
                        catch { }
                    }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            for( int i = 0; i < imgCount; i++)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(levelImages[i]));

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            for( int i = imgCount; i < levelImages.Count; i++ )
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(levelImages[i]));
        }

        /// <summary>
        /// Writes the processed composite first, then each top-level shape rendering that
        /// succeeded.
        /// </summary>
        private void ExportBasicMatrix()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curNode in levelImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curNode));
        }

        /// <summary>
        /// For each top-level node, writes its first child, then its own shapes, each guarded.
        /// </summary>
        private void ExportBasicPyramid()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(curNode.Position));
                }
                catch { }
                foreach ( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the same child-then-shapes order as ExportBasicPyramid.
        /// </summary>
        private void ExportInvertedPyramid()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                try
                {
                    m_rootNode.AppendChild(CreateSmartArtElemNodeForSubShape(curNode.Position));
                }
                catch { }
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes Shapes[0] of every node from last to first, then every node's remaining shapes
        /// from first to last.
        /// </summary>
        private void ExportBasicTarget()
        {
            for( int i = m_smartArt.Nodes.Count - 1; i >= 0; i-- )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[0]));
            }
            foreach (var curNode in m_smartArt.Nodes)
            {
                for( int i = 1; i < curNode.Shapes.Count; i++ )
                    m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
            }
        }

        /// <summary>
        /// Writes the top-level shapes with failures skipped.
        /// </summary>
        private void ExportBasicVenn()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes with failures skipped.
        /// </summary>
        private void ExportBubblePictureList()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of every node at every level with failures skipped.
        /// </summary>
        private void ExportCircleRelationship()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of every node at every level with failures skipped.
        /// </summary>
        private void ExportConvergingRadial()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the same composite-first order as ExportBasicMatrix.
        /// </summary>
        private void ExportCounterbalanceArrows()
        {
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curNode in levelImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curNode));
        }

        /// <summary>
        /// Writes the processed composite 1 + (4 - node count) times when there are fewer than four
        /// top-level nodes and once otherwise, then the shape renderings. Example: two nodes give
        /// three composite entries, and five nodes give one, since the loop does not run for a
        /// negative count.
        /// </summary>
        private void ExportGridMatrix()
        {
            int nRmCols = 4 - m_smartArt.Nodes.Count;
            List<Bitmap> levelImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        levelImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, levelImages);

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            for( int i = 0; i < nRmCols; i++ )
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var curNode in levelImages)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curNode));
        }

        /// <summary>
        /// First writes the Shapes[0] of every node below the top level, in reverse. Then each node
        /// in AllNodes writes the three shapes at offset + 1, offset + 2 and offset, where offset
        /// is 1 below the top level. So top-level nodes give S1, S2, S0 and the others give S2, S3,
        /// S1. Top-level nodes need three shapes and the others four, since nothing is guarded.
        /// </summary>
        private void ExportHalfCircleOrganizationChart()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[nOffset + 1]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[nOffset + 2]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[nOffset]));
            }
        }

        /// <summary>
        /// Uses the same reversed first part, then writes two shapes per node: S0 and S1 for
        /// top-level nodes, S1 and S2 for the others. Further shapes are not exported.
        /// </summary>
        private void ExportHierarchy()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[nOffset]));
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[nOffset+1]));
            }
        }

        /// <summary>
        /// Writes all shapes of every node at every level with failures skipped.
        /// </summary>
        private void ExportHorizontalHierarchy()
        {
            foreach (var curNode in m_smartArt.AllNodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// First writes Shapes[0] of the top-level nodes from the last down to index 1. Then it
        /// writes every shape of the first top-level node and of all its descendants at any level,
        /// each guarded.
        /// </summary>
        private void ExportLabeledHierarchy()
        {
            for( int i = m_smartArt.Nodes.Count - 1; i > 0; i-- )
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[0]));
            }

            // The counter starts at 0, so the first level-0 node makes it 1 and the second makes
            // it 2 and ends the scan. Here it counts nodes rather than indices.
            int nOutPosition = 0;
            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOutPosition += curNode.Level == 0 ? 1 : 0;
                if (nOutPosition > 1)
                    break;
                foreach( var curShape in curNode.Shapes )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the same order as ExportLabeledHierarchy.
        /// </summary>
        private void ExportHorizontalLabeledHierarchy()
        {
            for (int i = m_smartArt.Nodes.Count - 1; i > 0; i--)
            {
                m_rootNode.AppendChild(createSmartArtElemNodeForShape(m_smartArt.Nodes[i].Shapes[0]));
            }

            int nOutPosition = 0;
            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOutPosition += curNode.Level == 0 ? 1 : 0;
                if (nOutPosition > 1)
                    break;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Renders every level-1 shape under the first top-level node, then adds node 0's Shapes[0]
        /// as the last item in the list. All items except that last one are written first.
        /// Composite copies then pad the entry count up to four, and node 0's shape is written
        /// last.
        /// </summary>
        private void ExportTitledMatrix()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            int nOutPosition = 0;
            foreach (var curNode in m_smartArt.AllNodes)
            {
                nOutPosition += curNode.Level == 0 ? 1 : 0;
                if (nOutPosition > 1)
                    break;
                if (curNode.Level == 1)
                {
                    foreach (var curShape in curNode.Shapes)
                    {
                        try
                        {
                            nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                        }
                        catch { }
                    }
                }
            }

            nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[0].Shapes[0], ExporterUtils.nScaleFactor));

            for ( int i = 0; i < nodeImages.Count - 1; i++)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(nodeImages[i]));
                }
                catch { }
            }

            // On a fresh instance, ChildNodes includes the whole-diagram Image added by
            // ExportSmartArt, hence the -1; the result is how many entries are still needed to
            // reach four. Example: after three child renderings the root has 4 children, so one
            // composite copy is added. Renderings that failed to export lower the count and raise
            // the padding.
            int nCount = 4 - (m_rootNode.ChildNodes.Count - 1);
            if (nCount > 0)
            {
                Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
                ImageUtils.RemoveImages(all, nodeImages);

                for (int i = 0; i < nCount; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            }

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(nodeImages[nodeImages.Count - 1]));
        }

        /// <summary>
        /// Writes the top-level shapes with failures skipped.
        /// </summary>
        private void ExportStackedVenn()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes every top-level shape rendering, then pads with composite copies toward a target
        /// set by the top-level node count: 1 for one node, 4 for two to four, and 9 for five to
        /// nine. The padding is the target minus the node count, not minus the entries written.
        /// Example: three nodes give one copy and six give three. Ten or more keep the default of 1
        /// and get no padding.
        /// </summary>
        private void ExportSegmentedPyramid()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            foreach (var curShape in nodeImages)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(curShape));
                }
                catch { }
            }

            int nCount = 1;
            if (m_smartArt.Nodes.Count == 1)
                nCount = 1;
            else if (m_smartArt.Nodes.Count >= 2 && m_smartArt.Nodes.Count <= 4)
                nCount = 4;
            else if (m_smartArt.Nodes.Count >= 5 && m_smartArt.Nodes.Count <= 9)
                nCount = 9;
            nCount -= m_smartArt.Nodes.Count;
            if (nCount > 0)
            {
                Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
                ImageUtils.RemoveImages(all, nodeImages);

                for (int i = 0; i < nCount; i++)
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            }
        }

        /// <summary>
        /// The list holds Shapes[0] of every node from last to first, then, for each node,
        /// Shapes[1] and its first child's rendering when that succeeds. The first n items, the
        /// reversed Shapes[0] renderings, are written, then the composite, then the rest. Those
        /// first n renderings are unguarded, so the split at Nodes.Count always falls right after
        /// them.
        /// </summary>
        private void ExportRadialList()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            for( int i = m_smartArt.Nodes.Count - 1; i >= 0; i-- )
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[i].Shapes[0], ExporterUtils.nScaleFactor));
            }

            for (int i = 0; i < m_smartArt.Nodes.Count; i++)
            {
                nodeImages.Add(ExporterUtils.ToBitmap(m_smartArt.Nodes[i].Shapes[1], ExporterUtils.nScaleFactor));
                try
                {
                    nodeImages.Add(ExporterUtils.ToBitmap(GetSubShape(i, 1), ExporterUtils.nScaleFactor));
                }
                catch { }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);

            for (int i = 0; i < m_smartArt.Nodes.Count; i++)
                m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(nodeImages[i]));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            for (int i = m_smartArt.Nodes.Count; i < nodeImages.Count; i++)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(nodeImages[i]));
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the composite, then each shape rendering (guarded), then three more composite
        /// copies at the end.
        /// </summary>
        private void ExportPlusandMinus()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();

            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach( var curShape in curNode.Shapes )
                {
                    nodeImages.Add( ExporterUtils.ToBitmap( curShape, ExporterUtils.nScaleFactor ) );
                }
            }
            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var node in nodeImages)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(node));
                }
                catch { }
            }

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
        }

        /// <summary>
        /// First writes the Shapes[0] of every node below the top level, in reverse AllNodes order.
        /// Then it writes every node's shapes, starting at index 0 for top-level nodes and at index
        /// 1 for the others, so no shape is written twice. Only the second part is guarded.
        /// </summary>
        private void ExportOrganizationChart()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                for (int i = nOffset; i < curNode.Shapes.Count; i++ )
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Renders each node's first child, skipping those that are missing or fail, then every
        /// top-level shape. The composite is written twice, followed by all the renderings.
        /// </summary>
        private void ExportOpposingIdeas()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                try
                {
                    nodeImages.Add(ExporterUtils.ToBitmap(GetSubShape(curNode.Position, 1), ExporterUtils.nScaleFactor));
                }
                catch { }
            }
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                    }
                    catch { }
                }
            }

            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));

            foreach (var node in nodeImages)
                try { m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(node)); }
                catch { }
        }

        /// <summary>
        /// Uses the same selection and order as ExportOrganizationChart.
        /// </summary>
        private void ExportHorizontalMultiLevelHierarchy()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                for (int i = nOffset; i < curNode.Shapes.Count; i++)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the same selection and order as ExportOrganizationChart.
        /// </summary>
        private void ExportHorizontalOrganizationChart()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                for (int i = nOffset; i < curNode.Shapes.Count; i++)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes the top-level shapes with failures skipped.
        /// </summary>
        private void ExportLinearVenn()
        {
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the same selection and order as ExportOrganizationChart.
        /// </summary>
        private void ExportNameandTitleOrganizationChart()
        {
            List<XmlNode> candidateNodes = new List<XmlNode>();
            foreach (var curNode in m_smartArt.AllNodes)
            {
                if (curNode.Level > 0)
                {
                    candidateNodes.Add(createSmartArtElemNodeForShape(curNode.Shapes[0]));
                }
            }
            candidateNodes.Reverse();
            foreach (var curNode in candidateNodes)
            {
                m_rootNode.AppendChild(curNode);
            }

            foreach (var curNode in m_smartArt.AllNodes)
            {
                int nOffset = curNode.Level > 0 ? 1 : 0;
                for (int i = nOffset; i < curNode.Shapes.Count; i++)
                {
                    try
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curNode.Shapes[i]));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Writes all shapes of the nodes at levels 0 and 1, unguarded, and ignores deeper levels.
        /// </summary>
        private void ExportNestedTarget()
        {
            foreach( var curNode in m_smartArt.AllNodes )
            {
                if (curNode.Level <= 1)
                {
                    foreach (var curShape in curNode.Shapes)
                    {
                        m_rootNode.AppendChild(createSmartArtElemNodeForShape(curShape));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the shape renderings first (guarded) and the composite twice at the end, the
        /// opposite of ExportBasicMatrix's order.
        /// </summary>
        private void ExportReverseList()
        {
            List<Bitmap> nodeImages = new List<Bitmap>();
            foreach (var curNode in m_smartArt.Nodes)
            {
                foreach (var curShape in curNode.Shapes)
                {
                    nodeImages.Add(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor));
                }
            }
            Bitmap all = ExporterUtils.ToBitmap(m_smartArt, ExporterUtils.nScaleFactor);
            ImageUtils.RemoveImages(all, nodeImages);
            foreach (var node in nodeImages)
            {
                try
                {
                    m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(node));
                }
                catch { }
            }

            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
            m_rootNode.AppendChild(createSmartArtElemNodeForBitmap(all));
        }

        /// <summary>
        /// Saves each top-level shape to a file named from the node index and shape index, such as
        /// 0_2.png, and adds no XML. The name is concatenated directly to m_szOutFolder, so the
        /// folder string needs a trailing separator for the file to land inside it. shapeIdx
        /// advances only after a successful save, so after a failure the next shape takes the
        /// failed one's number.
        /// </summary>
        private void ExportAllNodesTesterRes()
        {
            int nodeIdx = 0;
            foreach (var curNode in m_smartArt.Nodes)
            {
                int shapeIdx = 0;
                foreach (var curShape in curNode.Shapes)
                {
                    try
                    {
                        Bitmap outBmp;
                        ImageUtils.CropTransparency(ExporterUtils.ToBitmap(curShape, ExporterUtils.nScaleFactor), out outBmp, true);
                        StringBuilder opName = new StringBuilder();
                        opName.AppendFormat("{0}{1}_{2}.png", m_szOutFolder, nodeIdx, shapeIdx);
                        outBmp.Save(opName.ToString());
                        shapeIdx++;
                    }
                    catch { }
                }
                nodeIdx++;
            }
        }
    }
}
