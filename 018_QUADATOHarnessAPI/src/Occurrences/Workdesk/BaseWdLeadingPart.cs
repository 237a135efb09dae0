using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Base for leading parts in the workdesk. InBom, QuadatoExport and Selectable each perform the
    /// same begin, read or write, end sequence here; the remaining properties pass through to
    /// extension helpers.
    /// </summary>
    public abstract class BaseWdLeadingPart : BaseWdOccurrence, IOccLeadingPartBase
    {
        public override System.Collections.Generic.IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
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

        public IOccWireHarness WireHarness
        {
            get
            {
                return this.GetWireHarness();
            }
            set
            {
                this.SetWireHarness(value);
            }
        }

        // Supplier related to part number
        public LibraryPartNumber Supplier
        {
            get       // gets the data, having valid runtimeobject and valid document
            {
                return this.GetSupplier();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                // Null is rejected before the helper is called; the getters perform no such check.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        // Manufacturer related to part number
        public LibraryPartNumber Manufacturer
        {
            get       // gets the data, having valid runtimeobject and valid document
            {
                return this.GetManufacturer();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// All electrical options of this leading part.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        // shows whether the part is shown in bom
        public API.ApiProperties.BooleanProperty InBom
        {
            get       // gets the data, having valid runtimeobject and valid document
            {
                API.ApiProperties.BooleanProperty returnValue;

                try
                {
                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new API.ApiProperties.BooleanProperty(runtimeObject.InBom);

                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including the access checks in HpdAccessBegin, is rethrown
                    // through ExceptionResolver, so callers see its resolved exception types
                    // rather than the raw ones.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before the write below, since the storage command
                    // is given both values and would otherwise receive the new value twice.
                    var oldValue = runtimeObject.InBom;
                    // A null inner Value throws on this cast; the catch below passes it on through
                    // ExceptionResolver like any other failure.
                    var newValue = (bool)value.Value;

                    // The runtime property is set through reflection by name, so the same
                    // PropertyInfo supplies both the written value and the name handed to the
                    // storage command; renaming InBom on OccLeadingPart breaks this only at run
                    // time.
                    PropertyInfo property = runtimeObject.GetType().GetProperty("InBom");
                    property.SetValue(runtimeObject, newValue);

                    // A property counts as editor-backed only if it carries EditorAttribute;
                    // otherwise an empty path is passed, so the storage command receives the name
                    // but no path.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyPath = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyPath = string.Empty;

                    // The change is already applied on the runtime object; this call records it
                    // with old and new values and the path worked out above.
                    this.InvokePropertyStorageCommand(runtimeObject, property.Name, oldValue, newValue, propertyPath);

                    // Reached only on success; if anything above throws, HpdAccessEnd is skipped
                    // and the stored ID keeps its previous value.
                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        // cable unit on leadingPart
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        // shows whether the part is exported to Quadato
        public API.ApiProperties.BooleanProperty QuadatoExport
        {
            get       // gets the data, having valid runtimeobject and valid document
            {
                API.ApiProperties.BooleanProperty returnValue;

                try
                {
                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // QuadatoExport is a view of the runtime P8Exportable flag.
                    returnValue = new API.ApiProperties.BooleanProperty(runtimeObject.P8Exportable);

                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }
            set      // sets the data, having valid runtimeobject and valid document
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = runtimeObject.P8Exportable;
                    var newValue = (bool)value.Value;

                    // Reflects on P8Exportable, which is the runtime property behind the public
                    // QuadatoExport name; the storage command is given P8Exportable, not
                    // QuadatoExport.
                    PropertyInfo property = runtimeObject.GetType().GetProperty("P8Exportable");
                    property.SetValue(runtimeObject, newValue);

                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyPath = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyPath = string.Empty;

                    this.InvokePropertyStorageCommand(runtimeObject, property.Name, oldValue, newValue, propertyPath);

                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        // shows whether part for selecting in graphics
        public API.ApiProperties.BooleanProperty Selectable
        {
            get       // gets the data, having valid runtimeobject and valid document
            {
                API.ApiProperties.BooleanProperty returnValue;

                try
                {
                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new API.ApiProperties.BooleanProperty(runtimeObject.Selectable);

                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return returnValue;
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccLeadingPart runtimeObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = runtimeObject.Selectable;
                    var newValue = (bool)value.Value;

                    // Same reflective write and storage-command sequence as InBom, applied to the
                    // runtime Selectable flag.
                    PropertyInfo property = runtimeObject.GetType().GetProperty("Selectable");
                    property.SetValue(runtimeObject, newValue);

                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyPath = property.Name;

                    if (attributes == null || attributes.Length == 0)
                        propertyPath = string.Empty;

                    this.InvokePropertyStorageCommand(runtimeObject, property.Name, oldValue, newValue, propertyPath);

                    this.HpdAccessEnd(runtimeObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        // shows whether the part is anchored
        public API.ApiProperties.BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        // translation of the part in X,Y,Z axis
        public API.ApiProperties.TransformProperty<API.ApiProperties.LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        // rotation of the part in X,Y,Z axis
        public API.ApiProperties.TransformProperty<API.ApiProperties.AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetRotation(value);
            }
        }

        // shows whether part is exported 3D
        public API.ApiProperties.BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }

            set      // sets the data, having valid runtimeobject and valid document
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        #region constructors

        internal BaseWdLeadingPart(string id)
            : base(id)
        {
        }

        #endregion constructors

        #region internal methods

        /// <summary>
        /// Resolves the live runtime object for this wrapper's ID, or throws. The API must be in
        /// the Initialized state, the ID must still map to an OccLeadingPart, and that part must
        /// still be registered with its parent organizer. The dataRequest argument is not used
        /// here.
        /// </summary>
        internal OccLeadingPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // examine API state
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // access to runtimeObject
            OccLeadingPart hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLeadingPart;

            // examine runtimeObject
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            else if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Copies the runtime object's current ID back into this wrapper, so later lookups follow
        /// the object if its ID has changed during the access; a null argument leaves the ID
        /// untouched.
        /// </summary>
        internal void HpdAccessEnd(OccLeadingPart hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion internal methods

        /// <summary>
        /// Each concrete leading part supplies its own control points.
        /// </summary>
        public abstract System.Collections.Generic.IEnumerable<API.Occurrences.Interfaces.IControlPoint> GetControlPoints();
    }
}
