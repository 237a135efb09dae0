using System;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.DataStructures;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Interfaces;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Base class for workspace occurrences. 
    /// <para>Occurrence is an instance of table entry from the library maintained in the project, and represents manufacturing part used for wiring. 
    /// It contains information about where the occurrence is used and connections to other occurrences.</para>
    /// </summary>
    public abstract class BaseWsLeadingPart : BaseWsOccurrence, IOccLeadingPartBase
    {
        internal BaseWsLeadingPart(string id)
            : base(id)
        {
        }

        #region Common properties

        /// <summary>
        /// Gets or sets the list of user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to shared helpers; the access checks live in those helpers, not here.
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
                // Null is rejected before the helper is called, so the helper never receives a
                // null part number.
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
                // A null list is rejected; an empty list passes validation.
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
                OccLeadingPart hpdInstance;
                BooleanProperty returnValue;

                try
                {
                    // Every access goes through HpdAccessBegin, so a deleted or unknown occurrence
                    // raises an exception here rather than returning a default.
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdInstance.InBom);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    // Any failure, including the validation exceptions, is translated by
                    // ExceptionResolver before reaching the caller.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // Validation sits inside the try, so a null value is also passed through
                    // ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => value);
                    OccLeadingPart hpdInstance;
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Execute storage command

                    // First remember previous value
                    bool prevValue = hpdInstance.InBom;

                    // Store new value
                    bool newValue = (bool)value.Value;
                    // The property is fetched by name through reflection so its metadata can
                    // decide the UI name passed to the undo command. Renaming InBom on the core
                    // type makes GetProperty return null and SetValue throw.
                    System.Reflection.PropertyInfo propertyInfo = hpdInstance.GetType().GetProperty("InBom");
                    propertyInfo.SetValue(hpdInstance, newValue);

                    // Only properties carrying an EditorAttribute keep their name as the UI name;
                    // all others pass an empty string to the storage command.
                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string uiName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        uiName = string.Empty;
                    }
                    // The value is already written before the storage command is recorded, so the
                    // command receives both old and new values for undo. If this call throws, the
                    // new value stays set.
                    this.InvokePropertyStorageCommand(hpdInstance, propertyInfo.Name, prevValue, newValue, uiName);
                    this.HpdAccessEnd(hpdInstance);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>Gets the type of the cable unit.</summary>
        /// <value>
        /// The cable unit.
        /// </value>
        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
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
                OccLeadingPart hpdInstance;
                BooleanProperty returnValue;

                try
                {
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // QuadatoExport is read from P8Exportable on the core occurrence.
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
                    OccLeadingPart hpdInstance;
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Execute storage command

                    // First remember previous value
                    bool prevValue = hpdInstance.P8Exportable;

                    // Store new value
                    bool newValue = (bool)value.Value;
                    // Quadato export maps onto the core property P8Exportable; this name has to
                    // match the core type exactly.
                    System.Reflection.PropertyInfo propertyInfo = hpdInstance.GetType().GetProperty("P8Exportable");
                    propertyInfo.SetValue(hpdInstance, newValue);

                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string uiName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        uiName = string.Empty;
                    }

                    // Same pattern as InBom: the value is set first, then recorded for undo with
                    // its previous value.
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
        /// Gets or sets a value indicating whether this <see cref="T:QUADATO.Harness.API.Occurrences.IOccurrence"/> can be selected and edited using the WireHarness 3D designer.
        /// </summary>
        /// <value>
        /// <c>true</c> if [selectable]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty Selectable
        {
            get
            {
                OccLeadingPart hpdInstance;
                BooleanProperty returnValue;

                try
                {
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdInstance.Selectable);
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
                    OccLeadingPart hpdInstance;
                    hpdInstance = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Execute storage command

                    // First remember previous value
                    bool prevValue = hpdInstance.Selectable;

                    // Store new value
                    bool newValue = (bool)value.Value;
                    // Selectable is written by reflection for the same reason as InBom; the name
                    // string must match the core property.
                    System.Reflection.PropertyInfo propertyInfo = hpdInstance.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdInstance, newValue);

                    object[] attrs = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string uiName = propertyInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    {
                        uiName = string.Empty;
                    }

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
        /// Gets or sets a value indicating whether this <see cref="T:QUADATO.Harness.API.Occurrences.IOccurrence"/> can be changed.
        /// </summary>
        /// <value>
        /// <c>true</c> if [anchored]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // Null is rejected here; the BooleanProperty itself is handed to the helper
                // unchanged.
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                // A null transform is rejected before any position change is attempted.
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        public TransformProperty<AngleProperty> Rotation
        {
            get
            {
                return this.GetRotation();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetRotation(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:QUADATO.Harness.API.Occurrences.IOccurrence" /> should be exported to 3D model. 
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetExportable3D(value);
            }
        }
        #endregion

        #region 3D related methods

        /// <summary>
        /// Gets the control points.
        /// </summary>
        public abstract IEnumerable<IControlPoint> GetControlPoints();
        #endregion

        #region Hpd Access

        /// <summary>
        /// Resolves this wrapper's ID to the live core occurrence and fails fast instead of
        /// returning a stale object. Checks run in order: API initialized, ID found as an
        /// OccLeadingPart, still registered with its organizer. An ID that resolves to another
        /// occurrence type yields null from the cast and is reported as nonexistent.
        /// </summary>
        internal OccLeadingPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccLeadingPart hpdInstance = BaseOccurrence.FindInstance(this._ID) as OccLeadingPart;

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
        /// Re-reads the ID from the core object after access so this wrapper follows it if the ID
        /// changed during the call. A null argument leaves the stored ID untouched.
        /// </summary>
        internal void HpdAccessEnd(OccLeadingPart hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
