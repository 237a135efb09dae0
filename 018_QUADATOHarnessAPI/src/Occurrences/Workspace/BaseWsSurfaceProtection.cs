namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;
    using API.ApiProperties;
    using API.Common;
    using API.Common.Enums;
    using API.DataStructures;
    using API.DataStructures.Appearance;
    using API.Exceptions;
    using API.Interfaces;
    using API.Occurrences.Interfaces;
    using Core.Appearance;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Base class for workspace occurrences. 
    /// <para>Occurrence is an instance of table entry from the library maintained in the project, and represents manufacturing part used for wiring. 
    /// It contains information about where the occurrence is used and connections to other occurrences.</para>
    /// </summary>
    public abstract class BaseWsSurfaceProtection : BaseWsOccurrence, IOccSurfaceProtection
    {
        internal BaseWsSurfaceProtection(string id)
            : base(id)
        {
        }
        
        #region Encloser type properties

        /// <summary>
        /// Gets the material of this surface protection.
        /// </summary>
        public MaterialInfo Material
        {
            get
            {
                MaterialInfo returnValue;

                try
                {
                    OccSurfaceProtectionBase hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // If Original is not a Core Material, the cast yields null and that null is
                    // what MaterialInfo receives.
                    returnValue = new MaterialInfo(hpdInstance.Material_UI.Original as QUADATO.Harness.Core.Appearance.Material);

                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
        }
        #endregion Encloser type properties

        #region Common properties

        /// <summary>
        /// Gets or sets the list of user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets the wire harness in which this occurrence is used. If not used, it is null.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            get { return this.GetWireHarness(); }
            set { this.SetWireHarness(value); }
        }

        /// <summary>
        /// Gets or sets the supplier of this occurrence.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }

            set
            {
                // Null part numbers are rejected before reaching the helper.
                Validations.ValidateNonNullArguments(() => value);
                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer of this occurrence.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets or sets the electrical options of the occurrence.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                IList<ElectricalOption> retList = null;
                retList = this.GetElectricalOptions();

                return retList;
            }

            set
            {
                // Null is rejected; an empty list is accepted.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>Gets or sets a value indicating whether this <see cref="T:QUADATO.Harness.API.Occurrences.IOccurrence" /> should be part of the bill of materials.</summary>
        /// <value>
        /// <c>true</c> if [in bom]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty InBom
        {
            get
            {
                OccSurfaceProtectionBase hpdInstance;
                BooleanProperty returnValue;

                try
                {
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdInstance.InBom);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // Inside the try, so a null argument also goes through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => value);
                    OccSurfaceProtectionBase hpdInstance;
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Execute storage command

                    // First remember previous value
                    bool prevValue = hpdInstance.InBom;

                    // Store new value
                    bool newValue = (bool)value.Value;
                    // The core property is found by name so its EditorAttribute can decide the UI
                    // name for the undo record.
                    System.Reflection.PropertyInfo propertyInfo = hpdInstance.GetType().GetProperty("InBom");
                    propertyInfo.SetValue(hpdInstance, newValue);

                    // Without an EditorAttribute the UI name handed to the storage command is
                    // empty.
                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string uiName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        uiName = string.Empty;
                    }
                    // The new value is already applied; the command records the previous and new
                    // values so the change can be undone.
                    this.InvokePropertyStorageCommand(hpdInstance, propertyInfo.Name, prevValue, newValue, uiName);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUADATO.Harness.API.Occurrences.IOccurrence"/> should be exported to Quadato.
        /// </summary>
        /// <value>
        /// <c>true</c> if [quadato export]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty QuadatoExport
        {
            get
            {
                OccSurfaceProtectionBase hpdInstance;
                BooleanProperty returnValue;

                try
                {
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdInstance.P8Exportable);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccSurfaceProtectionBase hpdInstance;
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Execute storage command

                    // First remember previous value
                    bool prevValue = hpdInstance.P8Exportable;

                    // Store new value
                    bool newValue = (bool)value.Value;
                    // QuadatoExport is stored in the core property P8Exportable.
                    System.Reflection.PropertyInfo propertyInfo = hpdInstance.GetType().GetProperty("P8Exportable");
                    propertyInfo.SetValue(hpdInstance, newValue);

                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string uiName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        uiName = string.Empty;
                    }

                    // Recorded after the value is set, with the previous value kept for undo.
                    this.InvokePropertyStorageCommand(hpdInstance, propertyInfo.Name, prevValue, newValue, uiName);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of this instance.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnValue;

                try
                {
                    OccSurfaceProtectionBase hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The colour is read from the value holder; this property has no setter, so
                    // colour cannot be changed through it.
                    returnValue = new ColorProperty(hpdInstance.Color.ValueHolder.Color);

                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public LengthProperty Length
        {
            get
            {
                LengthProperty returnValue;

                try
                {
                    OccSurfaceProtectionBase hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The length is taken from Length_VH and is read-only here.
                    returnValue = new LengthProperty(hpdInstance.Length_VH);

                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }
        }
        #endregion

        #region Hpd Access

        /// <summary>
        /// Resolves the ID to an OccSurfaceProtectionBase and rejects an uninitialized API, a
        /// missing or other-typed occurrence, and one no longer registered with its organizer.
        /// </summary>
        internal OccSurfaceProtectionBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccSurfaceProtectionBase hpdInstance = BaseOccurrence.FindInstance(this._ID) as OccSurfaceProtectionBase;

            if (hpdInstance == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            else if (hpdInstance.ParentOrganizer.IsOccRegistered(hpdInstance) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdInstance;
        }

        /// <summary>
        /// Keeps the stored ID in step with the core object after each access.
        /// </summary>
        internal void HpdAccessEnd(OccSurfaceProtectionBase hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
