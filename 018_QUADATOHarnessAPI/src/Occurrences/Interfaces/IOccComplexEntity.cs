namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using System.Collections.Generic;
    using ApiProperties;

    /// <summary>
    /// Occurrence of a complex entity
    /// </summary>
    /// <remarks>
    /// The complex entity that is linked to a wire. It is used to manage more than one 3D component in one complex entity and make it distinctive from other element of 3D component assembly or 3D connection set. The complex entity allows to configure a number of identical 3D components. Therefore, the user can modify it in one step. The complex entity gets it's own connection points by linking two complex entities via a wire directly. So centerlines can be set between the complex entities.
    /// </remarks>
    /// <firstexceptioninterface>
    /// <exception>ArgumentNullException</exception>
    /// <exception>ArgumentException</exception>
    /// </firstexceptioninterface>
    /// <exceptions>
    /// <exception cref="ErrToMuchContent{TApiObject,TValue}"><see cref="Add(IComplexEntityAddable)"/>, <see cref="Add(IComplexEntityAddable)"/></exception>
    /// <exception cref="ErrObjectDoesNotExist{TApiObject}"><see cref="Remove(IComplexEntityAddable)"/></exception>
    /// </exceptions>
    public interface IOccComplexEntity : I3DOccurrence
    {
        /// <summary>
        /// Determines if this single complex entity object is selectable. This allows individual control of complex entity parts in component assemblies.
        /// </summary>
        BooleanProperty Selectable { get; set; }
        /// <summary>
        /// Gets the complex creatable content objects in a complex entity
        /// </summary>
        IEnumerable<IComplexEntityAddable> GetContent();
        /// <summary>
        /// Adds an object to a complex entity
        /// </summary>
        /// <param name="occurrence">The complex creatable occurrencce to add to the complex entity</param>
        void Add(IComplexEntityAddable occurrence);
        /// <summary>
        /// Removes an object from a complex entity
        /// </summary>
        /// <param name="occurrence">The complex creatable occurrencce to remove from the complex entity</param>
        void Remove(IComplexEntityAddable occurrence);
    }
}
