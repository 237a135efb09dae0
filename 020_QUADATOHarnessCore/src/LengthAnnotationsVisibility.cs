namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Explicit values 0 to 2 stay fixed even if members are reordered.
    /// </summary>
    public enum LengthAnnotationsVisibility { 
        /// <summary>Signifies that length annotations of all wires should be visible</summary>
        Always = 0,
        /// <summary>Signifies that length annotations of fixed length wires only should be visible</summary>
        FixedLengthsOnly = 1,
        /// <summary>Signifies that length annotations of all wires should be invisible</summary>
        Never = 2,
        // Appended for 025's control paths (length annotations only on lengths that are not fixed):
        NonFixed = 3

    }
}
