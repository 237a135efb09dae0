namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using LibraryParts;

    /// <summary>
    /// Base interface for all of the assembly occurrences
    /// </summary>
    public interface IOccAssemblyBase : ILibraryOccurrence, ITransformable, ITranslatable, IRotateable, IWireHarnessAddable, ICableUnitAddable, IQuadatoExportable,
                                        IComplexEntityAddable, IReplaceable<BaseLibAssembly>, IElectricalOptionsMember, IOccSubPart
    {
        /// <summary>
        /// Sets or Gets the anchored property value
        /// </summary>
        /// <remarks>
        /// Set or gets the value of the anchored flag. anchored is true the object will be used to determine a reference point for a Device or BOM export, false otherwise.
        /// </remarks>
        BooleanProperty Anchored { get; set; }
        /// <summary>
        /// Sets or Gets the wire harness separator property value
        /// </summary>
        /// <remarks>
        /// Set or gets the value of the WireHarnessSeparator flag. WireHarnessSeparator is true the assembly will keep electrical connections separated for cabling document generation, false otherwise.
        /// </remarks>
        BooleanProperty WireHarnessSeparator { get; set; }
        /// <summary>
        /// Gets or sets the break up into BOM switching parameter
        /// </summary>
        BooleanProperty BreakUpInBillOfMaterials { get; set; }
        /// <summary>
        /// Gets or sets the prefer device drawing parameter
        /// </summary>
        BooleanProperty PreferAssemblyDeviceDrawing { get; set; }
    }
}
