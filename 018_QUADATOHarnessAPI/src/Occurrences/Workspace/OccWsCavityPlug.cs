/*
 * Exposes a workspace cavity plug occurrence through the public API while holding only its ID, and
 * looks up the core OccCavityPlug again on every access to a directly read property. Each such
 * access calls HpdAccessBegin, which checks that the API is initialized and that the occurrence
 * exists and is still registered. It then reads or writes the core object and calls HpdAccessEnd,
 * which copies the core object's ID back into _ID. The InBom and QuadatoExport setters read the
 * old flag, write the new one through reflection and pass both values to
 * InvokePropertyStorageCommand. Failures inside these accessors are rethrown through
 * ExceptionResolver, while the remaining properties delegate to shared Get and Set helpers.
 */
namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Represents the WS cavity plug occurrence.
    /// </summary>
    public class OccWsCavityPlug : BaseWsOccurrence, IOccCavityPlug
    {
        /// <summary>
        /// <see cref="IOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            // This setter hands value to the helper without the null check that the Supplier,
            // Manufacturer and ElectricalOptions setters make here.
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// <see cref="IWireHarnessAddable.WireHarness"/>
        /// </summary>
        /// <seealso cref="IWireHarnessAddable.WireHarness"/>
        public IOccWireHarness WireHarness
        {
            get { return this.GetWireHarness(); }
            set { this.SetWireHarness(value); }
        }

        /// <summary>
        /// <see cref="IOccCavityPlug.Supplier"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // Null is rejected before SetSupplier runs. The check is outside any try, so in
                // this class its exception is not passed through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// <see cref="IOccCavityPlug.Manufacturer"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets or sets the electrical options.
        /// </summary>
        /// <value>
        /// The electrical options.
        /// </value>
        /// <seealso cref="ElectricalOptionsMemberExtensions.ElectricalOptions"/>
        /// <seealso cref="IElectricalOptionsMember"/>
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// This property determines whether the occurrence is displayed in the bill of materials.
        /// </summary>
        /// <seealso cref="IElectricalOptionsMember.ElectricalOptions"/>
        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    // The core object is fetched anew on each read, so a missing or deleted
                    // occurrence surfaces as an exception here rather than as a stale value.
                    OccCavityPlug hpdOccCavityPlug = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty propertyObject = new BooleanProperty(hpdOccCavityPlug.InBom);
                    // This is skipped when the read throws, so _ID is refreshed only after a
                    // successful access.
                    this.HpdAccessEnd(hpdOccCavityPlug);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    // Every failure, including the state and existence checks in HpdAccessBegin,
                    // is handed to ExceptionResolver, and the exception it returns is thrown in
                    // place of the original.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // Validation sits inside the try, so a null value is reported through
                    // ExceptionResolver, unlike in the Supplier setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCavityPlug hpdOccCavityPlug = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    #region Handle Modification History
                    // The old flag must be read before SetValue below, or deeper would already
                    // equal current. For example, stored true and value false gives deeper true
                    // and current false.
                    bool deeper = hpdOccCavityPlug.InBom;
                    // The cast runs before anything is written, so if it fails the core object is
                    // left unchanged.
                    bool current = (bool)value.Value;
                    System.Reflection.PropertyInfo p = hpdOccCavityPlug.GetType().GetProperty("InBom");
                    // Writing through the PropertyInfo runs the core property's setter on the
                    // object found by HpdAccessBegin.
                    p.SetValue(hpdOccCavityPlug, current);
                    // The attribute search includes inherited attributes. The property name is
                    // passed as the last argument only when an EditorAttribute is present;
                    // otherwise an empty string is passed.
                    Object[] atts = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string modifiedPropertyName = p.Name;
                    if (atts == null || atts.Length == 0)
                        modifiedPropertyName = string.Empty;

                    // This runs after the write and receives the core object, the name, the old
                    // and new values, and the name or empty string chosen above. In the example it
                    // is called with "InBom", true, false and then either "InBom" or "".
                    this.InvokePropertyStorageCommand(hpdOccCavityPlug, p.Name, deeper, current, modifiedPropertyName);
                    #endregion

                    this.HpdAccessEnd(hpdOccCavityPlug);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The cable unit which the contact is assigned to.
        /// </summary>
        /// <seealso cref="ICableUnitAddable.CableUnit"/>
        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
        }

        /// <summary>
        /// The property governing whether an object is exported to Quadato 2.4 (and later).
        /// </summary>
        /// <seealso cref="IQuadatoExportable.QuadatoExport"/>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    OccCavityPlug hpdOccCavityPlug = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty propertyObject = new BooleanProperty(hpdOccCavityPlug.P8Exportable);
                    this.HpdAccessEnd(hpdOccCavityPlug);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCavityPlug hpdOccCavityPlug = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    #region Handle Modification History
                    // QuadatoExport is stored in P8Exportable and follows the same read-old,
                    // write, record order as InBom.
                    bool deeper = hpdOccCavityPlug.P8Exportable;
                    bool current = (bool)value.Value;
                    System.Reflection.PropertyInfo p = hpdOccCavityPlug.GetType().GetProperty("P8Exportable");
                    p.SetValue(hpdOccCavityPlug, current);
                    Object[] atts = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string modifiedPropertyName = p.Name;
                    if (atts == null || atts.Length == 0)
                        modifiedPropertyName = string.Empty;

                    // As with InBom, this runs after the write, and its last argument is
                    // P8Exportable only when that property carries an EditorAttribute.
                    this.InvokePropertyStorageCommand(hpdOccCavityPlug, p.Name, deeper, current, modifiedPropertyName);
                    #endregion

                    this.HpdAccessEnd(hpdOccCavityPlug);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// The minimum outer diameter of the cavity.
        /// </summary>
        /// <seealso cref="ICavity.CavityDiameter"/>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    OccCavityPlug hpdOccCavityPlug = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CavitySize has no setter, so it can only be read from the core object.
                    LengthProperty propertyObject = new LengthProperty(hpdOccCavityPlug.CavitySize);
                    this.HpdAccessEnd(hpdOccCavityPlug);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only the ID is stored. No lookup happens here, so an unknown ID first shows up as an
        /// exception on the first property access.
        /// </summary>
        internal OccWsCavityPlug(string id)
            : base(id)
        {
        }


        internal OccCavityPlug HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // This is checked first, so no core lookup is attempted while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast yields null both when no instance has this ID and when the instance
            // found is not an OccCavityPlug, and both cases end in ObjectInvalidException.
            OccCavityPlug hpdOccCavityPlug = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCavityPlug;

            // The null test must come before the registration check, because that check
            // dereferences ParentOrganizer. An object that is found but no longer registered with
            // its organizer is reported as deleted.
            if (hpdOccCavityPlug == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            else if (!hpdOccCavityPlug.ParentOrganizer.IsOccRegistered(hpdOccCavityPlug))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return hpdOccCavityPlug;
        }

        internal void HpdAccessEnd(OccCavityPlug hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's ID back, so later lookups use whatever ID that object
                // now reports. A null argument leaves _ID unchanged.
                this._ID = hpdObject.ID;
            }
        }
    }
}
