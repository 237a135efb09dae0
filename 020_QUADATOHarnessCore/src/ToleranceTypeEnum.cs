/*
 * Two tolerance kinds; Absolute is 0 and therefore the default.
 */
namespace QUADATO.Harness.Core
{
    public enum ToleranceTypeEnum { Absolute, Relative }
}
