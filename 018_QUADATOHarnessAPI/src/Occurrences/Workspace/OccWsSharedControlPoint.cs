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
    /// Represents a WS shared point.
    /// </summary>
    public class OccWsSharedControlPoint : BaseWsEndPoint, IOccSharedPoint
    {
        /// <summary>
        /// Overriding property to handle user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Reading and writing both go through the shared extension with this wrapper, so
                // the model object is resolved on each access rather than cached here.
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
                // A null value is passed to the null-argument check before the model is touched,
                // so a rejected call leaves the anchored state unchanged.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        /// <summary>
        /// Position. Setting position property is user protected, everybody can change the value.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                // The position is checked for null first, so a null assignment never reaches the
                // model.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                TranslatableExtensions.SetPosition(this, value);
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
                // Same order as the other setters: null check first, then the write through the
                // extension.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccWsSharedControlPoint(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves this wrapper's ID to the live shared point in the model, so every property
        /// access begins here and fails before any model data is read.
        /// </summary>
        internal ModelOccurrences.Designer.OccSharedPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first: no lookup in the model is attempted unless the API reports the
            // initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The "as" cast turns an ID that names an occurrence of another kind into null, so a
            // missing ID and a kind mismatch both raise the same exception below.
            ModelOccurrences.Designer.OccSharedPoint occ = BaseOccurrence.FindInstance(_ID) as ModelOccurrences.Designer.OccSharedPoint;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // An occurrence can still be found by ID after it leaves its document; only one
            // registered with its parent organizer counts as valid.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occ;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin and takes the object it returned; a null object leaves the
        /// stored ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ModelOccurrences.Designer.OccSharedPoint hpdObject)
        {
            // We have to update the ID as the user can assign a new type to this object and reshape it.
            // If we don't do this, the name of the current subclass will be stucked to the old type.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
