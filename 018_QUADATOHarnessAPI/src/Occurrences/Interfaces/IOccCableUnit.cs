namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;
    using Projects.Documents;
    using System.Collections.Generic;

    /// <summary>
    /// Occurrence of a cable unit
    /// </summary>
    /// <remarks>
    /// The cable unit shows the parts a specific type of cable unit can be build from for the documentation. The cable unit can be seen has "Macro" of single cables mounted together, that are routed on cable ways and/or wire harness assemblies like connector housings.
    /// As an example: A plug housing and a device housing can be interconnected with 4 single cables of a specified length to a "4 cables unit". These 4 single cables are parts of the cable unit. If a plug and/or a device is changed and doesn't fit with the cable lengths anymore a warning is inserted into the LogCollection of the Message-Manager with the Error-Type: ErrorType = 83062.
    /// On documentation a XML-File is used that has the ending ".CableUnit.XML".
    /// Cable_Unit.14.054.001_I_html
    /// .
    /// </remarks>
    /// <firstexceptioninterface>
    /// <exception>ArgumentNullException</exception>
    /// <exception>ArgumentException</exception>
    /// </firstexceptioninterface>
    /// <exceptions>
    /// <exception cref="ErrToMuchContent{TApiObject,TValue}"><see cref="Add(ICableUnitAddable, bool)"/></exception>
    /// <exception cref="ErrObjectDoesNotExist{TApiObject}"><see cref="Remove(ICableUnitAddable)"/></exception>
    /// </exceptions>
    public interface IOccCableUnit : I3DOccurrence
    {
        /// <summary>
        /// Gets the elements in the cable unit
        /// </summary>
        IEnumerable<ICableUnitAddable> GetContent();
        /// <summary>
        /// Adds an object to the cable unit
        /// </summary>
        /// <param name="occ">Cable unit addable occurrence object to add to the cable unit</param>
        /// <param name="includeRelated">True if to include related upper-/next level attached objects</param>
        void Add(ICableUnitAddable occ, bool includeRelated = true);
        /// <summary>
        /// Removes an object to the cable unit
        /// </summary>
        /// <param name="occ">Cable unit addable occurrence object to remove from the cable unit</param>
        void Remove(ICableUnitAddable occ);
        /// <summary>
        /// Gets the cable unit information
        /// </summary>
        CableUnitInfo GetCableUnitInfo();
        /// <summary>
        /// Sets or Gets the description property value of the cable unit
        /// </summary>
        /// <returns><inheritdoc cref="TextProperty" path="/returns"/></returns>
        /// <remarks><inheritdoc cref="IUserDefinedPropertyBase.Description" path="/remarks"/></remarks>
        TextProperty Description { get; set; }
        /// <summary>
        /// Sets or Gets the ERPNumber property value of the cable unit
        /// </summary>
        /// <returns><inheritdoc cref="TextProperty" path="/returns"/></returns>
        /// <remarks><inheritdoc cref="IUserDefinedPropertyBase.ERPNumber" path="/remarks"/></remarks>
        TextProperty ERPNumber { get; set; }
        /// <summary>
        /// Sets or Gets the PartNumber property value of the cable unit
        /// </summary>
        /// <returns><inheritdoc cref="TextProperty" path="/returns"/></returns>
        /// <remarks><inheritdoc cref="IUserDefinedPropertyBase.PartNumber" path="/remarks"/></remarks>
        TextProperty PartNumber { get; set; }
        /// <summary>
        /// Sets or gets the Selectable property value
        /// </summary>
        /// <remarks>Whether it is selectable by the user mouse interaction</remarks>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Gets whether the cable unit is valid
        /// </summary>
        bool IsCableUnitValid { get; }
    }
}
