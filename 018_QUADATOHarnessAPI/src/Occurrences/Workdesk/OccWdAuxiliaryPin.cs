/*
 * Exposes a workdesk auxiliary pin through the API by wrapping a program-side OccDummyPin, which
 * it finds again by ID on every access instead of keeping a reference. Each directly implemented
 * accessor starts with HpdAccessBegin and ends with HpdAccessEnd. HpdAccessBegin checks the API
 * state, looks the occurrence up and confirms it is still registered. HpdAccessEnd copies the
 * object's ID back into _ID. Setters write the new value to the program-side property by
 * reflection, then pass the old and new values to InvokePropertyStorageCommand, and any exception
 * is rethrown through ExceptionResolver.ResolveAllExceptions. The other properties hand off to
 * shared extension methods, most of them after a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Harness = QUADATO.Harness.API.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// The wrapper holds only the _ID it carries, so an instance is usable only while
    /// HpdAccessBegin can still find and verify that ID.
    /// </summary>
    public class OccWdAuxiliaryPin : BaseWdPin, IOccAuxiliaryPin
    {
        /// <summary>
        ///     Gets or sets the name of the pin.
        /// </summary>
        public override TextProperty Name
        {
            get { return base.Name; }
            // The setter throws for every value, so the name can only change indirectly, by
            // editing the connection point designations.
            set
            { 
                throw new PropertyIsNotEnabledException(
                    $"The name of the pin is read-only. Use {nameof(ConnectionPointDesignations)} instead.");
            }
        }

        /// <summary>
        ///     Indicates whether this occurrence is two dimensional (won't be exported in 3D).
        /// </summary>
        public override bool IsFlat => false;

        /// <summary>
        ///     Gets the wire on this pin.
        /// </summary>
        /// <returns>Collection of wires connected to this pin.</returns>
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            // The query is deferred: wire ends are filtered from Children and GetWire is called
            // only when the result is enumerated, giving one wire per OccWdWireEnd child and an
            // empty sequence when the pin has none.
            return Children.OfType<OccWdWireEnd>().Select(e => e.GetWire());
        }

        /// <summary>
        /// No null check is made here, so the value goes unchanged to SetUserDefinedProperties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                // A null list is rejected here before SetElectricalOptions sees it.
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }

        /// <summary>
        ///	Gets or sets whether the occurrence is selectable in GUI.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;

                try
                {
                    // Throws if the API is not initialized or the pin no longer exists, and the
                    // catch below converts that like any other error.
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(localObject.Selectable);
                    // Refreshes _ID from the found object; an exception before this line skips the
                    // refresh and leaves _ID unchanged.
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    // The validation sits inside the try, so the exception for a null value also
                    // passes through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => value);
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so the storage command can record
                    // the change from old to new.
                    var oldValue = localObject.Selectable;
                    // An unboxing cast: a Value that is not a boxed bool throws here, before
                    // anything is written.
                    var newValue = (bool) value.Value;
                    // The property is looked up by name on the object's runtime type and set by
                    // reflection rather than through a direct assignment.
                    var setProperty = localObject.GetType().GetProperty("Selectable");
                    setProperty.SetValue(localObject, newValue, null);
                    // The inherit flag is true, so an EditorAttribute inherited from a base
                    // declaration also counts.
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof (System.ComponentModel.EditorAttribute), true);
                    var groupName = setProperty.Name;
                    // The property name becomes the group name only when an EditorAttribute is
                    // present. Without one, the command gets "Selectable" as the name and an empty
                    // group; with one, both are "Selectable".
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    // Runs after the value is already set and receives the property name, the old
                    // value, the new value and the group.
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc />
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetAnchored(value);
            }
        }

        /// <inheritdoc cref="ITranslatable.Position" />
        public TransformProperty<LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetPosition(value);
            }
        }

        /// <inheritdoc cref="IExportable3D.Exportable3D" />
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

        /// <summary>
        /// Gets or sets extra or fixed pin length.
        /// </summary>
        public LengthProperty FixedExtraLength
        {
            get
            {
                LengthProperty result;

                try
                {
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The pin's extra or fixed length is stored on the program side as
                    // AddOnLength.
                    result = new LengthProperty(localObject.AddOnLength);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localObject.AddOnLength;
                    // The value holder of the LengthProperty is written as it is, not a converted
                    // number.
                    var newValue = value.GetValueHolder();
                    var setProperty = localObject.GetType().GetProperty("AddOnLength");
                    setProperty.SetValue(localObject, newValue, null);
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof (System.ComponentModel.EditorAttribute), true);
                    var groupName = setProperty.Name;
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the full name of the pin.
        /// </summary>
        public TextProperty FullPinName
        {
            get
            {
                TextProperty result;

                try
                {
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // There is no setter, so FullPinName can only be read through the API.
                    result = new TextProperty(localObject.FullPinName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Get or set the list of connections point designations used by this auxiliary pin.
        /// </summary>
        public TextProperty ConnectionPointDesignations
        {
            get
            {
                TextProperty result;

                try
                {
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The designations are handled as a single string, the same value the Name
                    // setter points callers to.
                    result = new TextProperty(localObject.ConnectionPointDesignationsString);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localObject.ConnectionPointDesignationsString;
                    // A cast to string, so a null Value passes through as null, while a non-string
                    // Value throws before the write.
                    var newValue = (string) value.Value;
                    var setProperty = localObject.GetType().GetProperty("ConnectionPointDesignationsString");
                    setProperty.SetValue(localObject, newValue, null);
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof (System.ComponentModel.EditorAttribute), true);
                    var groupName = setProperty.Name;
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the radius of the pin auxiliary graphic symbol.
        /// </summary>
        public LengthProperty Radius
        {
            get
            {
                LengthProperty result;

                try
                {
                    OccDummyPin localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Reads the program-side Radius_VH; the setter below writes the
                    // LengthProperty's value holder into that same property.
                    result = new LengthProperty(localObject.Radius_VH);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    var localObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = localObject.Radius_VH;
                    var newValue = value.GetValueHolder();
                    var setProperty = localObject.GetType().GetProperty("Radius_VH");
                    setProperty.SetValue(localObject, newValue, null);
                    var editorProperty =
                        setProperty.GetCustomAttributes(typeof (System.ComponentModel.EditorAttribute), true);
                    var groupName = setProperty.Name;
                    if (editorProperty == null || editorProperty.Length == 0)
                        groupName = string.Empty;
                    InvokePropertyStorageCommand(localObject, setProperty.Name, oldValue, newValue, groupName);
                    HpdAccessEnd(localObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Only forwards the id to the base; every later lookup runs on _ID.
        /// </summary>
        internal OccWdAuxiliaryPin(string id) : base(id)
        {
        }

        /// <summary>
        /// The checks run in order: API state first, then existence, then registration, so an
        /// uninitialized API is reported before any lookup is tried.
        /// </summary>
        internal OccDummyPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast gives null for an ID that belongs to an occurrence of another type, so
            // that case is reported the same way as a missing ID.
            var occDummyPin = BaseOccurrence.FindInstance(_ID) as OccDummyPin;

            if (occDummyPin == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            // An occurrence can still be found by ID after it is no longer registered with its
            // parent organizer; that case is reported as deleted.
            if (!occDummyPin.ParentOrganizer.IsOccRegistered(occDummyPin))
                throw new OccurrenceDeletedException(
                    $"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return occDummyPin;
        }

        internal void HpdAccessEnd(OccDummyPin hpdObject)
        {
            // Copies the object's current ID back into _ID; a null argument leaves _ID untouched.
            if (hpdObject != null) _ID = hpdObject.ID;
        }

    }
}
