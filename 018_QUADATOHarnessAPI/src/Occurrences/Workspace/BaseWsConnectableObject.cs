/*
 * Exposes a connector occurrence in the workspace through the API. Each property either delegates
 * to a Get/Set helper of the same name or reads and writes the underlying OccConnector directly.
 * Every direct access runs between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks that the
 * API is initialized and that the ID still resolves to a registered OccConnector, and HpdAccessEnd
 * copies that object's ID back into _ID. Direct setters write the new value on the core object,
 * then pass the old and new values, the property name and a category to
 * InvokePropertyStorageCommand. Any exception raised inside a direct accessor goes to
 * ExceptionResolver.ResolveAllExceptions, and the exception it returns is thrown in its place.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Abstract class for Base Connectable Objects.
    /// </summary>
    public abstract class BaseWsConnectableObject : BaseWsOccurrence, IConnectableObjectBase, IWireHarnessAddable, IPatternable, ITransformable,
        ITranslatable, IRotateable, IElectricalOptionsMember, IComplexEntityAddable, IPinHost, IExportable3D
    {
        #region Properties

        /// <inheritdoc/>
        public IPinBase GroupedPin => this.GetGroupedPin();

        /// <inheritdoc/>
        public IEnumerable<IPinBase> Pins => this.GetPins();

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <inheritdoc/>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <inheritdoc />
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();
            set
            {
                // A null list is rejected before delegating, so SetElectricalOptions never
                // receives null from this setter.
                Common.Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetElectricalOptions(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    // Every direct read resolves the occurrence afresh with the Common request. A
                    // deleted occurrence or an uninitialized API therefore fails here with the
                    // matching exception rather than returning stale data.
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdObject.InBom);
                    // Reached only when the read succeeded; if anything above throws, _ID is left
                    // unchanged.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    // Callers receive the exception returned by ResolveAllExceptions, not the
                    // original one.
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so its failure also passes through
                    // ExceptionResolver.
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Captured before the write below, because afterwards the property already
                    // holds the new value and the storage command could no longer see the previous
                    // one.
                    var oldValue = hpdObject.InBom;
                    // The conversion happens before any write, so a failing cast leaves the
                    // occurrence untouched.
                    var newValue = (bool)value.Value;
                    // Writes through reflection on the object's runtime type, using the property
                    // name taken from nameof.
                    hpdObject.GetType().GetProperty(nameof(OccConnector.InBom)).SetValue(hpdObject, newValue);
                    // The same PropertyInfo is fetched again to supply the name and attributes
                    // passed to the storage command.
                    var storage = hpdObject.GetType().GetProperty(nameof(OccConnector.InBom));
                    var attributes = storage.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var category = storage.Name;
                    // The category is the property name when the property carries an
                    // EditorAttribute and an empty string otherwise. For example, InBom gives
                    // "InBom" with the attribute and "" without it.
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }

                    // The new value is already on the object at this point; the command receives
                    // both values, the core property name and the category.
                    InvokePropertyStorageCommand(hpdObject, storage.Name, oldValue, newValue, category);
                    // Runs only when every step above succeeded; after an exception _ID keeps its
                    // previous value.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    // Same write sequence as the InBom setter, applied to Selectable.
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Selectable;
                    var newValue = (bool)value.Value;
                    hpdObject.GetType().GetProperty(nameof(OccConnector.Selectable)).SetValue(hpdObject, newValue);
                    var storage = hpdObject.GetType().GetProperty(nameof(OccConnector.Selectable));
                    var attributes = storage.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var category = storage.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, storage.Name, oldValue, newValue, category);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get => this.GetAnchored();
            set
            {
                // Here validation runs outside any try block, unlike the directly implemented
                // setters such as InBom.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc />
        public TransformProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc />
        public TransformProperty<AngleProperty> Rotation
        {
            get => this.GetRotation();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetRotation(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <inheritdoc />
        public TextProperty RefDes
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(hpdObject.RefDes);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.RefDes;
                    // RefDes is text, so value.Value is cast to string; as with the Boolean
                    // setters, the cast precedes any write.
                    var newValue = (string)value.Value;
                    hpdObject.GetType().GetProperty(nameof(OccConnector.RefDes)).SetValue(hpdObject, newValue);
                    var storage = hpdObject.GetType().GetProperty(nameof(OccConnector.RefDes));
                    var attributes = storage.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var category = storage.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, storage.Name, oldValue, newValue, category);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc />
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only: there is no setter, and the value comes from the core
                    // StripLength.
                    returnValue = new LengthProperty(hpdObject.StripLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return returnValue;
            }
        }

        /// <inheritdoc />
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only, backed by the core AddOnLength value.
                    returnValue = new LengthProperty(hpdObject.AddOnLength);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return returnValue;
            }
        }

        /// <inheritdoc />
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Backed by the core PlugRequired value.
                    returnValue = new BooleanProperty(hpdObject.PlugRequired);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return returnValue;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same sequence as InBom. The command and the category use the core name
                    // PlugRequired, not the API name CavityPlugRequired.
                    var oldValue = hpdObject.PlugRequired;
                    var newValue = (bool)value.Value;
                    hpdObject.GetType().GetProperty(nameof(OccConnector.PlugRequired)).SetValue(hpdObject, newValue);
                    var storage = hpdObject.GetType().GetProperty(nameof(OccConnector.PlugRequired));
                    var attributes = storage.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var category = storage.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, storage.Name, oldValue, newValue, category);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty WireTerminalRequired
        {
            get => this.GetWireTerminalRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetWireTerminalRequired(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty WireTerminalOnPinRequired
        {
            get => this.GetWireTerminalOnPinRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetWireTerminalOnPinRequired(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty CavitySealRequired
        {
            get => this.GetCavitySealRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetCavitySealRequired(value);
            }
        }

        /// <inheritdoc/>
        public BooleanProperty MultipleSealRequired
        {
            get => this.GetMultipleSealRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetMultipleSealRequired(value);
            }
        }

        /// <inheritdoc />
        public TextProperty Gender
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; the text is the ToString result of GenderType, so it follows that
                    // type's naming with no separate mapping.
                    returnValue = new TextProperty(hpdObject.GenderType.ToString());
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return returnValue;
            }
        }

        /// <inheritdoc />
        public BooleanProperty WireHarnessSeparator
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Backed by the core HarnessIDSeparation value.
                    returnValue = new BooleanProperty(hpdObject.HarnessIDSeparation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Common.Validations.ValidateNonNullArguments(() => new[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same sequence as InBom. The command receives the core name
                    // HarnessIDSeparation rather than WireHarnessSeparator.
                    var oldValue = hpdObject.HarnessIDSeparation;
                    var newValue = (bool)value.Value;
                    hpdObject.GetType().GetProperty(nameof(OccConnector.HarnessIDSeparation)).SetValue(hpdObject, newValue);
                    var storage = hpdObject.GetType().GetProperty(nameof(OccConnector.HarnessIDSeparation));
                    var attributes = storage.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var category = storage.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        category = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, storage.Name, oldValue, newValue, category);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only passes the id to the base. The core object is resolved later, on each accessor
        /// call, through HpdAccessBegin.
        /// </summary>
        internal BaseWsConnectableObject(string id) : base(id)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves the core connector behind this wrapper; after a successful access, HpdAccessEnd
        /// must follow. The checks run in order: API state, then existence and type of the instance
        /// for _ID, then registration with its parent organizer.
        /// </summary>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no lookup is attempted while the API is not in the Initialized
            // state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The pattern match also fails when an instance with this ID exists but is not an
            // OccConnector, so that case is reported as invalid too.
            if (!(SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) is OccConnector hpdObject))
            {
                throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // Finding the object by ID is not enough: it must also be registered with its parent
            // organizer, otherwise it is reported as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new Exceptions.OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            // Only an initialized API and a registered OccConnector reach this return.
            return hpdObject;
        }

        /// <summary>
        /// Keeps the wrapper's ID in step with the core object after an access.
        /// </summary>
        internal void HpdAccessEnd(OccConnector hpdObject)
        {
            if (hpdObject != null)
            {
                // The next HpdAccessBegin looks the object up under this ID; a null argument
                // leaves _ID as it was.
                this._ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
