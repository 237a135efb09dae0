/*
 * Supplies the model-access pair used by the inline ribbon pin's properties. It also provides
 * members that mark the pin as flat, with no library part and no connected wires. HpdAccessBegin
 * resolves the pin by ID and validates it, and HpdAccessEnd stores the model's ID back after a
 * successful access.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HpdModel = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    partial class OccWsInlineRibbonPin
    {
        internal HpdModel.OccPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in this order, so a caller can tell an uninitialized API, an unknown
            // ID and a deleted occurrence apart by the exception type.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast also yields null when the ID belongs to a different model type, and that
            // case is reported as a missing occurrence.
            HpdModel.OccPin hpdOccurrence =
                HpdModel.OccPin.FindInstance(this._ID) as HpdModel.OccPin;

            if (null == hpdOccurrence)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (false == hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        internal void HpdAccessEnd(HpdModel.OccPin hpdObject)
        {
            if (null != hpdObject)
            {
                // Keeps _ID in step with the model object's ID.
                this._ID = hpdObject.ID;
            }
        }

        #region Electrical Optionsit

        /// <inheritdoc/>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // Unlike parts, the pin sets electrical options against the first parent that
                // implements IConnectableObjectBase. First throws InvalidOperationException when
                // no such parent exists, and this setter does not route that through
                // ExceptionResolver.
                var parentOcc = Parents.OfType<API.Occurrences.Interfaces.IConnectableObjectBase>().First();
                this.SetElectricalOptionsOfOcc(parentOcc, value);
            }

        }
        #endregion

        /// <summary>
        /// The pin reports itself as flat, and the next members report no library part and an empty
        /// set of connected wires.
        /// </summary>
        public override bool IsFlat => true;

        public override LibraryParts.BaseLibraryPart LibraryPart => null;

        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            return Enumerable.Empty<IReconnectable>();
        }
    }
}
