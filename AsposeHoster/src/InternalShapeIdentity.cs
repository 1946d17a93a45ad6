namespace AsposeHoster
{
    /// <summary>
    /// Identifies a shape by its slide number, slide type and ID, and by its own number, shape type
    /// and string ID.
    /// </summary>
    public class InternalShapeIdentity
    {
        public int slideNumber;
        public InternalSlidetype slideType;
        public int slideID;
        public int shapeNumber;
        public InternalShapetype type;
        public string shapeID;
    }
    
}
