using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class exist to described the members that exist to handle the auxiliary control points in the workdesk.
    /// </summary>
    public class OccWdAuxiliaryControlPoint : BaseWdAuxiliaryObject, IOccAuxiliaryControlPoint
    {
        /// <summary>
        /// Get or sets the user defined properties of the occurrence.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets the position of this object in the design space.
        /// </summary>
        /// <value>
        /// The position of this object in the absolute coordinates.
        /// </value>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<LengthProperty> Position
        {
            get { return this.GetPosition(); }
            set
            {
                // A null transform is rejected here, before the core object is looked up.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation of this object in the design space.
        /// </summary>
        /// <value>
        /// The rotation of this object in the absolute coordinates.
        /// </value>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference is provided.</exception>
        public TransformProperty<AngleProperty> Rotation
        {
            get { return this.GetRotation(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWdAuxiliaryControlPoint"/> class.
        /// </summary>
        ///<param name="id">The HPD project id.</param>
        /// <exception cref="IllegalArgumentException">Thrown when a null reference (Nothing in Visual Basic) is provided as one of the arguments.</exception>
        /// <exception cref="NullReferenceException">Thrown when the <paramref name="id" /> is a null reference (Nothing in Visual Basic).</exception>
        internal OccWdAuxiliaryControlPoint(string id)
            : base(id)
        { }
        #endregion

        #region Private methods
        /// <summary>
        /// Resolves the stored ID to the live control point before any read or write. The API must
        /// be initialized, the ID must resolve to an OccSupportControlPointLine, and the object
        /// must still be registered with its parent organizer. The type cast makes an ID that
        /// belongs to another occurrence type count as missing.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportControlPointLine HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportControlPointLine;

            // An unknown ID and an ID of the wrong type both end here, so a caller cannot tell
            // them apart.
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still be found by its ID after it has been removed from the document.
            // The registration check keeps those objects from being edited.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Called after each access so the wrapper keeps the ID the core object reports now. A null
        /// object is ignored, so a failed begin does not clear the stored ID.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Auxiliary.OccSupportControlPointLine hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
