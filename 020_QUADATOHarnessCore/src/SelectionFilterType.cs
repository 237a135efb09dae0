namespace QUADATO.Harness.Core
{
    /// <summary>
    /// No member is 0, so an empty filter has no name and prints as 0.
    /// </summary>
    [System.Flags]
    public enum SelectionFilterType
    {
        Type                = 0x0001, //Dependent to the RelationType
        Renderable          = 0x0002, //If the BaseItem is Renderable or is not Renderable 
        VirtualType         = 0x0004, //Dependent to the RelationType
        DisabledActions     = 0x0008, //Only the selected item is included / CommandHandling will only consider commands supported by this item
        Interface           = 0x0010, //Filtering the by interface that is implemented.
        // Appended for 017 (OpD3DSelectInstance, Cmd3DPattern, ...): filtering by the instance list.
        Instance            = 0x0020,
        /// <summary>
        /// Bits 0x0040 to 0x0100 are unused; Custom, Negative and MultiType sit above that gap.
        /// </summary>
        Custom              = 0x0200,
        Negative            = 0x0400,
        MultiType           = 0x0800
    }
}
