namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents bom Type
    /// </summary>
    public enum ReportType
    {

        /// <summary>
        /// Zero is the enum default, so an unset report type reads as Unknown. Values 2 and 7 are
        /// unused.
        /// </summary>
        Unknown = 0,
        /// <remarks/>
        Wire = 1,
        /// <remarks/>
        SurfaceProtection = 3,
        /// <remarks/>
        Cable = 4,
        /// <remarks/>
        LeadingPart = 5,

        /// <summary>
        /// Represent Special component, 
        /// </summary>
        SpecialComponent = 6,

        /// <remarks/>
        Connector = 8,
        /// <remarks/>
        Pin = 9,
        /// <remarks/>
        CableSubPart = 10,

        /// <remarks/>
        Assembly = 11,
        /// <remarks/>
        AssemblySubpart = 12,
        ///<remarks/>
        AttachedPart = 13,


        /// <summary>
        /// Material and Item start at 100, apart from the part-kind values below 14.
        /// </summary>
        Material = 100,

        /// <remarks/>
        Item = 101,
    }
}
