using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Describes accessory occurrence object.
    /// </summary>
    public abstract class BaseWsAccessoryOccurrence : BaseWsOccurrence,
        IAccessoryBase,
        ICableUnitAddable,
        I3DOccurrence
    {
        /// <summary>
        /// Gets object's master occurrence.
        /// </summary>
        public I3DOccurrence MasterOccurrence
        {
            // Resolved on every read, so the master occurrence always reflects the current
            // document state.
            get { return this.GetMasterOccurrence(); }
        }

        /// <summary>
        /// Gets list of user defined properties. Setter will replace whole list with the list supplied.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets the wire harness this occurrence belongs to.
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
        /// Gets or sets part's supplier.
        /// </summary>
        /// <exception cref="EmptyPropertiesException">Both supplier name and part numbers are empty</exception>
        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }
        /// <summary>
        /// Gets or sets part's manufacturer.
        /// </summary>
        /// <exception cref="EmptyPropertiesException">Both manufacturer name and part numbers are empty</exception>
        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets/sets electrical options for this object.
        /// </summary>
        /// <exception cref="TypeViolationException">Given list contains elements which are not in the library definition's electrical options</exception>
        /// <exception cref="ProtectionDemandedException">The caller does not have the required API permission (ScopeType.DESIGN, ModeType.WRITE)</exception>
        public IList<ElectricalOption> ElectricalOptions
        {
            // The cast reaches the explicit IElectricalOptionsMember implementation, which a plain
            // member call on this class cannot see.
            get { return ((IElectricalOptionsMember)this).GetElectricalOptions(); }
            set
            {
                // Null is rejected here, before the list reaches the electrical options member.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Gets or sets inBom property.
        /// </summary>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty value;
                try
                {
                    BaseNonGraphOcc hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.InBom);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including lookup, reflection and validation errors, is
                    // converted by ExceptionResolver, so callers only see what it produces.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // The null check runs inside the try block, so its exception is also converted
                    // by ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    BaseNonGraphOcc hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so the storage command can restore it
                    // on undo.
                    bool oldValue = hpdObject.InBom;
                    // The cast throws if Value is null or is not a bool. The hpd object is still
                    // unchanged at that point.
                    bool newValue = (bool)value.Value;
                    // The property is found by its name string. If the hpd property is renamed,
                    // GetProperty returns null and the following line throws.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("InBom");

                    // The hpd object is changed first. The command below records the change
                    // already made, with old and new values for undo.
                    pInfo.SetValue(hpdObject, newValue);
                    // The property name becomes the group name only when the property carries an
                    // EditorAttribute (inherited ones count). Otherwise an empty group is passed.
                    object[] a = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string groupName = pInfo.Name;
                    if (a == null || a.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    // Records the change as an undoable command, under the property name and the
                    // group chosen above.
                    this.InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, groupName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets cable unit property.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets P8 Export property.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty value;
                try
                {
                    // Same access pattern as InBom, applied to the hpd P8Exportable flag.
                    BaseNonGraphOcc hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.P8Exportable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    BaseNonGraphOcc hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The name must match the hpd property exactly, as with InBom.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("P8Exportable");

                    pInfo.SetValue(hpdObject, newValue);
                    object[] a = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string groupName = pInfo.Name;
                    if (a == null || a.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, pInfo.Name, oldValue, newValue, groupName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal BaseWsAccessoryOccurrence(string id)
            : base(id)
        { }

        /// <summary>
        /// Gets the object of corresponding hpd type based on the operation type.
        /// Caller is responsible for calling 'HpdAccessEnd' in a final block after all work is done
        /// </summary>
        /// <param name="dataRequest">Data request type</param>
        /// <returns>HPD object</returns>
        internal BaseNonGraphOcc HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no occurrence lookup happens before the API is
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup uses the cached ID. With "as", an object of a different type also yields
            // null, and is reported the same way as a missing one.
            BaseNonGraphOcc hpdObject = (BaseOccurrence.FindInstance(this._ID)) as BaseNonGraphOcc;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // An object can still be found by ID after removal. The registration check tells a
            // deleted occurrence apart from a live one.
            if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// Releases the access to a hpd object. Called always in a final block
        /// </summary>
        /// <param name="hpdObject">HPD object</param>
        internal void HpdAccessEnd(BaseNonGraphOcc hpdObject)
        {
            if (null != hpdObject)
            {
                // Copies the hpd object's ID back into the cached ID, so later lookups use the
                // value the object now reports.
                base._ID = hpdObject.ID;
            }
        }
    }
}
