// Stand-in for Aspose.Slides SmartArt: the diagram's nodes come from its data part, their shapes
// from its drawing part, and the layout from its layout part's id.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Dgm = DocumentFormat.OpenXml.Drawing.Diagrams;
using Dsp = DocumentFormat.OpenXml.Office.Drawing;

namespace Aspose.Slides.SmartArt
{
    public enum SmartArtLayoutType
    {
        AccentProcess, AccentedPicture, AlternatingFlow, AlternatingHexagons, AlternatingPictureBlocks,
        AlternatingPictureCircles, ArrowRibbon, AscendingPictureAccentProcess, Balance, BasicBendingProcess,
        BasicBlockList, BasicChevronProcess, BasicCycle, BasicMatrix, BasicPie, BasicProcess, BasicPyramid,
        BasicRadial, BasicTarget, BasicTimeline, BasicVenn, BendingPictureAccentList, BendingPictureBlocks,
        BendingPictureCaption, BendingPictureCaptionList, BendingPictureSemiTranparentText, BlockCycle,
        BubblePictureList, CaptionedPictures, ChevronList, CircleAccentTimeline, CircleArrowProcess,
        CirclePictureHierarchy, CircleRelationship, CircularBendingProcess, CircularPictureCallout,
        ClosedChevronProcess, ContinuousArrowProcess, ContinuousBlockProcess, ContinuousCycle,
        ContinuousPictureList, ConvergingArrows, ConvergingRadial, CounterbalanceArrows, CycleMatrix,
        DescendingBlockList, DescendingProcess, DetailedProcess, DivergingArrows, DivergingRadial, Equation,
        FramedTextPicture, Funnel, Gear, GridMatrix, GroupedList, HalfCircleOrganizationChart, HexagonCluster,
        Hierarchy, HierarchyList, HorizontalBulletList, HorizontalHierarchy, HorizontalLabeledHierarchy,
        HorizontalMultiLevelHierarchy, HorizontalOrganizationChart, HorizontalPictureList, IncreasingArrowsProcess,
        IncreasingCircleProcess, InvertedPyramid, LabeledHierarchy, LinearVenn, LinedList, MultidirectionalCycle,
        NameandTitleOrganizationChart, NestedTarget, NondirectionalCycle, OpposingArrows, OpposingIdeas,
        OrganizationChart, PhasedProcess, PictureAccentBlocks, PictureAccentList, PictureAccentProcess,
        PictureCaptionList, PictureGrid, PictureLineup, PictureStrips, PieProcess, PlusandMinus, ProcessArrows,
        ProcessList, PyramidList, RadialCluster, RadialCycle, RadialList, RadialVenn, RandomToResultProcess,
        RepeatingBendingProcess, ReverseList, SegmentedCycle, SegmentedProcess, SegmentedPyramid, SnapshotPictureList,
        SpiralPicture, SquareAccentList, StackedList, StackedVenn, StaggeredProcess, StepDownProcess, StepUpProcess,
        SubStepProcess, TableHierarchy, TableList, TargetList, TextCycle, TitledMatrix, TitledPictureAccentList,
        TitledPictureBlocks, TitlePictureLineup, TrapezoidList, UpwardArrow, VerticalAccentList, VerticalArrowList,
        VerticalBendingProcess, VerticalBlockList, VerticalBoxList, VerticalBulletList, VerticalChevronList,
        VerticalCircleList, VerticalCurvedList, VerticalEquation, VerticalPictureAccentList, VerticalPictureList,
        VerticalProcess, Custom
    }

    public interface ISmartArtShape : IShape
    {
    }

    /// <summary>
    /// One shape of the diagram's drawing; its offsets count from the graphic frame's.
    /// </summary>
    public class SmartArtShape : Shape, ISmartArtShape
    {
        internal string m_modelId;

        internal SmartArtShape(Presentation pres, Dsp.Shape shape, PointF origin)
            : base(pres, shape.ShapeProperties?.GetFirstChild<DocumentFormat.OpenXml.Drawing.Transform2D>(), origin)
        {
            m_modelId = shape.ModelId?.Value;
        }
    }

    /// <summary>
    /// Holds only level, position and shapes, all read-only, while the library's node also has its
    /// text, its child nodes and an assistant flag, and can be moved or removed.
    /// </summary>
    public class SmartArtNode
    {
        public int Level { get; }

        /// <summary>
        /// Index among the node's siblings.
        /// </summary>
        public int Position { get; }

        public IReadOnlyList<ISmartArtShape> Shapes { get; }

        internal SmartArtNode(int nLevel, int nPosition, IReadOnlyList<ISmartArtShape> shapes)
        {
            Level = nLevel;
            Position = nPosition;
            Shapes = shapes;
        }
    }

    public class SmartArt : Shape
    {
        private const string LayoutPrefix = "urn:microsoft.com/office/officeart/";

        /// <summary>
        /// The built-in layouts this stand-in knows by id; any other id reads as Custom.
        /// </summary>
        private static readonly Dictionary<string, SmartArtLayoutType> s_layouts = new Dictionary<string, SmartArtLayoutType>
        {
            { "2005/8/layout/default", SmartArtLayoutType.BasicBlockList },
            { "2005/8/layout/vList2", SmartArtLayoutType.VerticalBulletList },
            { "2005/8/layout/hList1", SmartArtLayoutType.HorizontalBulletList },
            { "2005/8/layout/process1", SmartArtLayoutType.BasicProcess },
            { "2005/8/layout/process5", SmartArtLayoutType.BasicBendingProcess },
            { "2005/8/layout/cycle2", SmartArtLayoutType.BasicCycle },
            { "2005/8/layout/hierarchy1", SmartArtLayoutType.Hierarchy },
            { "2005/8/layout/orgChart1", SmartArtLayoutType.OrganizationChart },
            { "2005/8/layout/hProcess4", SmartArtLayoutType.AlternatingFlow },
            { "2008/layout/AlternatingPictureBlocks", SmartArtLayoutType.AlternatingPictureBlocks },
            { "2008/layout/AlternatingPictureCircles", SmartArtLayoutType.AlternatingPictureCircles },
            { "2008/layout/AscendingPictureAccentProcess", SmartArtLayoutType.AscendingPictureAccentProcess },
            { "2005/8/layout/matrix3", SmartArtLayoutType.BasicMatrix },
            { "2005/8/layout/chart3", SmartArtLayoutType.BasicPie },
            { "2005/8/layout/pyramid1", SmartArtLayoutType.BasicPyramid },
            { "2005/8/layout/hProcess11", SmartArtLayoutType.BasicTimeline },
            { "2005/8/layout/venn1", SmartArtLayoutType.BasicVenn },
            { "2008/layout/BendingPictureBlocks", SmartArtLayoutType.BendingPictureBlocks },
            { "2008/layout/BendingPictureCaption", SmartArtLayoutType.BendingPictureCaption },
            { "2008/layout/BubblePictureList", SmartArtLayoutType.BubblePictureList },
            { "2008/layout/CaptionedPictures", SmartArtLayoutType.CaptionedPictures },
            { "2009/layout/CircleArrowProcess", SmartArtLayoutType.CircleArrowProcess },
            { "2009/3/layout/CircleRelationship", SmartArtLayoutType.CircleRelationship },
            { "2005/8/layout/hProcess9", SmartArtLayoutType.ContinuousBlockProcess },
            { "2005/8/layout/hList7", SmartArtLayoutType.ContinuousPictureList },
            { "2005/8/layout/arrow5", SmartArtLayoutType.ConvergingArrows },
            { "2005/8/layout/arrow3", SmartArtLayoutType.CounterbalanceArrows },
            { "2005/8/layout/cycle4", SmartArtLayoutType.CycleMatrix },
            { "2009/3/layout/BlockDescendingList", SmartArtLayoutType.DescendingBlockList },
            { "2009/3/layout/DescendingProcess", SmartArtLayoutType.DescendingProcess },
            { "2005/8/layout/arrow1", SmartArtLayoutType.DivergingArrows },
            { "2005/8/layout/equation1", SmartArtLayoutType.Equation },
            { "2009/3/layout/FramedTextPicture", SmartArtLayoutType.FramedTextPicture },
            { "2005/8/layout/funnel1", SmartArtLayoutType.Funnel },
            { "2005/8/layout/gear1", SmartArtLayoutType.Gear },
            { "2005/8/layout/matrix2", SmartArtLayoutType.GridMatrix },
            { "2005/8/layout/lProcess2", SmartArtLayoutType.GroupedList },
            { "2008/layout/HexagonCluster", SmartArtLayoutType.HexagonCluster },
            { "2005/8/layout/pList2", SmartArtLayoutType.HorizontalPictureList },
            { "2009/3/layout/IncreasingArrowsProcess", SmartArtLayoutType.IncreasingArrowsProcess },
            { "2008/layout/IncreasingCircleProcess", SmartArtLayoutType.IncreasingCircleProcess },
            { "2005/8/layout/pyramid3", SmartArtLayoutType.InvertedPyramid },
            { "2005/8/layout/target2", SmartArtLayoutType.NestedTarget },
            { "2005/8/layout/arrow4", SmartArtLayoutType.OpposingArrows },
            { "2009/3/layout/OpposingIdeas", SmartArtLayoutType.OpposingIdeas },
            { "2009/3/layout/PhasedProcess", SmartArtLayoutType.PhasedProcess },
            { "2005/8/layout/hList2", SmartArtLayoutType.PictureAccentList },
            { "2005/8/layout/hProcess10", SmartArtLayoutType.PictureAccentProcess },
            { "2009/3/layout/PlusandMinus", SmartArtLayoutType.PlusandMinus },
            { "2005/8/layout/hProcess6", SmartArtLayoutType.ProcessArrows },
            { "2005/8/layout/pyramid2", SmartArtLayoutType.PyramidList },
            { "2009/layout/ReverseList", SmartArtLayoutType.ReverseList },
            { "2005/8/layout/cycle8", SmartArtLayoutType.SegmentedCycle },
            { "2005/8/layout/pyramid4", SmartArtLayoutType.SegmentedPyramid },
            { "2005/8/layout/vProcess5", SmartArtLayoutType.StaggeredProcess },
            { "2005/8/layout/hList3", SmartArtLayoutType.TableList },
            { "2008/layout/TitledPictureBlocks", SmartArtLayoutType.TitledPictureBlocks },
            { "2005/8/layout/hList6", SmartArtLayoutType.TrapezoidList },
            { "2005/8/layout/arrow2", SmartArtLayoutType.UpwardArrow },
            { "2008/layout/VerticalAccentList", SmartArtLayoutType.VerticalAccentList },
            { "2005/8/layout/vList6", SmartArtLayoutType.VerticalArrowList },
            { "2005/8/layout/vList5", SmartArtLayoutType.VerticalBlockList },
            { "2005/8/layout/chevron2", SmartArtLayoutType.VerticalChevronList },
            { "2005/8/layout/vList3", SmartArtLayoutType.VerticalPictureAccentList },
            { "2005/8/layout/vList4", SmartArtLayoutType.VerticalPictureList }
        };

        private readonly List<SmartArtShape> m_shapes;
        private readonly List<SmartArtNode> m_nodes = new List<SmartArtNode>();
        private readonly List<SmartArtNode> m_allNodes = new List<SmartArtNode>();

        /// <summary>
        /// Read-only here, whereas in the library setting Layout changes the diagram's layout.
        /// </summary>
        public SmartArtLayoutType Layout { get; }

        /// <summary>
        /// The top-level nodes.
        /// </summary>
        public IReadOnlyList<SmartArtNode> Nodes => m_nodes;

        /// <summary>
        /// Every node, each child right after its parent and before the parent's next sibling.
        /// </summary>
        public IReadOnlyList<SmartArtNode> AllNodes => m_allNodes;

        internal SmartArt(Presentation pres, SlidePart part, OpenXmlElement xfrm, Dgm.RelationshipIds relIds)
            : base(pres, xfrm)
        {
            string szLayoutId = ((DiagramLayoutDefinitionPart)part.GetPartById(relIds.LayoutPart)).LayoutDefinition.UniqueId?.Value ?? "";
            SmartArtLayoutType layout;
            // A built-in layout whose id is not in the table reads Custom here, while the library
            // reports its actual layout type.
            Layout = szLayoutId.StartsWith(LayoutPrefix) && s_layouts.TryGetValue(szLayoutId.Substring(LayoutPrefix.Length), out layout)
                ? layout : SmartArtLayoutType.Custom;

            Dgm.DataModelRoot model = ((DiagramDataPart)part.GetPartById(relIds.DataPart)).DataModelRoot;
            string szDrawingId = model.Descendants<Dsp.DataModelExtensionBlock>().FirstOrDefault()?.RelId;
            Dsp.Drawing drawing = szDrawingId == null ? null : ((DiagramPersistLayoutPart)part.GetPartById(szDrawingId)).Drawing;
            // Shapes come only from the drawing part saved in the file. When the data model names
            // no drawing, every node gets an empty shape list and the thumbnail stays fully
            // transparent. The library lays out and renders the diagram itself.
            m_shapes = (drawing?.ShapeTree.Elements<Dsp.Shape>() ?? Enumerable.Empty<Dsp.Shape>())
                .Select(s => new SmartArtShape(pres, s, m_bounds.Location))
                .ToList();

            List<Dgm.Point> points = model.PointList.Elements<Dgm.Point>().ToList();
            List<Dgm.Connection> parentOf = (model.ConnectionList?.Elements<Dgm.Connection>() ?? Enumerable.Empty<Dgm.Connection>())
                .Where(c => (c.Type?.InnerText ?? "parOf") == "parOf")
                .OrderBy(c => c.SourcePosition?.Value ?? 0)
                .ToList();
            Dgm.Point doc = points.First(p => p.Type?.InnerText == "doc");
            AddChildren(doc.ModelId.Value, 0, points, parentOf);
        }

        /// <summary>
        /// Adds the node and assistant children of a point in order, each followed by its own
        /// children.
        /// </summary>
        private void AddChildren(string parentId, int nLevel, List<Dgm.Point> points, List<Dgm.Connection> parentOf)
        {
            int nPosition = 0;
            foreach (Dgm.Connection cxn in parentOf.Where(c => c.SourceId?.Value == parentId))
            {
                Dgm.Point child = points.FirstOrDefault(p => p.ModelId.Value == cxn.DestinationId?.Value);
                string szType = child?.Type?.InnerText ?? "node";
                if (child == null || (szType != "node" && szType != "asst"))
                    continue;

                // The drawing's shapes carry the model ids of the presentation points made for the
                // node, which name the node in presAssocID.
                HashSet<string> ids = new HashSet<string>(points
                    .Where(p => p.PropertySet?.PresentationElementId?.Value == child.ModelId.Value)
                    .Select(p => p.ModelId.Value)) { child.ModelId.Value };
                SmartArtNode node = new SmartArtNode(nLevel, nPosition++, m_shapes.Where(s => ids.Contains(s.m_modelId)).ToList<ISmartArtShape>());
                m_allNodes.Add(node);
                if (nLevel == 0)
                    m_nodes.Add(node);
                AddChildren(child.ModelId.Value, nLevel + 1, points, parentOf);
            }
        }

        internal override IEnumerable<RectangleF> GetAreas()
        {
            return m_shapes.Select(s => s.m_bounds);
        }
    }
}
