namespace QUADATO.Harness.Core.Constants
{
    using System;

    /// <summary>
    /// The two category strings below must keep their exact values, since other tools read the same
    /// variables.
    /// </summary>
    public static class Constants
    {
        // WARNING! Do not change the following two constants! They specify
        //          Mechanical technology variables and their values that must stay
        //          consistent with QUADATO Electric P8 functionality.
        /// <summary>
        /// Placement options index
        /// </summary>
        public const string PlacementOptionsCategory = "Placement_options";
        /// <summary>
        /// Coordinate system index
        /// </summary>
        public const string CoordinateSystemCategory = "Coordinate_system";

        /// <summary>
        /// String representation of empty GUID
        /// </summary>
        public static readonly string EmptyGuid = Guid.Empty.ToString("N");

        /// <summary>
        /// Default 1900 date
        /// </summary>
        public static readonly DateTime Default1900DateTime = new DateTime(year: 1900, month: 1, day: 1);
    }
}
