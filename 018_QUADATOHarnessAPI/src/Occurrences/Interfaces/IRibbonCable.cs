using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Ribbon cable; it is both a reconnectable path and a wire host, so its wires are reachable
    /// through Wires.
    /// </summary>
    public interface IRibbonCable : IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireHarnessAddable, IReconnectable, IComplexEntityAddable, IElectricalOptionsMember, IReplaceable<LibRibbonCable>, ICableTieHost, IWireHost, IExportable3D
    {
        /// <summary>
        /// Get the list of branches on the current ribbon cable.
        /// </summary>
        /// <returns>Collection of branches.</returns>
        List<RibbonCableBranchInfo> GetBranches();

        /// <summary>
        ///  In BOM  (InBom)
        ///  Set the flag indicating that the ribbon cable is to be added to BOM reports
        /// </summary>
        BooleanProperty InBom { get; set; }

        /// <summary>
        /// Selectable (Selectable)
        /// Flags the occurrence as selectable in the 3D graphical window.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Color (Color)
        /// </summary>
        ColorProperty Color { get; }

        /// <summary>
        /// Electrical class (ElClass)
        /// Electrical class
        /// </summary>
        TextProperty ElClass { get; set; }

        /// <summary>
        /// Separation code (SeparationCode)
        /// </summary>
        TextProperty SeparationCode { get; set; }

        /// <summary>
        /// Manufactured length (ManufacturedLength)
        /// Manufactured length of the ribbon cable
        /// </summary>
        LengthProperty ManufacturedLength { get; }

        /// <summary>
        /// Size (Size)
        /// </summary>
        TextProperty Size { get; }

        /// <summary>
        /// Number of wires (NumberOfWires)
        /// </summary>
        DecimalProperty NumberOfWires { get; }
    }
}
