/*
 * Three rim styles, None, Line and Twist; None is 0 and therefore the default.
 */
namespace QUADATO.Harness.Core
{
    public enum RimStyle
    {
        None,
        Line,
        Twist
    }
}
