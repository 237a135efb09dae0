using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    ///<summary>
    /// Represents a cable tie placed in the workspace.
    ///</summary>
    public abstract class BaseWsCableTie : BaseWsOccurrence,
            ICableTieBase,
            IWireHarnessAddable,
            I3DOccurrence
    {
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
            // Null is rejected before SetSupplier. An empty name together with empty part numbers
            // raises EmptyPropertiesException.
            set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetSupplier(value); }
        }
        /// <summary>
        /// Gets or sets part's manufacturer.
        /// </summary>
        /// <exception cref="EmptyPropertiesException">Both manufacturer name and part numbers are empty</exception>
        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            // Same rule as Supplier: null is rejected first, and an empty name and numbers raise
            // EmptyPropertiesException.
            set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetManufacturer(value); }
        }

        /// <summary>
        /// Gets/sets electrical options for this object.
        /// </summary>
        /// <exception cref="TypeViolationException">Given list contains elements which are not in the library definition's electrical options</exception>
        /// <exception cref="ProtectionDemandedException">The caller does not have the required API permission (ScopeType.DESIGN, ModeType.WRITE)</exception>
        public IList<ElectricalOption> ElectricalOptions
        {
            // The explicit interface cast is needed to reach IElectricalOptionsMember.
            get { return ((IElectricalOptionsMember)this).GetElectricalOptions(); }
            set 
            { 
                // Null is rejected here. Options outside the library definition raise
                // TypeViolationException further in.
                Validations.ValidateNonNullArguments(() => new object[] { value }); 
                ((IElectricalOptionsMember)this).SetElectricalOptions(value); 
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
                    // Only OccTie hpd objects are served by this wrapper, so tie-specific members
                    // such as Width_VH are available.
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.InBom);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Failures are converted by ExceptionResolver, so callers never see raw lookup
                    // or reflection exceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Validation sits inside the try block, so a null argument is converted like
                    // other failures.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value is taken before the write so the recorded command can undo it.
                    bool oldValue = hpdObject.InBom;
                    // The cast throws if Value is null or is not a bool. The tie is still
                    // unchanged then.
                    bool newValue = (bool)value.Value;
                    // This name must match the OccTie property. A mismatch returns null, and the
                    // next line throws.
                    PropertyInfo pInfo = hpdObject.GetType().GetProperty("InBom");
 
                    // The tie is changed first. The command below records the change already
                    // applied.
                    pInfo.SetValue(hpdObject, newValue);
                    // An EditorAttribute, declared or inherited, makes the property name the
                    // group; without one the group is empty.
                    object[] a = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string groupName = pInfo.Name;
                    if (a == null || a.Length == 0)
                    {
                        groupName = string.Empty;
                    }

                    // Makes the change undoable with both values and the group name.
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
        /// Gets or sets P8 Export property.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty value;
                try
                {
                    // Reads the P8Exportable flag; exposed under the QuadatoExport name.
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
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

                    // Same sequence as InBom: validate, look up, capture old, write, record
                    // command.
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    bool oldValue = hpdObject.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // Depends on the exact hpd property name "P8Exportable".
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

        /// <summary>
        /// Gets or sets anchored info.
        /// </summary>
        public BooleanProperty Anchored
        {
            get { return this.GetAnchored(); }
            set
            {
                // Null is rejected before the shared anchoring setter runs.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets or sets the translation of this object.
        /// </summary>
        /// <exception cref="ProtectionDemandedException">The caller does not have the required API permission (ScopeType.DESIGN, ModeType.WRITE)</exception>
        /// <exception cref="LibraryPartNotFoundException">Object has no library part assigned</exception>
        public TransformProperty<LengthProperty> Position
        {
            get { return this.GetPosition(); }
            // Null is rejected first. Per the contract, a tie with no library part raises
            // LibraryPartNotFoundException.
            set { Validations.ValidateNonNullArguments(() => new object[] { value }); this.SetPosition(value); }
        }

        /// <summary>
        /// Gets or sets 3D export property.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get { return this.GetExportable3D(); }
            set {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
             }
        }

        /// <summary>
        /// Width of the object.
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read only. Each read wraps the current hpd Width_VH in a new LengthProperty,
                    // so changing it does not change the tie.
                    value = new LengthProperty(hpdObject.Width_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets color of the object.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty value;
                try
                {
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read only. A new ColorProperty is built from the tie's current color on
                    // every access.
                    value = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }

        /// <summary>
        /// Gets maximal diameter property.
        /// </summary>
        public LengthProperty MaximalDiameter
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccTie hpdObject = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Read only. It wraps MaxDiameter_VH, the largest diameter recorded on the
                    // tie.
                    value = new LengthProperty(hpdObject.MaxDiameter_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
        }
        

        internal BaseWsCableTie(string id)
            : base(id) 
        { }

        /// <summary>
        /// Gets the object of corresponding hpd type based on the operation type.
        /// Caller is responsible for calling 'HpdAccessEnd' in a final block after all work is done
        /// </summary>
        /// <param name="dataRequest">Data request type</param>
        /// <returns>HPD object</returns>
        internal OccTie HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            // No lookup is made until the API reports the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A non-tie object under this ID yields null and is reported as nonexistent.
            OccTie hpdObject = (BaseOccurrence.FindInstance(this._ID)) as OccTie;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // A found tie that is no longer registered with its organizer counts as deleted.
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
        internal void HpdAccessEnd(OccTie hpdObject)
        {
            if (null != hpdObject)
            {
                // Refreshes the cached ID from the tie, so the next lookup uses its current ID.
                base._ID = hpdObject.ID;
            }
        }
    }
}
