namespace QUADATO.Harness.Core.Controls
{
    /// <summary>
    /// NoConflict is 0 and the default, so an unset value reads as no conflict rather than as a
    /// chosen resolution. Among these options, only KeepBoth gives the proposed document a new
    /// GUID.
    /// </summary>
    public enum ConflictResolution
    {
        /// <summary>
        /// Signifies that there is no conflict
        /// </summary>
        NoConflict,
        /// <summary>
        /// Signifies that proposed document will not be copied
        /// </summary>
        Skip,
        /// <summary>
        /// Signifies that proposed document will be merged with an existing document and the proposed document will be changed with the needed changes on the underlying hierarchy 
        /// </summary>
        Merge,
        /// <summary>
        /// Signifies that existing document will be overwritten with the proposed document
        /// </summary>
        Overwrite,
        /// <summary>
        /// Signifies that the proposed document will be copied and the GUID will be changed so that both documents can co-exist
        /// </summary>
        KeepBoth
    }
}
