using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using HPD = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class representing an Accessory occurrence in the workspace context.
    /// </summary>
    public class OccWsPartAccessory : BaseWsAccessoryOccurrence, IOccPartAccessory
    {
        /// <summary>
        /// Create a new instance with the internal (HPD) ID representing the object.
        /// </summary>
        /// <param name="id">The ID identifying the object.</param>
        internal OccWsPartAccessory(string id) : base(id) { }

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <exception cref="InvalidArgumentException">Thrown when invalid object is passed.</exception>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception> 
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Gets the internal (HPD) occurrence object represented by this instance and checks that it is still valid.
        /// internal for internal usage purposes only.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Thrown when the API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when the object is already deleted.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when the ID is invalid.</exception>
        internal HPD.Occurrences.Designer.OccPartEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A found occurrence of another type becomes null through the cast and is reported as
            // a nonexistent ID.
            HPD.Occurrences.Designer.OccPartEC occObject =
                HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccPartEC;

            if (occObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Occurrences removed from their organizer but still found by ID are rejected as
            // deleted.
            if (!occObject.ParentOrganizer.IsOccRegistered(occObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occObject;
        }

        /// <summary>
        /// Sets the ID if needed.
        /// </summary>
        /// <param name="hpdObject">The HPD object.</param>
        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccPartEC hpdObject)
        {
            // Only a non-null object updates _ID; passing null changes nothing.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
