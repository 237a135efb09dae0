namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Contains access methods for rapid proto
    /// </summary>
    public interface IOccRapidPrototypeable 
#region User Code
    {
#region Additional Entity Properties

#region RapidPrototypeProperty
        /// <summary>
        /// Flag marking the occurrence as a rapid prototype; implementers must allow both reading
        /// and setting it.
        /// </summary>
        bool RapidPrototype { get; set; }
#endregion

#endregion
    }
#endregion User Code
}
