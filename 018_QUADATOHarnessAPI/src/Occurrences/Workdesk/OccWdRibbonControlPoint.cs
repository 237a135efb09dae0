/*
 * Wraps a designer flat point, found through the string ID in _ID, as a workdesk ribbon control
 * point in the public API. Most properties hand straight off to shared Get/Set helpers. Every
 * setter except UserDefinedProperties first passes its value to
 * Validations.ValidateNonNullArguments. HpdAccessBegin and HpdAccessEnd bracket direct access to
 * the designer object: Begin resolves the live OccFlatPoint from the ID, and End writes the
 * object's ID back to _ID.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdRibbonControlPoint : BaseWdOccurrence, IOccRibbonControlPoint
    {
        public override System.Collections.Generic.IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }
        public BooleanProperty Anchored
        {
            
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // Validation runs before SetAnchored, so anything it throws happens before the Set
                // helper is called; the same order holds in every validated setter of this class.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }
        public TransformProperty<LengthProperty> Position
        {
            
            get
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetPosition(value);
            }
        }
        public TransformProperty<AngleProperty> Rotation
        {
            
            get
            {
                return this.GetRotation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetRotation(value);
            }
        }
        public BooleanProperty Exportable3D
        {
            
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetExportable3D(value);
            }
        }
        public BooleanProperty IsFoldUp
        {
            
            get
            {
                return this.GetIsFoldUp();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetIsFoldUp(value);
            }
        }
        public BooleanProperty IsFoldLeft
        {
            
            get
            {
                return this.GetIsFoldLeft();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetIsFoldLeft(value);
            }
        }
        public ApiFoldType FoldType
        {
            
            get
            {
                return this.GetFoldType();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetFoldType(value);
            }
        }

        /// <summary>
        /// Only code in this assembly creates the wrapper; the id given here becomes the key that
        /// HpdAccessBegin later passes to SelfControler.FindInstance.
        /// </summary>
        internal OccWdRibbonControlPoint(string id) : base(id)
        {

        }

        #region Legacy code
        /// <summary>
        /// Resolves the live designer object in a fixed order: API state first, then existence and
        /// type, then registration in the parent organizer, each failure raising its own exception.
        /// </summary>
        internal OccFlatPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != global::QUADATO.Harness.API.HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of the as-cast, an ID that belongs to another occurrence type counts the
            // same as an unknown ID and ends in ObjectInvalidException.
            var hpdObject = global::QUADATO.Harness.ProjectCore.SelfControler<global::QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccFlatPoint;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A found object may no longer be registered with its ParentOrganizer; that case gets
            // OccurrenceDeletedException rather than ObjectInvalidException.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Called after work on the object returned by HpdAccessBegin; it copies the object's
        /// current ID into _ID so the next lookup uses it, and does nothing when given null.
        /// </summary>
        internal void HpdAccessEnd(OccFlatPoint hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }


        #endregion
    }
}
