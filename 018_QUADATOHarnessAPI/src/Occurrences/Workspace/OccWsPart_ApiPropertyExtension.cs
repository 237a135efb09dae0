/*
 * Resolves a part's model OccPart from its ID before each property access and refreshes the stored
 * ID afterwards.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using HpdModel = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    partial class OccWsPart
    {
        internal HpdModel.OccPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A null result, whether from an unknown ID or from an object of another type, becomes
            // ObjectInvalidException.
            HpdModel.OccPart hpdOccurrence = HpdModel.OccPart.FindInstance(_ID) as HpdModel.OccPart;
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object that still exists but is no longer registered with its parent organizer is
            // treated as deleted.
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        internal void HpdAccessEnd(HpdModel.OccPart hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the model's ID into _ID, and a null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
