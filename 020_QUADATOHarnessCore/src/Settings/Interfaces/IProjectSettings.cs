namespace QUADATO.Harness.Core.Settings.Interfaces
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Clone comes from ICloneable and returns object, so the result needs a cast.
    /// </summary>
    public interface IProjectSettings : ICloneable
    {
        string ActualLibraryCnn { get; set; }

        List<string> LibraryConnections { get; set; }

        UnitSettings Units { get; set; }

        /// <summary>The hatch of cable bundles that older projects saved (025's nailboard reads it).</summary>
        Common.SegHatchConfig Obsolete_DefaultHatchStyle { get; }

        bool Obsolete_AdaptHatchColor { get; }
    }
}
