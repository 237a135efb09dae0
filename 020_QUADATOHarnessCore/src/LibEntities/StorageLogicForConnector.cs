namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// How a connector's pins are loaded from storage.
    /// </summary>
    public static class StorageLogicForConnector
    {
        /// <summary>
        /// While set, loading a connector's pins keeps the stored pin state as it is instead of synchronizing it
        /// with the function definitions (019's data upgrade sets it around a load from master data).
        /// </summary>
        public static bool DoNotSynchronizeWithCpm { get; set; }
    }
}
