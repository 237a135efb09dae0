using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Object can be used to create layout spaces.
    /// </summary>
    public class OccWsLayoutSpace : BaseWsOccurrence, IOccLayoutSpace
    {
        /// <summary>
        /// Collection of user defined properties that can be attached to object.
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

        /// <summary>
        /// Whether the object is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    // HpdAccessBegin throws if the API is not initialized, the ID resolves to no
                    // layout space, or the occurrence is no longer registered; the catch below
                    // maps all of these through ExceptionResolver.
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new QUADATO.Harness.API.ApiProperties.BooleanProperty(hpdObject.Selectable);
                    // HpdAccessEnd is skipped when the read throws, which is harmless here because
                    // it only copies the ID back.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // Null is rejected before the document is touched, so a null value leaves the
                    // occurrence and the undo history unchanged.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before SetValue, otherwise the recorded command
                    // would hold the new value on both sides and undo would do nothing.
                    bool oldValue = hpdObject.Selectable;
                    // The cast assumes value.Value is a boxed bool; any other type throws
                    // InvalidCastException, which the catch passes to ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The property is looked up on the runtime type by its literal name, so
                    // renaming Selectable on the core class yields null here and a
                    // NullReferenceException on the next line.
                    System.Reflection.PropertyInfo p = hpdObject.GetType().GetProperty("Selectable");
                    // The value is written directly and then recorded, so the change is applied
                    // even if recording the command fails.
                    p.SetValue(hpdObject, newValue);
                    object[] attr = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string category = p.Name;
                    // The category is the property name only when the property carries an
                    // EditorAttribute, including inherited ones; otherwise an empty category is
                    // passed.
                    if (attr == null || attr.Length == 0)
                    {
                        category = string.Empty;
                    }
                    // Recording old and new values as a property storage command is what makes
                    // this change undoable.
                    this.InvokePropertyStorageCommand(hpdObject, p.Name, oldValue, newValue, category);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (System.Exception exc)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exc);
                }
            }
        }

        /// <summary>
        /// Position of object.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Rotation of object.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }


        // ctor
        internal OccWsLayoutSpace(string id)
            : base(id)
        {
        }


        /// <summary>Method tries to find hpd object, which is suitable for object data read operations. If object with such ID does not exists, or
        /// document state is not valid exception is thrown. You must invoke HpdAccessEnd some time later.
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException, OccurrenceDeletedException)</summary>
        /// <param name="dataRequest">Request for data value type </param>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup is by ID among all BaseOccurrence instances; the "as" cast turns an
            // occurrence of another kind into null, which is reported the same way as a missing
            // ID.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // An object can still be found by ID after deletion, so registration in its parent
            // organizer is checked separately.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>Use this method to end use of object and to restore object data. You must invoke this method whenever you invoke GetHpdAccessBegin!
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException</summary>
        /// <param name="hpdObject">Accesssed Hpd object</param>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccLayoutSpace hpdObject)
        {
            if (hpdObject != null)
            {
                // The ID is copied back from the core object so this wrapper follows the object if
                // the core changes its ID.
                this._ID = hpdObject.ID;
            }
        }
    }
}
