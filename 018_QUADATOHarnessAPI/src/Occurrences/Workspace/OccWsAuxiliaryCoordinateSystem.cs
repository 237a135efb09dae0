/*
 * Exposes an auxiliary coordinate system occurrence through the workspace API by the ID kept in
 * _ID. Anchored, Position, Rotation and the user-defined properties go through shared extension
 * helpers, while Size works on the model object directly. Each Size access first calls
 * HpdAccessBegin to resolve and check the live OccSupportCoordSystem, then reads or writes it,
 * then calls HpdAccessEnd to copy its ID back into _ID. Any exception inside Size is passed to
 * ExceptionResolver.ResolveAllExceptions, and whatever that returns is thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using System.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using System.Reflection;
using HpdBaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsAuxiliaryCoordinateSystem : BaseWsAuxiliaryObject, IOccAuxiliaryCoordinateSystem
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

        /// <summary>
        /// This property determines whether the coordinates system is anchored.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return OccurrencePropertyExtension.GetAnchored(this);
            }
            set
            {
                // Null is rejected before the helper is called, as in the Position and Rotation
                // setters.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetAnchored(this, value);
            }
        }

        #region ITransformable Members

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

        public LengthProperty Size
        {
            get
            {
                LengthProperty data = null;
                try
                {
                    // If any check in HpdAccessBegin throws, HpdAccessEnd is skipped and the
                    // exception goes to the catch below.
                    OccSupportCoordSystem hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Wraps the model's Size_VH value holder in a new LengthProperty for the
                    // caller.
                    data = new LengthProperty(hpdOccurrence.Size_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return data;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so a null value also leaves through
                    // ExceptionResolver rather than escaping directly.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccSupportCoordSystem hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old holder is captured before the write so that
                    // InvokePropertyStorageCommand gets both the replaced value and the new one.
                    ValueHolder old = hpdOccurrence.Size_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    // The property is written through reflection by its name. If Size_VH is
                    // renamed on the model type, GetProperty returns null, and SetValue then
                    // throws a NullReferenceException that goes through the catch.
                    PropertyInfo prop = hpdOccurrence.GetType().GetProperty("Size_VH");
                    prop.SetValue(hpdOccurrence, newValue);
                    // EditorAttribute is searched including inherited attributes. If one is found,
                    // the last storage argument stays the property name, "Size_VH"; if none is
                    // declared, it becomes an empty string.
                    object[] atts = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propName = prop.Name;
                    if (atts == null || atts.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    // The second argument is always the real property name; only the last argument
                    // depends on the attribute check above.
                    InvokePropertyStorageCommand(hpdOccurrence, prop.Name, old, newValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        #region Properties

        #region Internal Constructors

        internal OccWsAuxiliaryCoordinateSystem(string id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Resolves _ID in three checks. The API must be initialized, and the object found under
        /// _ID must be an OccSupportCoordSystem; anything else yields null through the as-cast and
        /// is reported as nonexistent. The object must also still be registered with its parent
        /// organizer, or it is reported as deleted.
        /// </summary>
        internal OccSupportCoordSystem HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // 1. Check the API state
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }

            // 5. Return the underlying HPD object
            var hpdOccurrence = SelfControler<HpdBaseOccurrence>.FindInstance(_ID) as OccSupportCoordSystem;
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
        /// Refreshes _ID from the resolved object; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSupportCoordSystem hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion Properties
    }

}
