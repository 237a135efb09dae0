using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents the base Special Component object within WorkDesk Document.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Color", Justification = "The API needs to define the named property Color.")]
    public abstract class BaseWdSpecialComponent : BaseWdOccurrence, ISpecialComponentBase
    {
        /// <summary>
        /// Not Applicable for API object
        /// </summary>
        public bool IsFlat => false;

        /// <summary>
        /// Gets collection of virtual pins of special component.
        /// </summary>
        /// <returns>collection of Virtual Pins of special component</returns>
        public IEnumerable<IPinBase> Pins => this.GetPins();

        /// <summary>
        /// Gets the connected wires of the special component object.
        /// </summary>
        /// <returns>list of wires connected to the special component.</returns>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some referance property is found null.</exception>
        public IEnumerable<IReconnectable> GetConnectedWires()
        {
            // Every failure, including the access checks in HpdAccessBegin, is passed through
            // ExceptionResolver so callers see the API exception types listed above rather than
            // internal ones.
            try
            {
                // The Full data request is used here, unlike the property accessors in this class,
                // which all ask for Common.
                var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Full);

                // The wires are wrapped into a list here, before HpdAccessEnd and inside this try
                // block, so exceptions raised by the conversion are passed through
                // ExceptionResolver.
                var connectedWire = ((ProjectCore.FlexDesigner)hpdObject.ParentOrganizer).GetNotConnectedWireList(hpdObject, true, true)
                    .Select(w => (IReconnectable)this._occFactory.GetApiOccurrence(w as ProjectCore.Occurrences.BaseOccurrence)).ToList();

                // HpdAccessEnd is reached only on success. If an exception is thrown before this
                // line, the stored ID is left as it was.
                this.HpdAccessEnd(hpdObject);
                return connectedWire;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #region IVirtualPinsWrapper members

        /// <summary>
        /// Adds an auxiliary virtual pin on Special Component.
        /// </summary>
        /// <returns>Returns the added IOccAuxiliaryVirtualPin.</returns>
        /// <exception cref="TechValueInvalidException">Exception is throw when committed value is insufficient.</exception>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some referance property is found null.</exception>
        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin() => this.AddAuxiliaryVirtualPinImplementation();

        /// <summary>
        /// Removes an auxiliary virtual pin from Special Component.
        /// </summary>
        /// <param name="auxiliaryVirtualPin">Auxiliary virtual pin which needs to be removed.</param>
        /// <exception cref="TechValueInvalidException">Exception is throw when committed value is insufficient.</exception>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some referance property is found null.</exception>
        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin) =>
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);

        #endregion

        /// <summary>
        /// Gets or sets the User Defined List.
        /// </summary>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some referance property is found null.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Reading and writing are delegated, so null and empty handling is whatever
            // GetUserDefinedProperties and SetUserDefinedProperties apply. No null check is made
            // here.
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }

        /// <summary>
        /// Use this functionality to get or set Wire Harness view.
        /// See the description of <cref see="IWireHarnessAddable"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">Exception is thrown when any invalid operation is invoked.</exception>
        public IOccWireHarness WireHarness
        {
            // Unlike the other setters, no null check is made before SetWireHarness.
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }

        /// <summary>
        /// Use this functionality to get or set Electrical Options.
        /// </summary>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some reference prop. is found null.</exception>
        public IList<ElectricalOption> ElectricalOptions
        {
            get => this.GetElectricalOptions();

            set
            {
                #region API parameter validation

                // A null list is rejected here before delegating. An empty list is passed on to
                // SetElectricalOptions.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        /// Get or set occurrence property that specifies whether occurrence is added in bill of materials report.
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown if value is null.</exception>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty returnProperty;
                try
                {
                    // Each read opens its own access, so two reads in a row may see different
                    // states if the document changes between them.
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A fresh wrapper is returned on each read. Changing it does not alter the
                    // component; assign it back through the setter.
                    returnProperty = new BooleanProperty(hpdObject.InBom);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }

            set
            {
                try
                {
                    #region API parameter validation

                    // Validation runs inside the try, so the ArgumentNullException from a null
                    // value also goes through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => value);

                    #endregion

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below, because the undo command
                    // needs both the previous and the new value.
                    bool oldValue = hpdObject.InBom;
                    // The cast throws if the wrapped value is not a bool. It sits inside the try,
                    // so the failure is passed through ExceptionResolver like any other.
                    bool newValue = (bool)value.Value;

                    // The property is looked up by name because InvokePropertyStorageCommand needs
                    // the property name and its attributes. Renaming InBom on the underlying type
                    // makes propInfo null, and the setter then fails at run time.
                    var propInfo = hpdObject.GetType().GetProperty("InBom");
                    // The value is applied directly here. InvokePropertyStorageCommand only
                    // records the change as an undoable edit with the old and new values.
                    propInfo.SetValue(hpdObject, newValue);
                    var editorAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string componentName = propInfo.Name;
                    // The component name is passed only when the property carries an
                    // EditorAttribute; otherwise an empty name is recorded with the command.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, componentName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Gets Cable Unit.
        /// </summary>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some reference prop. is found null.</exception>
        public IOccCableUnit CableUnit => this.GetCableUnit();

        /// <summary>
        /// Gets or sets selection Allowed
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown if value is null</exception>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read wraps the current flag in a new BooleanProperty.
                    returnProperty = new BooleanProperty(hpdObject.Selectable);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }

            set
            {
                try
                {
                    #region API parameter validation

                    Validations.ValidateNonNullArguments(() => value);

                    #endregion

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same pattern as InBom: capture the old value, set by reflection, then record
                    // the undoable command with both values.
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = (bool)value.Value;

                    // The name string must match the property on the underlying object exactly. A
                    // mismatch yields a null propInfo.
                    var propInfo = hpdObject.GetType().GetProperty("Selectable");
                    propInfo.SetValue(hpdObject, newValue);
                    var editorAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string componentName = propInfo.Name;
                    // An empty component name is recorded when no EditorAttribute is present on
                    // the property.
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, componentName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the anchored status of special component
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown if value is null.</exception>
        public BooleanProperty Anchored
        {
            get => this.GetAnchored();
            set
            {
                #region API parameter validation

                // Null is rejected here, before delegating to SetAnchored, and this check sits
                // outside any try block in this class.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Get or set coordinates and angle that representes the position of an Special Component.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        public TransformProperty<LengthProperty> Position
        {
            get => this.GetPosition();

            set
            {
                #region API parameter validation

                // A null transform is rejected before SetPosition is called, so that method never
                // receives null from this setter.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets value that indicates whether special component is exported to 3D.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                #region API parameter validation

                // Null is rejected before delegating, as in the other delegating setters.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetExportable3D(value);
            }
        }

        #region Occurrence Basic

        /// <summary>
        /// Gets the color of the special component object.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only. A new ColorProperty is built on each call from the current value.
                    returnProperty = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        /// <summary>
        /// Gets or sets reference designation property that refers to identification string.
        /// </summary>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        /// <exception cref="ArgumentNullException">Exception is thrown if arguments are found null.</exception>
        /// <exception cref="NullReferenceException">Exception is thrown when some referance property is found null.</exception>
        public TextProperty RefDes
        {
            get
            {
                TextProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new TextProperty is returned on each read. Edits to it take effect only
                    // when it is assigned back to RefDes.
                    returnProperty = new TextProperty(hpdObject.RefDes);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }

            set
            {
                try
                {
                    #region API parameter validation

                    Validations.ValidateNonNullArguments(() => value);

                    #endregion

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old label is captured before the change so that undo can restore it. A
                    // null old label is passed through as is.
                    string oldValue = hpdObject.RefDes;
                    // The cast accepts a null Value, so a TextProperty that wraps null is not
                    // rejected here; only a null TextProperty is.
                    string newValue = (string)value.Value;

                    // Same reflection and undo recording as the boolean setters above, keyed by
                    // the name RefDes.
                    var propInfo = hpdObject.GetType().GetProperty("RefDes");
                    propInfo.SetValue(hpdObject, newValue);
                    var editorAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string componentName = propInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, componentName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Gets the size of an special component
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if object is neither Backshell nor Connector.</exception>
        public LengthProperty Size
        {
            get
            {
                LengthProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The size is read from Size_VH on the underlying object.
                    returnProperty = new LengthProperty(hpdObject.Size_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        #endregion

        #region Occurrence View

        /// <summary>
        /// Gets the value defining the Fixed Extra Length to be added.
        /// This value is highlighted in 3D model.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if object is neither Backshell nor Connector.</exception>
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name FixedExtraLength maps to the underlying property AddOnLength.
                    returnProperty = new LengthProperty(hpdObject.AddOnLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        /// <summary>
        /// Gets string that reflects the preferred plating.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name PreferredCoating maps to the underlying property
                    // PreferedPlating.
                    returnProperty = new TextProperty(hpdObject.PreferedPlating);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        /// <summary>
        /// Gets the value defining the strip length of wire.
        /// This value is higlighted in 3D model.
        /// </summary>
        public LengthProperty StrippingLength
        {
            get
            {
                LengthProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name StrippingLength maps to the underlying property StripLength.
                    returnProperty = new LengthProperty(hpdObject.StripLength);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        #endregion

        /// <summary>
        /// Gets the value defining the cavity size of special component.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only. No setter exists for the cavity size in this class.
                    returnProperty = new LengthProperty(hpdObject.CavitySize);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }
        }

        /// <summary>
        /// Gets or sets value indicating if a cavity plug must be used for this special component.
        /// </summary>
        /// <exception cref="ArgumentNullException">Exception is thrown when value is null</exception>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        /// <exception cref="TechValueInvalidException">Exception is thrown if committed value is insufficient.</exception>
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                BooleanProperty returnProperty;
                try
                {
                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the underlying PlugRequired flag.
                    returnProperty = new BooleanProperty(hpdObject.PlugRequired);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }

                return returnProperty;
            }

            set
            {
                try
                {
                    #region API parameter validation

                    Validations.ValidateNonNullArguments(() => value);

                    #endregion

                    var hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same pattern as InBom. The API name CavityPlugRequired maps to the
                    // underlying property PlugRequired, and that underlying name is what is
                    // recorded in the undo command.
                    bool oldValue = hpdObject.PlugRequired;
                    bool newValue = (bool)value.Value;

                    // The reflected name must be PlugRequired, not the API property name.
                    var propInfo = hpdObject.GetType().GetProperty("PlugRequired");
                    propInfo.SetValue(hpdObject, newValue);
                    var editorAttributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string componentName = propInfo.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, componentName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating if this special component requires a Wire Terminal.
        /// </summary>
        public BooleanProperty WireTerminalRequired
        {
            get => this.GetWireTerminalRequired();
            set
            {
                #region API parameter validation

                // Null is rejected before delegating to SetWireTerminalRequired.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetWireTerminalRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating if this special component requires a Wire Terminal on Terminating Pin.
        /// </summary>
        public BooleanProperty WireTerminalOnPinRequired
        {
            get => this.GetWireTerminalOnPinRequired();
            set
            {
                #region API parameter validation

                // Null is rejected before delegating to SetWireTerminalOnPinRequired.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetWireTerminalOnPinRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating if this special component requires a Cavity Seal.
        /// </summary>
        public BooleanProperty CavitySealRequired
        {
            get => this.GetCavitySealRequired();
            set
            {
                #region API parameter validation

                // Null is rejected before delegating to SetCavitySealRequired.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetCavitySealRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating if this special component requires a Multiple Cavity Seal.
        /// </summary>
        public BooleanProperty MultipleSealRequired
        {
            get => this.GetMultipleSealRequired();
            set
            {
                #region API parameter validation

                // Null is rejected before delegating to SetMultipleSealRequired.
                Validations.ValidateNonNullArguments(() => value);

                #endregion

                this.SetMultipleSealRequired(value);
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">Object ID</param>
        internal BaseWdSpecialComponent(string id) : base(id)
        {
        }

        #region retrieve HPD object and store ID (internal use)

        /// <summary>
        /// Get hpd special component.
        /// </summary>
        /// <exception cref="ObjectInvalidException">Exception is thrown when operation is invoked on deleted or invalid object.</exception>
        /// <exception cref="HpdApiNotInitializedException">Exception is thrown when API is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Exception is thrown when operation is attempted on deleted occurrenece.</exception>
        internal OccSpecialComponentBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in a fixed order: API state, then lookup by ID, then registration in
            // the parent organizer. Each failure maps to a distinct exception type, and the lookup
            // must succeed before ParentOrganizer can be dereferenced.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by the stored ID only. An object of another occurrence type with the
            // same ID fails the cast, becomes null, and is reported as ObjectInvalidException.
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSpecialComponentBase;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // An object can still be found by ID after it is removed from the document.
            // Registration is what separates a live occurrence from a deleted one.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Set ID.
        /// </summary>
        internal void HpdAccessEnd(OccSpecialComponentBase hpdObject)
        {
            // The ID is written back from the underlying object, so the wrapper keeps following it
            // if its ID changed during the access. A null argument leaves the stored ID untouched.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
