/*
 * Lists internal shape kinds as an enum of consecutive integers.
 */
namespace AsposeHoster
{
    public enum InternalShapetype
    {
        /// <summary>
        /// Later members count up implicitly, so kShapeTypeHTMLShape is 8.
        /// </summary>
        kShapeTypeSmartArt = 0,
        kShapeTypeTable,
        kShapeTypeGroupShape,
        kShapeTypeAutoShape,
        kShapeTypeMathEquation,
        kShapeTypeFillWithRotationOff,
        kShapeTypeGradientFillWithPathTypeGradient,
        kShapeTypeFillWithMetaFile,
        kShapeTypeHTMLShape
    };
}
