/*
 * Lists slide kinds numbered from zero: master 0, layout 1, normal 2.
 */
namespace AsposeHoster
{
    public enum InternalSlidetype
    {
        kSlideType_Master = 0,
        kSlideType_Layout,
        kSlideType_Normal
    }
}
