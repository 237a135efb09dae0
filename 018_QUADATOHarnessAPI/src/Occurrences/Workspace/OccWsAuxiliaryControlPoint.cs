/*
 * Wraps an auxiliary control point occurrence of the project model for the workspace API and
 * identifies it only by the ID string kept in _ID. User-defined properties, position and rotation
 * are handed to shared extension helpers, which receive this wrapper. HpdAccessBegin resolves the
 * ID to the live OccSupportControlPointLine and checks that it is still valid. HpdAccessEnd writes
 * that object's ID back into _ID, so the two calls are made as a pair around each access to the
 * model object.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using HpdBaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsAuxiliaryControlPoint : BaseWsAuxiliaryObject, IOccAuxiliaryControlPoint
    {
        #region IUserDefinedProperties Members

        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        #endregion

        #region ITransformable Members

        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return TranslatableExtensions.GetPosition(this);
            }
            set
            {
                // A null position is rejected here, before the extension helper is reached; the
                // Rotation setter below does the same.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                TranslatableExtensions.SetPosition(this, value);
            }
        }

        #endregion

        #region IRotatable Members

        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return RotatableExtensions.GetRotation(this);
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                RotatableExtensions.SetRotation(this, value);
            }
        }

        #endregion

        #region Properties

        #region Internal Constructors

        /// <summary>
        /// Passes the ID on to the base and resolves nothing; the model object is looked up again
        /// on every HpdAccessBegin call.
        /// </summary>
        internal OccWsAuxiliaryControlPoint(string id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Resolves _ID in three checks, and each failing check throws its own exception. First,
        /// the API must be initialized. Second, FindInstance must return an
        /// OccSupportControlPointLine; the as-cast yields null for an object of any other type,
        /// which is reported as not existing. Third, the object's parent organizer must still have
        /// it registered; otherwise the occurrence is reported as deleted.
        /// </summary>
        internal OccSupportControlPointLine HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // 1. Check the API state
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // 5. Return the underlying HPD object
            var hpdOccurrence = SelfControler<HpdBaseOccurrence>.FindInstance(_ID) as OccSupportControlPointLine;
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
            }

            // check if the master occurrence is still a part of the same object graph as its 'copy'
            if (!hpdOccurrence.ParentOrganizer.IsOccRegistered(hpdOccurrence))
            {
                throw new OccurrenceDeletedException(
                    "Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Copies the resolved object's ID back into _ID after an access; a null argument leaves
        /// _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSupportControlPointLine hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Properties
    }
}
