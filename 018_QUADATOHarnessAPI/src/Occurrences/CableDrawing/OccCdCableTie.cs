/*
 * Exposes a cable tie occurrence in a cable drawing through API property types, reading and
 * writing the matching core `OccCTie` object found by `_ID`. Most accessors here bracket their
 * work with `HpdAccessBegin`, which validates API state and resolves the object, and
 * `HpdAccessEnd`, which copies the object's ID back into `_ID`. The boolean and length setters
 * write the core property by reflection and then pass the old value, the new value and a display
 * name to `InvokePropertyStorageCommand`. Every failure inside these accessors is rethrown through
 * `ResolveAllExceptions`, so callers see the converted exception rather than the raw one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Class that represent cable tie
    /// </summary>
    public class OccCdCableTie : BaseCdDrawableOccurrence, IOcc2DCableTie, I2DTranslatable
    {
        #region public methods
        /// <inheritdoc cref="IOccCdPointProperties.Color"/>
        public ColorProperty Color
        {
            // Color, line pattern, line thickness, decorations, supplier, manufacturer and
            // electrical options go through extension helpers instead of calling `HpdAccessBegin`
            // directly in this class.
            get => this.GetColor();
            set
            {
                // A null color is rejected here before `SetColor` is reached.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetColor(value);
            }
        }
        /// <inheritdoc cref="IOccCdPointProperties.LinePattern"/>
        public ApiLinePattern LinePattern
        {
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }
        /// <inheritdoc cref="IOccCdPointProperties.LineThickness"/>
        public LengthProperty LineThickness
        {
            get => this.GetLineThickness();
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetLineThickness(value);
            }
        }
        /// <inheritdoc cref="IOcc2DPosition.Position"/>
        public Transform2DProperty<LengthProperty> Position
        {
            // The extension is called by its full name with a cast to `I2DTranslatable`, so the
            // overload for that interface is the one bound.
            get => QUADATO.Harness.API.Common.TranslatableExtensions.GetPosition((I2DTranslatable)this);
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetPosition(value);
            }
        }
        /// <inheritdoc cref="IOcc2DDecorable.Decorations"/>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations(); 
        /// <inheritdoc cref="IOccCdPointReadOnlyProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts as an empty list so the variable is assigned on every path; the catch
                // always throws, so this empty list is never returned on failure.
                var props = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdCable = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes one `UserDefinedProperty` named after
                    // `PropertyName`, with its value converted by
                    // `ApiObjectFactory.CreateApiProperty`.
                    props = new BindingList<UserDefinedProperty>(hpdCable.Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    props.RaiseListChangedEvents = true;
                    // Subscribing to `ListChanged` routes later edits made on the returned list to
                    // `ChangeUserDefinedProperties`; each read builds a fresh list with its own
                    // subscription.
                    props.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdCable);
                }
                catch (Exception exception)
                {
                    // If an exception occurs after `HpdAccessBegin`, `HpdAccessEnd` is skipped and
                    // `_ID` keeps its previous value.
                    throw exception.ResolveAllExceptions();
                }

                return props;
            }
            set
            {
                try
                {
                    // For each entry this counts entries with the same name and the same runtime
                    // type of `Property`. Example: two "Color" entries that both hold the same
                    // property type give a count of 2 and throw, while "Color" as text and "Color"
                    // as a length are allowed. A null value fails in `ToList` and is converted by
                    // the catch below.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // Thrown inside the try block, so this exception also passes through
                        // `ResolveAllExceptions`.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdCable = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list replaces the core properties as a whole rather than merging
                    // with them; an empty input leaves the cable tie with no user-defined
                    // properties.
                    PropertyList list = new PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdCable.Properties = list;

                    // Raised after the assignment so that handlers of `PropGrid_Update` receive
                    // the parent organizer and the "Properties" name once the new list is in
                    // place.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdCable.ParentOrganizer, "Properties");

                    this.HpdAccessEnd(hpdCable);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCdPointReadOnlyProperties.Supplier"/>
        public LibraryPartNumber Supplier => this.GetSupplier(); 
        /// <inheritdoc cref="IOccCdPointReadOnlyProperties.Manufacturer"/>
        public LibraryPartNumber Manufacturer => this.GetManufacturer();
        /// <inheritdoc cref="IOccCdPointProperties.Selectable" />
        public BooleanProperty Selectable
        {
            get
            {
                // Left unassigned on purpose; the catch block always throws, so the compiler
                // accepts the return below.
                BooleanProperty returnValue;
                try
                {
                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new BooleanProperty(cablePos.Selectable);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
            set
            {
                try
                {
                    // The null check sits inside the try block, so a null argument is reported
                    // through `ResolveAllExceptions` like any other failure.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write because
                    // `InvokePropertyStorageCommand` needs both values.
                    var oldValue = cablePos.Selectable;
                    // The cast fails if `Value` does not hold a bool, and that failure is
                    // converted in the catch.
                    var newValue = (bool)value.Value;
                    // The property is fetched by name so the same `PropertyInfo` can both set the
                    // value and be checked for attributes; if the name no longer matches a core
                    // property, `pi` is null and `SetValue` throws.
                    var pi = cablePos.GetType().GetProperty("Selectable");

                    pi.SetValue(cablePos, newValue);

                    // Inherited attributes count too, because the second argument is true.
                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    // The display name passed on is the property name only when an
                    // `EditorAttribute` is present. Example: "Selectable" without that attribute
                    // is passed as an empty string.
                    var customName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        customName = string.Empty;
                    }

                    // Called after the reflective write, so the core object already holds
                    // `newValue` when the command runs.
                    InvokePropertyStorageCommand(cablePos, pi.Name, oldValue, newValue, customName);

                    // Ending access after the command keeps `_ID` in step with the object that was
                    // just changed.
                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCdPointProperties.AvoidDisplayConfiguration" />
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new BooleanProperty(cablePos.AvoidApplyDisplayConfiguration);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The API name `AvoidDisplayConfiguration` maps to the core property
                    // `AvoidApplyDisplayConfiguration`, and the reflection lookup below must use
                    // the core name.
                    var oldValue = cablePos.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;
                    var pi = cablePos.GetType().GetProperty("AvoidApplyDisplayConfiguration");

                    pi.SetValue(cablePos, newValue);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    var customName = pi.Name;

                    // Same rule as for `Selectable`: the display name stays only when the core
                    // property carries an `EditorAttribute`.
                    if (attributes == null || attributes.Length == 0)
                    {
                        customName = string.Empty;
                    }

                    InvokePropertyStorageCommand(cablePos, pi.Name, oldValue, newValue, customName);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCdPointReadOnlyProperties.ElectricalOptions"/>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();
        /// <inheritdoc cref="IOccCdPoint_WithOutWireEntry.Size" />
        public LengthProperty Size
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Size is stored on the core object as `Size_VH`, a value holder that is
                    // wrapped in a `LengthProperty` for the API.
                    returnValue = new LengthProperty(cablePos.Size_VH);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = cablePos.Size_VH;
                    // The API length is converted back to a `ValueHolder`, so both the old and new
                    // values passed to the storage command are value holders, not plain numbers.
                    ValueHolder newValue = value.GetValueHolder();
                    // Reflection targets `Size_VH`; renaming that core property would leave `pi`
                    // null and make the setter throw.
                    var pi = cablePos.GetType().GetProperty("Size_VH");

                    pi.SetValue(cablePos, newValue);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    var customName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        customName = string.Empty;
                    }

                    InvokePropertyStorageCommand(cablePos, pi.Name, oldValue, newValue, customName);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCdPoint_WithOutWireEntry.ShowDrawing" />
        public BooleanProperty ShowDrawing
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new BooleanProperty(cablePos.ShowDrawing);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Follows the same read-old, reflect-write, record-change sequence as the
                    // other boolean setters, here on `ShowDrawing`.
                    var oldValue = cablePos.ShowDrawing;
                    var newValue = (bool)value.Value;
                    var pi = cablePos.GetType().GetProperty("ShowDrawing");

                    pi.SetValue(cablePos, newValue);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    var customName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        customName = string.Empty;
                    }

                    InvokePropertyStorageCommand(cablePos, pi.Name, oldValue, newValue, customName);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCdPoint_WithOutWireEntry.ShowSymbol" />
        public BooleanProperty ShowSymbol
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    returnValue = new BooleanProperty(cablePos.ShowSymbol);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var cablePos = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Follows the same sequence for `ShowSymbol`; the old value is taken before
                    // `SetValue` overwrites it.
                    var oldValue = cablePos.ShowSymbol;
                    var newValue = (bool)value.Value;
                    var pi = cablePos.GetType().GetProperty("ShowSymbol");

                    pi.SetValue(cablePos, newValue);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    var customName = pi.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        customName = string.Empty;
                    }

                    InvokePropertyStorageCommand(cablePos, pi.Name, oldValue, newValue, customName);

                    this.HpdAccessEnd(cablePos);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }
            }
        }
        /// <inheritdoc cref="IOccCableTieProperties.TieWidth"/>
        public LengthProperty TieWidth
        {
            get
            {
                LengthProperty returnValue;

                try
                {
                    var cableTieOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Tie width is read-only through this API; there is no setter, so it can only
                    // change on the core side.
                    returnValue = new LengthProperty(cableTieOcc.TieWidth);

                    this.HpdAccessEnd(cableTieOcc);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
        }
        /// <inheritdoc cref="IOccCableTieProperties.MaxDiameter"/>
        public LengthProperty MaxDiameter
        {
            get
            {
                LengthProperty returnValue;

                try
                {
                    var cableTieOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Maximum diameter comes from the core property `TieMaxDiameter_UI`, wrapped
                    // as a `LengthProperty`.
                    returnValue = new LengthProperty(cableTieOcc.TieMaxDiameter_UI);

                    this.HpdAccessEnd(cableTieOcc);
                }
                catch (Exception exception)
                {
                    throw exception.ResolveAllExceptions();
                }

                return returnValue;
            }
        }
        #endregion

        #region internal members
        /// <summary>
        /// Initialize a new instance of OccCdCableTie
        /// </summary>
        /// <param name="id">Id of the Element</param>
        internal OccCdCableTie(string id) : base(id)
        {
        }
        /// <summary>
        /// Resolves the core cable tie for `_ID` and checks it in three steps: the API must be
        /// initialized, the ID must resolve to an `OccCTie`, and the object must still be
        /// registered with its parent organizer. Each failure throws a different exception type.
        /// </summary>
        internal OccCTie HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The `as` cast means an ID that resolves to a different occurrence type yields null,
            // which is reported the same way as an ID that does not exist.
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccCTie;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            // Static nail occurrences skip the registration check, so they are returned even when
            // their organizer does not list them as registered.
            if ((hpdObject != null) && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject)
                && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
        /// <summary>
        /// Must follow a successful `HpdAccessBegin`. It copies the core object's current ID into
        /// `_ID` so the next lookup uses that ID, and does nothing when given null.
        /// </summary>
        internal void HpdAccessEnd(OccCTie hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
