/*
 * Exposes a workspace coordinate-system occurrence through the API while holding only its ID
 * string, never the underlying object. Each direct accessor calls HpdAccessBegin to resolve the ID
 * to a live OccCustomCoordinateSystem, reads or writes it, then calls HpdAccessEnd to copy the
 * object's ID back into _ID. The Selectable setter writes through reflection and records old and
 * new values with InvokePropertyStorageCommand for undo and redo. Any exception from these steps
 * passes through ExceptionResolver before leaving the class, while the other members delegate to
 * shared helpers such as GetExportable3D.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;

using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;


using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

using QUADATO.Harness.API.Exceptions;

#region Using directives.
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Primitives;

using Extension = QUADATO.Harness.API.Common.Extensions;

using System.Linq;
using QUADATO.Harness.Core.Props;
using System.Reflection;
#endregion

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsCoordinateSystem : BaseWsOccurrence, IOccCoordinateSystem
    {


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
                BooleanProperty retval;
                try
                {
                    OccCustomCoordinateSystem hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    retval = new BooleanProperty(hpdObject.Selectable);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return retval;
            }

            set
            {
                try
                {
                    //argument should not be null
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCustomCoordinateSystem hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Get old value
                    bool oldValue = hpdObject.Selectable;

                    // A Value that is not a bool makes this cast throw, and the catch below hands
                    // that exception to ExceptionResolver like any other failure.
                    bool newValue = (bool)value.Value;

                    // The property is looked up by name so one PropertyInfo serves both to write
                    // the value and to read its EditorAttribute for the undo action name.
                    PropertyInfo propref = hpdObject.GetType().GetProperty("Selectable");

                    //Set new value to the property
                    propref.SetValue(hpdObject, newValue);

                    // Passing true also finds an EditorAttribute declared on an inherited
                    // definition of Selectable.
                    object[] attributes = propref.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string actionName = propref.Name;

                    //some properties doesn't have the editor attribute, hence they don't have a name. 
                    //to have some uniform action names, such properties cannot have any action name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        actionName = string.Empty;
                    }

                    //Save changes to Undo-Redo manager
                    InvokePropertyStorageCommand(hpdObject, propref.Name, oldValue, newValue, actionName);

                    // Only reached when every step above succeeded, so a failed set leaves _ID
                    // unchanged.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <summary>
        /// Determines whether the object is represented in 3D export.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                // A null value is rejected here before SetExportable3D is called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Position and Rotation have no setters and are rebuilt by their helpers on every read.
        /// </summary>
        public TransformProperty<LengthProperty> Position => this.GetPosition();

        public TransformProperty<AngleProperty> Rotation => this.GetRotation();        

        internal OccWsCoordinateSystem(string id) : base(id)
        {
        }

        internal new OccCustomCoordinateSystem HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup happens before initialization.
            if ((HpdApi.GetInstance().Status) != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast yields null when the ID belongs to some other occurrence type, which
            // then fails the same way as an unknown ID.
            OccCustomCoordinateSystem innerClassObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCustomCoordinateSystem;

            if (innerClassObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            // An object that is still found by ID but no longer registered with its organizer
            // counts as deleted, giving a distinct exception from a missing one.
            if (innerClassObject.ParentOrganizer.IsOccRegistered(innerClassObject) == false)
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return innerClassObject;
        }

        /// <summary>
        /// Copying the object's current ID back into _ID makes later accesses search for that ID.
        /// </summary>
        internal new void HpdAccessEnd(OccCustomCoordinateSystem hpdObject)
        {
            if (hpdObject != null)//this is done to allow null for a unlocked access
                this._ID = hpdObject.ID;
        }

    }
}
