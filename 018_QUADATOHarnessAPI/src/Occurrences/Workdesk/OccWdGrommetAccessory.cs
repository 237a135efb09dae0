/*
 * Supplies the constructor and the access helpers for OccWdGrommetAccessory: HpdAccessBegin
 * resolves and validates the OccGrommetEC registered under _ID, and HpdAccessEnd copies the
 * object's ID back into the wrapper.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using HarnessSelfControler = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;

    /// <summary>
	///     Occurrence class representing the grommet accessory already present in a work desk
    /// </summary>
    public partial class OccWdGrommetAccessory : IOccGrommetAccessory
    {
        // ReSharper disable once UnusedParameter.Compiler
        internal OccWdGrommetAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Fails fast in three steps: the API is not initialized, no instance under _ID is of type
        /// OccGrommetEC (objects of other types cast to null and report "does not exist"), or the
        /// object is no longer registered with its ParentOrganizer; each step raises a distinct
        /// exception.
        /// </summary>
        internal OccGrommetEC HpdAccessBegin(API.Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if(HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = HarnessSelfControler.FindInstance(_ID) as OccGrommetEC;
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
        /// A null argument is ignored; otherwise _ID takes the core object's ID, so the next
        /// HpdAccessBegin looks it up by that value.
        /// </summary>
        internal void HpdAccessEnd(OccGrommetEC hpdObject)
        {
            if(hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
