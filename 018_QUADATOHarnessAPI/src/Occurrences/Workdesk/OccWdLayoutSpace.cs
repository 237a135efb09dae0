/*
 * Exposes a layout space from the core project model to API callers. Selectable is read and
 * written on the core OccLayoutSpace located by HpdAccessBegin. The write is recorded through
 * InvokePropertyStorageCommand and failures are passed through ExceptionResolver. Position and
 * Rotation reject null values and otherwise delegate to the shared GetPosition, SetPosition,
 * GetRotation and SetRotation helpers.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdLayoutSpace : BaseWdOccurrence, IOccLayoutSpace
    {
        /// <summary>
        /// Both directions go to the shared user-defined-property helpers, without local exception
        /// handling.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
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

        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retVal;
                try
                {
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cast to BaseOccurrence makes this read bind to the Selectable declared
                    // on BaseOccurrence, even if OccLayoutSpace declares a member of the same
                    // name.
                    retVal = new BooleanProperty(((ProjectCore.Occurrences.BaseOccurrence)hpdobject).Selectable);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return retVal;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[]{value});
                    var hpdobject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    //Prepare current property values
                    var oldBasicValue = hpdobject.Selectable;
                    var newBasicValue = (Boolean)value.Value;
                    //Set new property value
                    var prop = hpdobject.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdobject, newBasicValue);
                    // With an EditorAttribute on Selectable, directly or inherited, the property
                    // name is passed as the editor; without one, an empty string is passed.
                    object[] propAttributes = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string editor = prop.Name;
                    if (propAttributes == null || propAttributes.Length == 0)
                    {
                        editor = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdobject, prop.Name, oldBasicValue, newBasicValue, editor);
                    HpdAccessEnd(hpdobject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            // Unlike Selectable, this setter has no try/catch, so the null check's exception is
            // not routed through ExceptionResolver here; the same holds for Rotation.
            set
            {
                Validations.ValidateNonNullArguments(() => new object[]{value});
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
                Validations.ValidateNonNullArguments(() => new object[]{value});
                this.SetRotation(value);
            }
        }

       

        internal OccWdLayoutSpace(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Checks API state, then finds the occurrence by _ID. The as cast makes a missing ID and a
        /// non-OccLayoutSpace object both null, which is reported as ObjectInvalidException before
        /// ParentOrganizer is dereferenced. An unregistered object raises
        /// OccurrenceDeletedException.
        /// </summary>
        internal OccLayoutSpace HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccLayoutSpace;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the core object's ID back into _ID for later lookups; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccLayoutSpace hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
