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
    /// Represents a WS continuous point.
    /// </summary>
    public class OccWsContinuousControlPoint : BaseWsControlPoint, IOccContinuousControlPoint
    {
        /// <summary>
        /// Overriding property to handle user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each access passes this wrapper to the extension, which resolves the model
                // object anew rather than keeping it here.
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
                // The null check comes before the write, so a rejected value leaves the anchored
                // state as it was.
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
                // A null position is rejected before it reaches the model.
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
                // Null check first, then the write through the extension, as in the other setters.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccurrencePropertyExtension.SetExportable3D(this, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccWsContinuousControlPoint(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves this wrapper's ID to the live non-oriented control point; the returned model
        /// type differs from this class's name, and the cast below only accepts that type.
        /// </summary>
        internal ModelOccurrences.Designer.OccNonOrientedControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked before any lookup, so no model access happens while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // An ID that exists but belongs to another occurrence kind becomes null through the
            // "as" cast and is reported as not existing.
            ModelOccurrences.Designer.OccNonOrientedControlPoint occ =
                BaseOccurrence.FindInstance(_ID) as ModelOccurrences.Designer.OccNonOrientedControlPoint;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // Being found by ID is not enough: the occurrence must still be registered with its
            // parent organizer, otherwise it is treated as deleted.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occ;
        }

        /// <summary>
        /// Called after access with the object from HpdAccessBegin; passing null keeps the current
        /// ID.
        /// </summary>
        internal void HpdAccessEnd(ModelOccurrences.Designer.OccNonOrientedControlPoint hpdObject)
        {
            // We have to update the ID as the user can assign a new type to this object and reshape it.
            // If we don't do this, the name of the current subclass will be stucked to the old type.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

    }
}
