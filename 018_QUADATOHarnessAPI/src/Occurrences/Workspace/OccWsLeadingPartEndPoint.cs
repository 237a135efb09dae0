using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Occurrences.Workspace;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using ModelOccurrences = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a WS leading part end point.
    /// </summary>
    public class OccWsLeadingPartEndPoint : BaseWsEndPoint, IOccLeadingPartEndPoint
    {
        /// <summary>
        /// Overriding property to handle user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Reading and writing pass this wrapper to the extension, which resolves the model
                // object on each access.
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// Anchored. Setting anchored property is user protected, everybody can change the value.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return OccurrencePropertyExtension.GetAnchored(this);
            }
            set
            {
                // The null check runs before the anchored state is written.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        /// <summary>
        /// Exportable 3D. Setting Exportable3D property is user protected, everybody can change the value.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return OccurrencePropertyExtension.GetExportable3D(this);
            }
            set
            {
                // Null check first, then the write through the extension.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccWsLeadingPartEndPoint(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves this wrapper's ID to the live leading-part end point; unlike the other end
        /// points this class offers no position property, only anchoring and 3D export.
        /// </summary>
        internal ModelOccurrences.Designer.OccEndPointLeadingPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No lookup is attempted unless the API reports the initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The "as" cast turns an ID of another occurrence kind into null, reported the same as
            // a missing ID.
            ModelOccurrences.Designer.OccEndPointLeadingPart occ =
                BaseOccurrence.FindInstance(_ID) as ModelOccurrences.Designer.OccEndPointLeadingPart;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // An occurrence that is found but no longer registered with its parent organizer has
            // been deleted from the document and is refused.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occ;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin; passing null leaves the stored ID as it is.
        /// </summary>
        internal void HpdAccessEnd(ModelOccurrences.Designer.OccEndPointLeadingPart hpdObject)
        {
            // We have to update the ID as the user can assign a new type to this object and reshape it.
            // If we don't do this, the name of the current subclass will be stucked to the old type.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
