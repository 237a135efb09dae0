using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// The class OccWdCoordinateSystem provides user-defined coordinate
    /// systems for modeling purposes.
    /// </summary>
    public class OccWdCoordinateSystem : BaseWdOccurrence, IOccCoordinateSystem
    {
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the coordinate system is selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // The occurrence is looked up by ID on every access, so a deleted coordinate
                    // system is reported as an error instead of returning a stale value.
                    OccCustomCoordinateSystem hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty retVal = new BooleanProperty(hpdObject.Selectable);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCustomCoordinateSystem hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is kept so that the change can be undone.
                    bool currentValue = hpdObject.Selectable;

                    bool tValue = (bool)value.Value;
                    // The name given here must match the occurrence's Selectable property exactly,
                    // or GetProperty returns null and the setter fails.
                    System.Reflection.PropertyInfo tProperty = hpdObject.GetType().GetProperty("Selectable");
                    tProperty.SetValue(hpdObject, tValue);
                    object[] attributes = tProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string tDisplayedName = tProperty.Name;

                    // Without an EditorAttribute the change is recorded with an empty displayed
                    // name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        tDisplayedName = String.Empty;
                    }

                    // The undo entry is added only after SetValue succeeds, so a failed write
                    // records nothing.
                    this.InvokePropertyStorageCommand(hpdObject, tProperty.Name, currentValue, tValue, tDisplayedName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a property whether the occurrence should be exported into 3D scenes or not.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Gets the translation values along the translation axes
        /// for a translation of an occurrence.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            // Position and Rotation have no setter here; they are reached through the returned
            // transform objects.
            get
            {
                return this.GetPosition();
            }
        }

        /// <summary>
        /// Gets the rotation values along the rotation axes for a rotation of an occurrence.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }
        }

        /// <summary>
        /// Constructor of a harness project document occurrence
        /// </summary>
        /// <param name="id">Wrapped HPD-Occurrence's unique ID</param>
        internal OccWdCoordinateSystem(string id) : base(id) { }

        /// <summary>
        /// Checks that the API is initialised, that the ID resolves to an
        /// OccCustomCoordinateSystem, and that the occurrence is still registered. Each failure
        /// throws its own exception type.
        /// </summary>
        internal OccCustomCoordinateSystem HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that belongs to another occurrence type gives null here and is reported as not
            // existing.
            OccCustomCoordinateSystem hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCustomCoordinateSystem;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A deleted occurrence can still be found by ID, so registration with its organizer is
            // checked separately.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the resolved object's ID back into _ID; a null object leaves the ID as it was.
        /// </summary>
        internal void HpdAccessEnd(OccCustomCoordinateSystem hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
