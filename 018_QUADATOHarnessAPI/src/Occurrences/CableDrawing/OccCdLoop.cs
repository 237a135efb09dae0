/*
 * Exposes a cable-drawing loop occurrence to API callers by forwarding each property to the core
 * OccCLoop object found by the stored _ID. Most accessors follow the same sequence: HpdAccessBegin
 * checks the API state and resolves the object, the value is read or written, then HpdAccessEnd
 * copies the object's ID back into _ID. Setters capture the old value before assigning so
 * InvokePropertyStorageCommand receives both values. Accessors wrapped in try blocks pass any
 * exception through ExceptionResolver.ResolveAllExceptions before rethrowing. Position, electrical
 * options and decorations go through GetPosition, SetPosition, GetElectricalOptions and
 * GetDecorations instead of touching the core object here.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.DataStructures;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Internal;
    using QUADATO.Harness.API.LibraryParts;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

    /// <summary>Represents a loop occurrence.</summary>
    public class OccCdLoop : BaseCdDrawableOccurrence, I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, IUserDefinedProperties, IEquatable<IOccurrence>, I2DTranslatable, IReadOnlyElectricalOptionsMember
    {
        /// <summary>Gets or sets the loop position.</summary>
        /// <value>The loop position.</value>
        public ApiLoopPosition LoopPosition
        {
            get
            {
                // HpdAccessBegin can throw HpdApiNotInitializedException, ObjectInvalidException
                // or OccurrenceDeletedException; the catch sends these, and any failure from the
                // read itself, through the resolver.
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = hpdObject.LoopPosition;
                    HpdAccessEnd(hpdObject);
                    // The cast between the core LoopPosition enum and ApiLoopPosition goes by
                    // underlying numeric value, so members of the two enums must line up value for
                    // value.
                    return (QUADATO.Harness.API.Common.Enums.ApiLoopPosition)result;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before the assignment below; read afterwards, it
                    // would equal the new value and the storage command would see no change.
                    LoopPosition oldValue = hpdObject.LoopPosition;
                    LoopPosition newValue = (QUADATO.Harness.ProjectCore.LoopPosition)value;
                    hpdObject.LoopPosition = newValue;
                    // Passes null as the last argument, where the reflection-based setters below
                    // pass the property name or an empty string.
                    InvokePropertyStorageCommand(hpdObject, "LoopPosition", oldValue, newValue, null);
                    // If an earlier step throws, this call is skipped and _ID is not refreshed.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>Gets the library part.</summary>
        /// <value>The library part.</value>
        public override BaseLibraryPart LibraryPart
        {
            // A loop has no library part, so this always returns null and callers must allow for
            // that.
            get { return null; }
        }

        /// <inheritdoc />
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                // A null transform is rejected before SetPosition runs.
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc />
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
        }

        /// <inheritdoc />
        public IEnumerable<DecorationItem> Decorations
        {
            get { return this.GetDecorations(); }
        }

        /// <inheritdoc />
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list is only a starting value; on failure the catch rethrows, so the
                // getter never returns it.
                var userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named by its PropertyName,
                    // with the value built by ApiObjectFactory.CreateApiProperty.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        hpdObject
                        .Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList()
                        .ToList());
                    // Every call builds a new list with its own subscription, so
                    // ChangeUserDefinedProperties runs for changes to that returned list,
                    // including edits made after the getter returns.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return userDefinedProperties;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry shares both its Name and
                    // the runtime type of its Property. For example, two "Color" entries holding
                    // StringProperty throw, while "Color" as StringProperty plus "Color" as
                    // LengthProperty is accepted. A null value fails here and reaches the catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The new list replaces the whole core property list; properties left out of
                    // value are dropped rather than merged.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()));
                    hpdObject.Properties = propertyList;
                    // This setter raises PropGrid_Update for "Properties" and does not call
                    // InvokePropertyStorageCommand.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>Gets or sets whether the loop is selectable.</summary>
        /// <value>The selectable flag.</value>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }

            set
            {
                try
                {
                    // A null BooleanProperty is rejected before the core object is looked up, so
                    // no access is started for bad input.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.Selectable;
                    bool newValue = value.Value;
                    // The property is found by name through reflection. If no public property with
                    // that name exists, GetProperty returns null and the SetValue call throws.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Selectable");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // The history command name is the property name only when the property carries
                    // an EditorAttribute, inherited ones included; otherwise an empty string is
                    // passed.
                    object[] isEditorAttributePropertyInfo = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true); string newHistoryCommandName = propertyInfo.Name; if (isEditorAttributePropertyInfo == null || isEditorAttributePropertyInfo.Length == 0) { newHistoryCommandName = string.Empty; }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, newHistoryCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>Gets or sets whether applying the display configuration is avoided.</summary>
        /// <value>The avoid display configuration flag.</value>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name AvoidDisplayConfiguration maps to the core property
                    // AvoidApplyDisplayConfiguration.
                    apiProperty = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }

            set
            {
                try
                {
                    // Same null check as for Selectable; value.Value below would otherwise
                    // dereference null.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = value.Value;
                    // Reflection here uses the core name AvoidApplyDisplayConfiguration, and that
                    // name is also what reaches the storage command and the EditorAttribute check.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // Same rule as for Selectable: an empty command name unless the core property
                    // has an EditorAttribute.
                    object[] isEditorAttributePropertyInfo = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true); string newHistoryCommandName = propertyInfo.Name; if (isEditorAttributePropertyInfo == null || isEditorAttributePropertyInfo.Length == 0) { newHistoryCommandName = string.Empty; }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, newHistoryCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>Gets the diameter.</summary>
        /// <value>The diameter.</value>
        public LengthProperty Diameter
        {
            // Read-only: each read wraps the core Diameter in a new LengthProperty, so changing
            // that object does not write back.
            get
            {
                LengthProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new LengthProperty(hpdObject.Diameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }
        }

        /// <summary>Gets the length.</summary>
        /// <value>The length.</value>
        public LengthProperty Length
        {
            // Read-only like Diameter; the value comes straight from the core Length.
            get
            {
                LengthProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    apiProperty = new LengthProperty(hpdObject.Length);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }
        }

        /// <summary>Gets the number of loops.</summary>
        /// <value>The number of loops.</value>
        public UnsignedIntegerProperty NumberOfLoops
        {
            get
            {
                UnsignedIntegerProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // NumberOfLoops is read from the core LoopsCount and has no setter here.
                    apiProperty = new UnsignedIntegerProperty(hpdObject.LoopsCount);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }
        }

        /// <summary>Gets or sets the size.</summary>
        /// <value>The size.</value>
        public LengthProperty Size
        {
            get
            {
                LengthProperty apiProperty;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size reads VisualDiameter_VH, a different core value from the one Diameter
                    // returns.
                    apiProperty = new LengthProperty(hpdObject.VisualDiameter_VH);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return apiProperty;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Old and new values are ValueHolder objects rather than plain numbers, and
                    // the storage command receives both.
                    ValueHolder oldValue = hpdObject.VisualDiameter_VH;
                    // The LengthProperty is converted to the core ValueHolder form before
                    // assignment.
                    ValueHolder newValue = value.GetValueHolder();
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("VisualDiameter_VH");
                    propertyInfo.SetValue(hpdObject, newValue);
                    // Because the name passed on is VisualDiameter_VH, the EditorAttribute check
                    // looks at that core property, not at Size.
                    object[] isEditorAttributePropertyInfo = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true); string newHistoryCommandName = propertyInfo.Name; if (isEditorAttributePropertyInfo == null || isEditorAttributePropertyInfo.Length == 0) { newHistoryCommandName = string.Empty; }
                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, newHistoryCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>Initializes a new instance of the <see cref="OccCdLoop" /> class.</summary>
        /// <param name="id">The identifier.</param>
        internal OccCdLoop(string id)
            : base(id)
        {
        }

        /// <summary>Begins the HPD access.</summary>
        /// <param name="dataRequest">The ApiDataReaderRequest.</param>
        /// <returns>HPD Object.</returns>
        /// <exception cref="HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with this ID ({_ID}) does not exist.</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence ({_ID}) is deleted from this document. It is no more valid.</exception>
        internal new OccCLoop HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked first, so no lookup is attempted until the API is
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast gives null when no instance has this ID and also when the instance found
            // is not an OccCLoop; both cases end in the ObjectInvalidException below.
            OccCLoop hpdObject = SelfControler<BaseOccurrence>.FindInstance(_ID) as OccCLoop;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));
            }

            BaseOccurrence hpdOcc = hpdObject;
            if (hpdObject != null)
            {
                // An object that its ParentOrganizer no longer registers counts as deleted, unless
                // it is an OccBaseNailStatic, which is accepted even when unregistered.
                if (hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc) == false && hpdOcc is OccBaseNailStatic == false)
                {
                    throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
                }
            }

            // The returned object is only known to exist and be registered at this moment; callers
            // pair each call with HpdAccessEnd.
            return hpdObject;
        }

        /// <summary>Finishes HPD access.</summary>
        /// <param name="hpdObject">The HPD Object.</param>
        internal void HpdAccessEnd(OccCLoop hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's current ID into _ID so the next HpdAccessBegin looks it
                // up under that ID; a null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
