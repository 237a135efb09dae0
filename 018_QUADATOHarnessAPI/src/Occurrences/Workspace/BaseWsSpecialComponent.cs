using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Class that models the base occurrence for special components.
    /// </summary>
    public abstract class BaseWsSpecialComponent : BaseWsOccurrence,
                                                   ISpecialComponentBase
    {
        #region IUserDefinedProperties

        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => this.GetUserDefinedProperties();
            set => this.SetUserDefinedProperties(value);
        }
        #endregion

        #region IWireHarnessAddable

        /// <summary>
        /// Gets or sets the wire harness.
        /// </summary>
        /// <value>The wire harness.</value>
        public IOccWireHarness WireHarness
        {
            get => this.GetWireHarness();
            set => this.SetWireHarness(value);
        }
        #endregion

        #region IElectricalOptionsMember

        /// <summary>
        /// Gets the electrical options.
        /// </summary>
        /// <value>The electrical options.</value>
        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // Null is rejected before the setter runs; the same rule applies to every setter
                // below that validates its value.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }
        #endregion

        #region BaseOccurrence

        /// <summary>
        /// Gets or sets the InBom status of a BaseSpecialComponent.
        /// </summary>
        /// <value>
        /// The InBom property.
        /// </value>
        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new BooleanProperty(hpdBaseSpecialComponent.InBom);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    // Every failure, including the access checks, leaves the getter as a resolved
                    // API exception rather than the raw core exception.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before SetValue below; reading it afterwards would record the new value
                    // as the undo state.
                    var originalState = hpdBaseSpecialComponent.InBom;

                    // A null Value inside the property makes this unboxing cast throw, which the
                    // catch block turns into an API exception.
                    var propertyValue = (bool)value.Value;
                    // The write goes through reflection so the same PropertyInfo supplies both the
                    // value change and the name and attributes handed to the undoable command;
                    // renaming the core property breaks this only at run time, as GetProperty then
                    // returns null.
                    var prop = hpdBaseSpecialComponent.GetType().GetProperty("InBom");
                    prop.SetValue(hpdBaseSpecialComponent, propertyValue);

                    // Only a property marked with EditorAttribute, inherited ones included, passes
                    // its own name as the alternative name; otherwise the command receives an
                    // empty alternative name.
                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var alternativeName = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        alternativeName = string.Empty;
                    }

                    // The core value is already changed at this point, and the original state
                    // captured before the write lets the command restore it on undo.
                    this.InvokePropertyStorageCommand(hpdBaseSpecialComponent, prop.Name, originalState, propertyValue, alternativeName);

                    // Skipped when anything above throws, so the cached ID is refreshed only after
                    // a completed write.
                    this.HpdAccessEnd(hpdBaseSpecialComponent);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region ICableUnitAddable

        /// <summary>
        /// Gets the cable unit.
        /// </summary>
        /// <value>The cable unit.</value>
        public IOccCableUnit CableUnit
        {
            get => this.GetCableUnit();
        }
        #endregion

        #region ISelectable

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selectable.
        /// </summary>
        /// <value>
        /// The Selectable property.
        /// </value>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new BooleanProperty(hpdBaseSpecialComponent.Selectable);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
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

                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var originalState = hpdBaseSpecialComponent.Selectable;

                    var propertyValue = (bool)value.Value;
                    var prop = hpdBaseSpecialComponent.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdBaseSpecialComponent, propertyValue);

                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var alternativeName = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        alternativeName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdBaseSpecialComponent, prop.Name, originalState, propertyValue, alternativeName);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region IOccurrence

        /// <summary>
        /// Gets or sets a value indicating whether this instance is anchored.
        /// </summary>
        /// <value>
        /// The Anchored property.
        /// </value>
        public BooleanProperty Anchored
        {
            get => this.GetAnchored();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }
        #endregion

        #region ITranslatable

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public TransformProperty<LengthProperty> Position
        {
            get => this.GetPosition();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }
        #endregion

        #region IExportable3D

        /// <summary>
        /// Gets or sets a value indicating whether this instance is exportable3 d.
        /// </summary>
        /// <value>
        /// The Exportable3D property.
        /// </value>
        public BooleanProperty Exportable3D
        {
            get => this.GetExportable3D();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }
        #endregion

        #region IGraphicalOccurrence

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>
        /// The Color property.
        /// </value>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new ColorProperty(hpdBaseSpecialComponent.Color);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region IOccControlPoint

        /// <summary>
        /// Gets or sets the RefDes.
        /// </summary>
        /// <value>
        /// The RefDes.
        /// </value>
        public TextProperty RefDes
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new TextProperty(hpdBaseSpecialComponent.RefDes);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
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

                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var originalState = hpdBaseSpecialComponent.RefDes;

                    // A null string passes this cast, so RefDes can be set to null once the
                    // wrapper itself is non-null.
                    var propertyValue = (string)value.Value;
                    // Same reflection pattern as InBom: the write and the undo command share one
                    // PropertyInfo, and a missing property name throws only at run time.
                    var prop = hpdBaseSpecialComponent.GetType().GetProperty("RefDes");
                    prop.SetValue(hpdBaseSpecialComponent, propertyValue);

                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var alternativeName = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        alternativeName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdBaseSpecialComponent, prop.Name, originalState, propertyValue, alternativeName);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region ISpecialComponentBase

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public LengthProperty Size
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads the core Size_VH value, not a property named Size.
                    var retVal = new LengthProperty(hpdBaseSpecialComponent.Size_VH);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the fixed extra length.
        /// </summary>
        /// <value>
        /// The fixed extra length.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public LengthProperty FixedExtraLength
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Exposed as FixedExtraLength but backed by the core AddOnLength value.
                    var retVal = new LengthProperty(hpdBaseSpecialComponent.AddOnLength);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the preferred coating.
        /// </summary>
        /// <value>
        /// The preferred coating.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Exposed as PreferredCoating but backed by the core PreferedPlating field,
                    // spelled as in the core.
                    var retVal = new TextProperty(hpdBaseSpecialComponent.PreferedPlating);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the stripping length.
        /// </summary>
        /// <value>
        /// The stripping length.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public LengthProperty StrippingLength
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new LengthProperty(hpdBaseSpecialComponent.StripLength);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region IBaseHousing

        /// <summary>
        /// Gets the size of the cavity.
        /// </summary>
        /// <value>
        /// The size of the cavity.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    var hpdBaseSpecialComponent = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new LengthProperty(hpdBaseSpecialComponent.CavitySize);

                    this.HpdAccessEnd(hpdBaseSpecialComponent);

                    return retVal;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cavity plug required].
        /// </summary>
        /// <value>
        /// The Cavity Plug Required property.
        /// </value>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public BooleanProperty CavityPlugRequired
        {
            get
            {
                try
                {
                    var hpdOccSpecialComponentBase = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new BooleanProperty(hpdOccSpecialComponentBase.PlugRequired);

                    this.HpdAccessEnd(hpdOccSpecialComponentBase);

                    return retVal;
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

                    var hpdOccSpecialComponentBase = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var originalState = hpdOccSpecialComponentBase.PlugRequired;

                    var propertyValue = (bool)value.Value;
                    // Here the core property is named PlugRequired, not CavityPlugRequired; the
                    // string must match the core name.
                    var prop = hpdOccSpecialComponentBase.GetType().GetProperty("PlugRequired");
                    prop.SetValue(hpdOccSpecialComponentBase, propertyValue);

                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var alternativeName = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        alternativeName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccSpecialComponentBase, prop.Name, originalState, propertyValue, alternativeName);

                    this.HpdAccessEnd(hpdOccSpecialComponentBase);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the wire terminal required.
        /// </summary>
        /// <value>
        /// The Wire Terminal Required property.
        /// </value>
        public BooleanProperty WireTerminalRequired
        {
            get => this.GetWireTerminalRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetWireTerminalRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets the wire terminal on pin required.
        /// </summary>
        /// <value>
        /// The Wire Terminal On Pin Required property.
        /// </value>
        public BooleanProperty WireTerminalOnPinRequired
        {
            get => this.GetWireTerminalOnPinRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetWireTerminalOnPinRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cavity seal required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cavity seal required]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty CavitySealRequired
        {
            get => this.GetCavitySealRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetCavitySealRequired(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [multiple seal required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [multiple seal required]; otherwise, <c>false</c>.
        /// </value>
        public BooleanProperty MultipleSealRequired
        {
            get => this.GetMultipleSealRequired();
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetMultipleSealRequired(value);
            }
        }
        #endregion
        /// <summary>
        /// The wrapper holds only the occurrence ID; every member resolves the core object again on
        /// access.
        /// </summary>
        internal BaseWsSpecialComponent(string id) : base(id) { }

        #region internal methods
        /// <summary>
        /// Every API access starts here; checks run in order: API initialized, ID resolves to a
        /// special component, and the occurrence is still registered with its organizer. The
        /// dataRequest argument is not used in this body.
        /// </summary>
        internal OccSpecialComponentBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that resolves to an occurrence of another type also yields null here and is
            // reported as nonexistent.
            var hpdSpecialComponent = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccSpecialComponentBase;

            if (hpdSpecialComponent == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An instance can still be found by ID after deletion, so registration in the parent
            // organizer decides whether it is valid.
            if (!hpdSpecialComponent.ParentOrganizer.IsOccRegistered(hpdSpecialComponent))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdSpecialComponent;
        }

        /// <summary>
        /// Copies the core object's ID back so later calls look up the same occurrence; a null
        /// object leaves the cached ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSpecialComponentBase hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion

        #region IFlatOccurrence

        /// <summary>
        /// Gets a value indicating whether the occurrence is flat or lateral.
        /// </summary>
        /// <value><c>true</c> if this instance is flat; otherwise, <c>false</c>.</value>
        public bool IsFlat => false;
        #endregion IFlatOccurrence

        #region IVirtualPinsWrapper

        /// <summary>
        /// Gets the APIs of the occurrence Pins.
        /// </summary>
        /// <value>
        /// The pins.
        /// </value>
        public IEnumerable<IPinBase> Pins => OccSpecialComponentExtension.GetPins(this);

        /// <summary>
        /// Retrieves the connected wires.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is deleted from this document. It is no more valid.</exception>
        public IEnumerable<IReconnectable> GetConnectedWires()
        {
            try
            {
                // Full data is requested here, unlike the Common request used by the property
                // accessors.
                var occ = this.HpdAccessBegin(ApiDataReaderRequest.Full);

                // The cast assumes the parent organizer is a FlexDesigner; any other organizer
                // yields null and a NullReferenceException that the catch converts. The list holds
                // the wires that end on this occurrence and on none of its pins; they are wrapped
                // here, before HpdAccessEnd runs.
                var retList = (occ.ParentOrganizer as FlexDesigner).GetNotConnectedWireList(occ)
                                                                   .Select(w => _occFactory.GetApiOccurrence(w as BaseOccurrence) as IReconnectable).ToList();

                this.HpdAccessEnd(occ);

                return retList;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Adds an auxiliary virtual pin to the occurrence.
        /// </summary>
        /// <returns>The new auxiliary virtual pin.</returns>
        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            return VirtualPinsWrapperExtensions.AddAuxiliaryVirtualPinImplementation(this);
        }

        /// <summary>
        /// Removes an auxiliary virtual pin from the occurrence.
        /// </summary>
        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            VirtualPinsWrapperExtensions.RemoveAuxiliaryVirtualPinImplementation(this, auxiliaryVirtualPin);
        }
        #endregion IVirtualPinsWrapper
    }
}
