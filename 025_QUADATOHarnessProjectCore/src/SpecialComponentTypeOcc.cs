/*
 * Lists special component kinds; zero means Unset.
 */
namespace QUADATO.Harness.ProjectCore
{
    public enum SpecialComponentTypeOcc
    {
        /// <summary>
        /// Splice is 1 and Light is 5.
        /// </summary>
        Unset = 0, Splice, Resistor, Capacitor, Fuse, Light
    }
}
