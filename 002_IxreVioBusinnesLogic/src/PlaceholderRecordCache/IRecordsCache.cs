using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    /// <summary>
    /// Named records go into a cache and can be cleared once unused.
    /// </summary>
    public interface IRecordsCache
    {
        /// <summary>
        /// Builds unique name for each record id.
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns>Name for the record.</returns>
        string BuildRecordName(RecordId recordId);

        /// <summary>
        /// Adds record to cache.
        /// </summary>
        /// <param name="recordName">Needed to name records in cache.</param>
        /// <param name="validationData">Additional information about record.</param>
        /// <exception cref="PlaceholderAlreadyExistsException"> when record with this name already exists </exception>
        /// <returns>Name for the record.</returns>
        string AddRecord(string recordName, List<string> validationData);

        /// <summary>
        /// Remove all records that don't have usage
        /// </summary>
        void RemoveUnusedRecords();

        /// <summary>
        /// Clears all cached records.
        /// </summary>
        void Clear();
    }
}
