/*
 * Supplies the constructor and the access helpers used by every property of OccWdFuseAccessory:
 * HpdAccessBegin resolves and validates the OccFuseEC registered under _ID, and HpdAccessEnd
 * copies its ID back afterwards.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using HarnessSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

    /// <summary>
    ///     Occurrence class representing the fuse accessory already present in a work desk
    /// </summary>
    public partial class OccWdFuseAccessory : IOccFuseAccessory
    {
        // ReSharper disable once UnusedParameter.Compiler
        internal OccWdFuseAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// The checks run in order: API state, then lookup with an as-cast to OccFuseEC (an object
        /// of the wrong type reads as "does not exist"), then registration with the
        /// ParentOrganizer, so a deleted fuse gives OccurrenceDeletedException rather than a stale
        /// object.
        /// </summary>
        internal OccFuseEC HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = HarnessSelfControler.FindInstance(_ID) as OccFuseEC;
            if(hpdObject == null)
            {
                throw new ObjectInvalidException(@"Occurrence with this ID (" + this._ID + @") does not exist.");
            }
            if(!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException(@"Occurrence (" + this._ID + @") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Skipped for null; otherwise _ID follows the core object's current ID for the next
        /// lookup.
        /// </summary>
        internal void HpdAccessEnd(OccFuseEC hpdObject)
        {
            if(hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
