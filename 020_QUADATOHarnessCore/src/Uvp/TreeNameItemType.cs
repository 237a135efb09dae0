/*
 * Tree name item kinds: Root, Separator and UvProperty, numbered zero to two in declaration order.
 */
namespace QUADATO.Harness.Core.Uvp
{
    public enum TreeNameItemType
    {
        Root,
        Separator,
        UvProperty
    }
}
