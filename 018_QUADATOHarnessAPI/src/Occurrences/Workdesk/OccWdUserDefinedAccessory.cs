using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// The class is the Harness API representation of user-defined accessory occurrences.
    /// Workdesk accessory occurrences have potential perspective for replacement
    /// by part data.
    /// </summary>
    public class OccWdUserDefinedAccessory : BaseWdOccurrence, IOccUserDefinedAccessory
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
        /// Gets or sets the reference to the wire harness occurrence in which
        /// the user-defined accessory is embedded.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the supplier number.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }

            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer number.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }

            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of electrical options defined for the accessory.
        /// Electrical options which are not in the collection may exist.
        /// However, if a changed collection is set the electrical options are
        /// synchronized to the object.
        /// </summary>
        public System.Collections.Generic.IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }

            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean value which determines
        /// whether the accessory is counted when bills of material are created.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                // The data request argument is passed but HpdAccessBegin does not read it; every
                // accessor here uses Common.
                try
                {
                    // Each access re-resolves the occurrence by ID, so a wrapper kept by plugin
                    // code fails with an error once its object is gone instead of reading stale
                    // data.
                    OccCustomAttachedPart hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty retVal = new BooleanProperty(hpdObject.InBom);

                    // HpdAccessEnd copies the occurrence's current ID back into the wrapper,
                    // keeping _ID in step with the object it was resolved to.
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
                    // A null value is rejected before the occurrence is looked up, so nothing is
                    // changed and no undo entry is recorded for it.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCustomAttachedPart hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write, because the undo entry needs both
                    // the old and the new value.
                    bool currentValue = hpdObject.InBom;

                    bool tValue = (bool)value.Value;
                    // The property is set through reflection, because its PropertyInfo is needed
                    // afterwards for the name and attributes passed to the undo command.
                    System.Reflection.PropertyInfo tProperty = hpdObject.GetType().GetProperty("InBom");
                    tProperty.SetValue(hpdObject, tValue);
                    object[] attributes = tProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string tDisplayedName = tProperty.Name;

                    // Only a property carrying an EditorAttribute keeps its own name as the
                    // displayed name; without one the displayed name is empty.
                    if (attributes == null || attributes.Length == 0)
                    {
                        tDisplayedName = String.Empty;
                    }

                    // The change is recorded only after the value has been written, so a write
                    // that throws leaves no undo entry.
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
        /// Gets the cable unit associated with the accessory.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets if the occurrence is exported in QUADATO P8 scheme projects.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    OccCustomAttachedPart hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty retVal = new BooleanProperty(hpdObject.P8Exportable);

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
                    // As with InBom, the value is checked, the old value kept, the new one written
                    // by reflection and the change recorded for undo.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccCustomAttachedPart hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool currentValue = hpdObject.P8Exportable;

                    bool tValue = (bool)value.Value;
                    // The public name QuadatoExport maps to the occurrence property P8Exportable;
                    // the string must match that name exactly or GetProperty returns null.
                    System.Reflection.PropertyInfo tProperty = hpdObject.GetType().GetProperty("P8Exportable");
                    tProperty.SetValue(hpdObject, tValue);
                    object[] attributes = tProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string tDisplayedName = tProperty.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        tDisplayedName = String.Empty;
                    }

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
        /// Constructor of a harness project document occurrence
        /// </summary>
        /// <param name="id">Wrapped HPD-Occurrence's unique ID</param>
        internal OccWdUserDefinedAccessory(string id) : base(id) { }

        /// <summary>
        /// Resolves the wrapped occurrence and checks that it may be used. The API must be
        /// initialised, the ID must resolve to an OccCustomAttachedPart, and the occurrence must
        /// still be registered with its organizer.
        /// </summary>
        internal OccCustomAttachedPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null when the ID belongs to an occurrence of another type, so
            // that case is also reported as an invalid object.
            OccCustomAttachedPart hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCustomAttachedPart;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence can still be found by ID after it has been removed from its document;
            // the registration check tells the two apart.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCustomAttachedPart hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
