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
    /// Represents a WS ribbon control point.
    /// </summary>
    public class OccWsRibbonControlPoint : BaseWsOccurrence, IOccRibbonControlPoint
    {
        /// <summary>
        /// Overriding property to handle user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The extension receives this wrapper, so the model object is looked up on each
                // access rather than held by this class.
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
                // Null values are passed to the null-argument check before any write to the model.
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
                Validations.ValidateNonNullArguments(() => new object[] { value });

                TranslatableExtensions.SetPosition(this, value);
            }
        }

        /// <summary>
        /// Rotation. Setting rotation property is user protected, everybody can change the value.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return RotatableExtensions.GetRotation(this);
            }
            set
            {
                // Rotation uses the rotatable extension while position uses the translatable one;
                // both check for null before writing.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                RotatableExtensions.SetRotation(this, value);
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
        /// "Is fold up" property. Setting IsFoldUp property is hpd protected, none can change the value.
        /// </summary>
        public BooleanProperty IsFoldUp
        {
            get
            {
                return OccRibbonControlPointExtensions.GetIsFoldUp(this);
            }
            set
            {
                // The setter goes through the same null check and extension write as the
                // user-protected properties, whatever the summary says about who may change it.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccRibbonControlPointExtensions.SetIsFoldUp(this, value);
            }
        }

        /// <summary>
        /// "Is fold left" property. Setting IsFoldLeft property is user protected, everybody can change the value.
        /// </summary>
        public BooleanProperty IsFoldLeft
        {
            get
            {
                return OccRibbonControlPointExtensions.GetIsFoldLeft(this);
            }
            set
            {
                // A null value is checked before the fold-left flag is written.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccRibbonControlPointExtensions.SetIsFoldLeft(this, value);
            }
        }

        /// <summary>
        /// "Fold type" property. Setting FoldType property is user protected, everybody can change the value.
        /// </summary>
        public ApiFoldType FoldType
        {
            get
            {
                return OccRibbonControlPointExtensions.GetFoldType(this);
            }
            set
            {
                // The fold type is placed in the argument array like the other values and checked
                // before the extension writes it.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccRibbonControlPointExtensions.SetFoldType(this, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccWsRibbonControlPoint(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves this wrapper's ID to the live flat point in the model; the cast below only
        /// accepts that model type, whatever the ribbon name of this class suggests.
        /// </summary>
        internal ModelOccurrences.Designer.OccFlatPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No lookup is attempted unless the API reports the initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // The "as" cast makes an ID of another occurrence kind indistinguishable from a
            // missing ID; both raise ObjectInvalidException.
            ModelOccurrences.Designer.OccFlatPoint occ = BaseOccurrence.FindInstance(_ID) as ModelOccurrences.Designer.OccFlatPoint;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }
            // An occurrence still found by ID but no longer registered with its parent organizer
            // has been removed from the document and is refused.
            if (!occ.ParentOrganizer.IsOccRegistered(occ))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occ;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin; a null object leaves the stored ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(ModelOccurrences.Designer.OccFlatPoint hpdObject)
        {
            // We have to update the ID as the user can assign a new type to this object and reshape it.
            // If we don't do this, the name of the current subclass will be stucked to the old type.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
