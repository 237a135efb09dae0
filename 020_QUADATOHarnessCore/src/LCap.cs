/*
 * Four line-end cap styles, None through Mitre, with values 0 to 3 in order.
 */
namespace QUADATO.Harness.Core
{
    public enum LCap {None,Square,Round,Mitre}
}
