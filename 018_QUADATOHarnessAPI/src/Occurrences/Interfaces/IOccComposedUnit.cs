namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a composed unit object
    /// </summary>
    /// <remarks>
    /// <para>
    /// Composed object is a multi-graphical object that is composed of a number of other graphical sticky objects. Currently only <see cref="IOccSplitter"/>, <see cref="IOccAssemblyBase"/>, <see cref="IOccConnectableObject"/> and <see cref="IOccEnvironment"/> objects can be sticked to a composed object. This composed object can have a user defined name to explore its content. The composed object is also used for the furcation functionality that allows individual submissions for users on the same wire harness. For this purpose, the separating plane needs to be created. E.g. Power cables for one user are collected in a composed object. Signal cables are in another composed object. That object is additionally named samely apart from the name of a power composed object.
    /// </para>
    /// <para>
    /// When a composed object is repositioned to another composed object the sticked objects remain with the old composed object. New objects can be sticked now.
    /// </para>
    /// <para>
    /// <inheritdoc cref="IWireHarnessAddable" path="remarks"/>
    /// </para>
    /// </remarks>
    public interface IOccComposedUnit : ITransformable, ITranslatable, I3DOccurrence,  IRotateable, IComplexEntityAddable
    {
        /// <summary>
        /// Sets or Gets the selectable flag of composed unit
        /// </summary>
        BooleanProperty Selectable { get; set; }
    }
}
