namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using DataStructures.Appearance;

    /// <summary>
    /// Occurrence of a bundle
    /// </summary>
    /// <remarks>
    /// Is a collection of coated and/or routed wires on which glued cable elements such as tapes or conduits can be positioned to add additional specification to a bundle. The bundle can be used to organize the routed wires that have similar physical properties. The electrical specifications can only be set by the 3D wires.
    /// </remarks>
    /// <firstexceptioninterface>
    /// <exception>ArgumentNullException</exception>
    /// <exception>ArgumentException</exception>
    /// </firstexceptioninterface>
    /// <exceptions>
    /// <exception cref="ErrPathMustBeConnected{TApiObject}"><see cref="Path"/></exception>
    /// <exception cref="ErrNotInEmptyDocument{TApiObject}"><see cref="WireHarness{TOcc}"/></exception>
    /// <exception cref="ErrToMuchContent{TApiObject,TValue}"><see cref="Add(IBundleAddable)"/></exception>
    /// <exception cref="ErrObjectDoesNotExist{TApiObject}"><see cref="Remove(IBundleAddable)"/></exception>
    /// </exceptions>
    public interface IOccBundle : IOrganizer, IWireHarnessAddable, IRoutable, ISegmentRoutable, IControlPath, IGraphicalOccurrence, IBundle, IOutsideDiameter, IElectricalOptionsMember, IComplexEntityAddable, ISpecialComponentHost, ICableTieHost, IFixedLengthPath, IExportable3D
    {
        /// <summary>
        /// Material configuration of a bundle.
        /// </summary>
        /// <remarks>
        /// The material includes references to the wire jacket and the filler. The WireJacket is represented as an empty XmlNode in the MaterialInfo since the user is not allowed to set this anymore. The user will not receive a default value when requesting the WireJacket.
        /// </remarks>
        MaterialInfo Material { get; set; }
        /// <summary>
        /// Gets or sets the electrical class of the cable (high voltage / high current)
        /// </summary>
        TextProperty ElectricalClass { get; set; }
        /// <summary>
        /// Is it a bundle knowing BOM
        /// </summary>
        /// <remarks>
        /// Determines if the bundle is known by BOM. InBom = false means it won't appear in BOM, reports and such. InBom = true means it will be visible for all upper entities.
        /// </remarks>
        BooleanProperty InBom { get; set; }

        /// <summary>
        /// Gets bundle's minimum bending radius factor
        /// </summary>
        TextProperty MinBendingRadiusFactor { get; }
    }
}
