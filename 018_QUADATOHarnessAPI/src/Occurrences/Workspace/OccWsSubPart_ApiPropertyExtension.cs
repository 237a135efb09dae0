/*
 * Gives sub-part properties their checked route to the model OccSubPart and keeps the stored ID in
 * step with it afterwards.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using HpdModel = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    partial class OccWsSubPart
    {
        internal HpdModel.OccSubPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This check comes first, so no lookup is attempted while the API is not initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            HpdModel.OccSubPart hpdOccurrence =
                HpdModel.OccSubPart.FindInstance(this._ID) as HpdModel.OccSubPart;

            // Covers both an unknown ID and an ID whose object is not an OccSubPart.
            if (null == hpdOccurrence)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An occurrence that is no longer registered with its parent organizer counts as
            // deleted, even though FindInstance still returned it.
            if (false == hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        internal void HpdAccessEnd(HpdModel.OccSubPart hpdObject)
        {
            // Ignores null, and otherwise takes the model's current ID.
            if (null != hpdObject)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
