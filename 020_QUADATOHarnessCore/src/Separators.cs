/*
 * The C# literal "\\" is one backslash character, placed between a connectable part and a pin.
 */
namespace QUADATO.Harness.Core
{
    public static class Separators 
    {
        public const string SeparatorBetweenConnectablePartAndPin = "\\";
    }
}
