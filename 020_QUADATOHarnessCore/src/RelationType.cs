namespace QUADATO.Harness.Core
{
    public enum RelationType
    {
        /// <summary>
        /// Values start at 5 and skip 29; no member is 0, so default(RelationType) matches no name.
        /// </summary>
        Temporary = 5,
        Clipped = 6,
        TransferOccurrence = 7,
        Linked = 8,
        ControlPoint = 9,
        Occurrence = 10,
        Renderable = 11,
        Document = 12,
        Pin = 13,
        PartOf = 14,
        Attached = 15,
        EndPoint = 16,
        Bundle = 17,
        Node = 18,
        VirtualPin = 19,
        Wire = 20,
        Harness = 21,
        VirtualPath = 22,
        Cable = 23,
        LeadingPath = 24,
        PositionConstrain = 25, //used for fixing relative position of one harness to another
        SurfaceProtection = 26,
        ConnectionPin = 27, //reserved, not to be used
        BundleCondShield = 28, //reserved, not to be used
        ReportEntry = 30,
        HookedUp = 31,
        ActiveDimension = 32,
        ComplexEntity = 33,
        Pattern = 34,
        PatternReference = 35,
        MaterialReference = 36,
        Constraint = 37,
        CableUnit = 38,
        CpathSegment = 39,
        TerminalStrip = 40,
        AccessoryGraphical = 41,
        /// <summary>
        /// With no explicit value BomMaster is 42, one past AccessoryGraphical; inserting a member
        /// before it shifts that number.
        /// </summary>
        BomMaster 
    }
}
