/*
 * Presents a workspace cavity seal occurrence to API callers by keeping its ID and resolving the
 * core OccCavitySeal each time a directly backed property is used. HpdAccessBegin checks the API
 * state and that the occurrence exists and is registered, the accessor reads or changes the core
 * object, and HpdAccessEnd then stores the core object's ID back into _ID. The boolean setters
 * first capture the stored flag, then assign the new one via reflection, then pass old and new
 * values to InvokePropertyStorageCommand. CavitySize and Diameter are read-only wrappers around
 * core values, and the remaining members delegate to shared helpers.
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
    /// Represents the WS cavity seal occurrence.
    /// </summary>
    public class OccWsCavitySeal : BaseWsOccurrence, IOccCavitySeal
    {
        /// <summary>
        /// <see cref="IOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            // Unlike Supplier, Manufacturer and ElectricalOptions, this setter makes no null check
            // of its own before calling the helper.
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
        /// <see cref="IOccCavitySeal.Supplier"/>
        /// </summary>
        public DataStructures.LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // Null is refused before SetSupplier is reached. The check is outside a try, so
                // this class does not route its exception through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// <see cref="IOccCavitySeal.Manufacturer"/>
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
                // The list itself must not be null; only the reference is checked here, not its
                // entries.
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
                    // Each read resolves the core seal again, so a seal deleted since the last
                    // access fails here instead of returning an old value.
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty propertyObject = new BooleanProperty(hpdOccCavitySeal.InBom);
                    // Not reached if the read above throws, so _ID is only updated after a
                    // successful access.
                    this.HpdAccessEnd(hpdOccCavitySeal);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    // Exceptions from HpdAccessBegin or the read are converted by
                    // ExceptionResolver, and the returned exception is thrown instead of the
                    // original.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // Because this check is inside the try, a null argument is reported through
                    // ExceptionResolver as well.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    #region Handle Modification History
                    // Reading the flag before SetValue keeps the old value. Example: stored false
                    // and value true gives deeper false and current true.
                    bool deeper = hpdOccCavitySeal.InBom;
                    // Converting the new value before the write means a failed cast leaves the
                    // core seal untouched.
                    bool current = (bool)value.Value;
                    System.Reflection.PropertyInfo p = hpdOccCavitySeal.GetType().GetProperty("InBom");
                    // The new flag is assigned through reflection on the runtime type of the core
                    // object, which invokes that property's setter.
                    p.SetValue(hpdOccCavitySeal, current);
                    // Attributes are searched with inheritance. Without an EditorAttribute, an
                    // empty string replaces the property name in the last argument.
                    Object[] atts = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string modifiedPropertyName = p.Name;
                    if (atts == null || atts.Length == 0)
                        modifiedPropertyName = string.Empty;

                    // Called only after the write, with the old and new values; for the example it
                    // receives "InBom", false, true and either "InBom" or "".
                    this.InvokePropertyStorageCommand(hpdOccCavitySeal, p.Name, deeper, current, modifiedPropertyName);
                    #endregion

                    this.HpdAccessEnd(hpdOccCavitySeal);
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
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty propertyObject = new BooleanProperty(hpdOccCavitySeal.P8Exportable);
                    this.HpdAccessEnd(hpdOccCavitySeal);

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
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    #region Handle Modification History
                    // Same sequence as InBom: read the old flag, write the new one, then record
                    // both. The API name QuadatoExport maps to the P8Exportable field.
                    bool deeper = hpdOccCavitySeal.P8Exportable;
                    bool current = (bool)value.Value;
                    System.Reflection.PropertyInfo p = hpdOccCavitySeal.GetType().GetProperty("P8Exportable");
                    // As in InBom, this write happens between reading deeper and calling
                    // InvokePropertyStorageCommand, so the recorded old value predates the change.
                    p.SetValue(hpdOccCavitySeal, current);
                    Object[] atts = p.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string modifiedPropertyName = p.Name;
                    if (atts == null || atts.Length == 0)
                        modifiedPropertyName = string.Empty;

                    // Receives "P8Exportable" as the property name even though the API member is
                    // QuadatoExport.
                    this.InvokePropertyStorageCommand(hpdOccCavitySeal, p.Name, deeper, current, modifiedPropertyName);
                    #endregion

                    this.HpdAccessEnd(hpdOccCavitySeal);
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
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // There is no setter; the value is only read from the core seal.
                    LengthProperty propertyObject = new LengthProperty(hpdOccCavitySeal.CavitySize);
                    this.HpdAccessEnd(hpdOccCavitySeal);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// This property describes that outer diameter interval of the cavity seal has to be held.
        /// </summary>
        /// <seealso cref="IOccCavitySeal.Diameter"/>
        public LengthProperty Diameter
        {
            get
            {
                try
                {
                    OccCavitySeal hpdOccCavitySeal = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Diameter is backed by the core DiameterInterval, not by a property named
                    // Diameter, and has no setter.
                    LengthProperty propertyObject = new LengthProperty(hpdOccCavitySeal.DiameterInterval);
                    this.HpdAccessEnd(hpdOccCavitySeal);

                    return propertyObject;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Stores the ID only. Whether it names an existing seal is first checked when a property
        /// calls HpdAccessBegin.
        /// </summary>
        internal OccWsCavitySeal(string id)
            : base(id)
        {
        }

        internal OccCavitySeal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so an uninitialized API gives
            // HpdApiNotInitializedException even for a valid ID.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Gives null if the ID is unknown or names an occurrence that is not an OccCavitySeal,
            // and both cases are reported as ObjectInvalidException.
            OccCavitySeal hpdOccCavitySeal = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCavitySeal;

            // The null test has to come first, since the registration check reads ParentOrganizer.
            // A seal that is still found but no longer registered raises
            // OccurrenceDeletedException.
            if (hpdOccCavitySeal == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            else if (!hpdOccCavitySeal.ParentOrganizer.IsOccRegistered(hpdOccCavitySeal))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return hpdOccCavitySeal;
        }

        internal void HpdAccessEnd(OccCavitySeal hpdObject)
        {
            if (hpdObject != null)
            {
                // Follows the core seal's ID, so if that ID differs from the stored one, later
                // lookups use the new value. A null argument changes nothing.
                this._ID = hpdObject.ID;
            }
        }
    }
}
