/*
 * Adds the constructor and the two helpers that bracket every property access in the generated
 * half of OccWdFlexibleTubingAccessory: HpdAccessBegin resolves and validates the core
 * OccFlexTubingEC for _ID, and HpdAccessEnd writes its ID back.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using HarnessSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

    /// <summary>
    ///     Occurrence class representing the flexible tubing accessory already present in a work desk
    /// </summary>
    public partial class OccWdFlexibleTubingAccessory : IOccFlexibleTubingAccessory
    {
        // ReSharper disable once UnusedParameter.Compiler
        internal OccWdFlexibleTubingAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// The checks run in order: the API is initialized, an instance under _ID casts to
        /// OccFlexTubingEC (an object of another type also yields null and so reports "does not
        /// exist"), and it is still registered with its ParentOrganizer; each failure throws its
        /// own exception type.
        /// </summary>
        internal OccFlexTubingEC HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = HarnessSelfControler.FindInstance(_ID) as OccFlexTubingEC;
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
        /// A null argument leaves _ID unchanged; otherwise _ID takes whatever ID the core object
        /// now holds.
        /// </summary>
        internal void HpdAccessEnd(OccFlexTubingEC hpdObject)
        {
            if(hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
