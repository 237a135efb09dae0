/*
 * Wraps a core OccEndPoint, found by ID, as a workdesk end control point and exposes its
 * user-defined properties, anchoring, position and 3D export setting. Each setter rejects a null
 * value, then delegates to shared Get and Set helpers. HpdAccessBegin and HpdAccessEnd supply the
 * lookup and validation step and the ID refresh for this core type.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using HpdOccurrences=QUADATO.Harness.ProjectCore.Occurrences;
using HpdBaseOccurrence=QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;


namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents an end control point occurrence in a workdesk.
    /// </summary>
    public class OccWdEndControlPoint : BaseWdEndPoint, IOccEndControlPoint
    {
        internal OccWdEndControlPoint(String id) : base(id) { }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties 
        { 
            get
            {
                var propertyResult = this.GetUserDefinedProperties();
                return propertyResult;
            }
            set
            {
                this.SetUserDefinedProperties(value);                
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Anchored
        {
            // Getters delegate directly; setters reject a null value first and leave any
            // validation exception unresolved, since there is no try here.
            get => this.GetAnchored();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc />
        public TransformProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Returns the core OccEndPoint for _ID only when the API is initialized, the ID resolves
        /// to an OccEndPoint, and that object is still registered with its ParentOrganizer. Each
        /// failed check throws its own exception type.
        /// </summary>
        internal HpdOccurrences.Designer.OccEndPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // An ID that belongs to some other occurrence type casts to null and is reported as
            // not existing.
            var hpdObject = SelfControler<HpdBaseOccurrence>.FindInstance(this._ID) as HpdOccurrences.Designer.OccEndPoint;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the core object after access; a null argument leaves it as it was.
        /// </summary>
        internal void HpdAccessEnd(HpdOccurrences.Designer.OccEndPoint hpdObject)
        {
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
    }
}
