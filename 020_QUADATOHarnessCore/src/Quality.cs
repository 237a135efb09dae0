/*
 * Five levels with values 0 to 4; a numeric cast to the Before_HpD_23 Quality does not line up,
 * because Worst is 0 here and 20 there.
 */
namespace QUADATO.Harness.Core
{
    public enum Quality {Worst, Low, Standard, High, Best}
}
