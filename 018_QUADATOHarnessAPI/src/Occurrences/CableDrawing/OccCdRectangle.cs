/*
 * Exposes a cable drawing rectangle to API callers by reading and writing a core OccNRectangle
 * that is looked up again by the stored _ID on every access. Each accessor follows the same
 * sequence: HpdAccessBegin checks API state and resolves the occurrence, the value is read or
 * written, and HpdAccessEnd copies the occurrence ID back into _ID. Most setters capture the old
 * value, write the new one through reflection, and pass both to InvokePropertyStorageCommand along
 * with a command name chosen from the property's EditorAttribute. Line pattern, position, corner
 * points and filling are handed to helper methods called on this object. Any exception is passed
 * through ExceptionResolver.ResolveAllExceptions before being rethrown.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.API.Internal;
using QuadatoColor = QUADATO.Harness.MathLib.Styling.FlexColor;
using QuadatoProperty = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents rectangle in HPD API for Cable drawing.
    /// </summary>
    public class OccCdRectangle : BaseCdGeometricObject, IOccRectangle
    {
        /// <summary>
        /// Gets or sets user defined properties of the rectangle.
        /// </summary>
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Builds a fresh list on every read, so two reads return two separate lists over the
            // same core properties.
            get
            {
                BindingList<API.ApiProperties.UserDefinedProperty> apiProperties = new BindingList<API.ApiProperties.UserDefinedProperty>();
                try
                {
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty that keeps the core
                    // PropertyName and an API property built by
                    // ApiObjectFactory.CreateApiProperty.
                    apiProperties = new BindingList<API.ApiProperties.UserDefinedProperty>(
                            hpdOccurrence.Properties
                            .Select(p => new API.ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // The handler is attached only after the list is filled, so building the list
                    // raises no ListChanged calls. Later Add, Remove or item changes on the
                    // returned list call ChangeUserDefinedProperties.
                    apiProperties.RaiseListChangedEvents = true;
                    apiProperties.ListChanged += ChangeUserDefinedProperties;

                    // Skipped if the lookup or conversion throws, in which case _ID keeps its
                    // previous value.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return apiProperties;
            }

            // Replaces the occurrence's whole property collection with the given list. Entries
            // missing from value are dropped rather than merged.
            set
            {
                try
                {
                    // An entry counts as a duplicate only when another entry has both the same
                    // Name and the same runtime Property type. For example, two "Length" entries
                    // that are both LengthProperty throw here, while "Length" as a LengthProperty
                    // and "Length" as a DecimalProperty pass. The check runs before the occurrence
                    // is touched, so a rejected list changes nothing.
                    if (value.ToList<API.ApiProperties.UserDefinedProperty>().Exists(p => value.Where(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()).Count() > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.Collections.PropertyList propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    // Each API entry is converted back into a core Property through
                    // CreateHpDUserDefinedProperty, keeping the caller's order.
                    propertyList.AddRange(value.ToList<API.ApiProperties.UserDefinedProperty>().Select(p => p.CreateHpDUserDefinedProperty()).ToList<QuadatoProperty>());
                    hpdOccurrence.Properties = propertyList;

                    // Raises the PropGrid_Update event with the parent organizer and the name of
                    // the Properties member as arguments, so listeners can refresh that member's
                    // display.
                    EventProvider.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdOccurrence?.ParentOrganizer, nameof(QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence.Properties) });
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets BooleanProperty value that controls whether the rectangle is possible to be selected in the window
        /// </summary>
        public API.ApiProperties.BooleanProperty Selectable
        {
            // Wraps the current core flag in a new BooleanProperty. Changing the returned object
            // does not write back to the occurrence.
            get
            {
                try
                {
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new API.ApiProperties.BooleanProperty(hpdOccurrence.Selectable);
                    HpdAccessEnd(hpdOccurrence);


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
                    // Rejects a null BooleanProperty before the occurrence is resolved, so no
                    // state is read or changed for a null value.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be read before the reflective write below, because
                    // afterwards only the new value is available to pass to the storage command.
                    bool originalVal = hpdOccurrence.Selectable;

                    // Value is set via reflection to avoid duplication of get and set indexer functionality in this and remote class
                    var propertyObj = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Selectable));
                    // value.Value is unboxed with a direct bool cast. A Value that holds anything
                    // other than a bool throws InvalidCastException, which the catch block then
                    // resolves.
                    propertyObj.SetValue(hpdOccurrence, (bool)value.Value);

                    // The inherit flag is true, so an EditorAttribute declared on an overridden
                    // base property also counts.
                    object[] objects = propertyObj.GetCustomAttributes(typeof(EditorAttribute), true);
                    //it is mandatory to have a name when invoking command FlexElementPropertyModificationCommand
                    string commandName = propertyObj.Name;
                    // With no EditorAttribute the command name is empty. The property name is
                    // still passed separately as the second argument.
                    if (objects == null || objects.Length == 0)
                        commandName = string.Empty;
                    // Receives the occurrence, property name, old value, new value and command
                    // name, in that order. The occurrence already holds the new value at this
                    // point.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyObj.Name, originalVal, (bool)value.Value, commandName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.LengthProperty LineThickness
        {
            // Line thickness is read from the core Width_VH value holder.
            get
            {
                try
                {
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new API.ApiProperties.LengthProperty(hpdOccurrence.Width_VH);
                    HpdAccessEnd(hpdOccurrence);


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

                    // The same sequence as Selectable, but both the old and new values are
                    // ValueHolder objects instead of bools.
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.ValueHolder originalVal = hpdOccurrence.Width_VH;
                    // Value is set via reflection to avoid duplication of get and set indexer functionality in this and remote class
                    QUADATO.Harness.Core.Props.ValueHolder newValueHolder = value.GetValueHolder();
                    var propertyObj = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Width_VH));
                    propertyObj.SetValue(hpdOccurrence, newValueHolder);

                    object[] objects = propertyObj.GetCustomAttributes(typeof(EditorAttribute), true);
                    //it is mandatory to have a name when invoking command FlexElementPropertyModificationCommand
                    string commandName = propertyObj.Name;
                    if (objects == null || objects.Length == 0)
                        commandName = string.Empty;
                    // The same newValueHolder instance that was written to Width_VH is passed as
                    // the new value.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyObj.Name, originalVal, newValueHolder, commandName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public API.Common.Enums.ApiLinePattern LinePattern
        {
            // Unlike most accessors here, neither the getter nor the setter calls HpdAccessBegin
            // or wraps the call in try/catch. Any resolution or error mapping is left to
            // GetLinePattern and SetLinePattern.
            get
            {
                return this.GetLinePattern();
            }
            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Gets or sets ColorProperty value of rectangle.
        /// </summary>
        public API.ApiProperties.ColorProperty Color
        {
            get
            {
                try
                {
                    // Reads the core FlexColor and wraps it in a ColorProperty.
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new API.ApiProperties.ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);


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

                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QuadatoColor originalVal = hpdOccurrence.Color;
                    // Converts the API value to the core color type by casting Value to
                    // System.Drawing.Color and constructing a FlexColor from it. A non-Color Value
                    // throws InvalidCastException inside the try block.
                    QuadatoColor newValue = new QuadatoColor((System.Drawing.Color)value.Value);
                    // Value is set via reflection to avoid duplication of get and set indexer functionality in this and remote class
                    var propertyObj = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Color));
                    propertyObj.SetValue(hpdOccurrence, newValue);

                    object[] objects = propertyObj.GetCustomAttributes(typeof(EditorAttribute), true);
                    //it is mandatory to have a name when invoking command FlexElementPropertyModificationCommand
                    string commandName = propertyObj.Name;
                    if (objects == null || objects.Length == 0)
                        commandName = string.Empty;
                    // Both colors passed here are FlexColor instances, not API ColorProperty
                    // objects.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyObj.Name, originalVal, newValue, commandName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty> Position
        {
            get
            {
                // The getter does no null or state checks of its own and relies on GetPosition.
                return this.GetPosition();
            }

            set
            {
                // Called outside any try block, so a null value throws whatever
                // ValidateNonNullArguments throws, without passing through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.AngleProperty Rotation
        {
            get
            {
                try
                {
                    // Rotation is read from the core Rotation_VH value holder and wrapped in an
                    // AngleProperty.
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new API.ApiProperties.AngleProperty(hpdOccurrence.Rotation_VH);
                    HpdAccessEnd(hpdOccurrence);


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

                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.ValueHolder originalVal = hpdOccurrence.Rotation_VH;
                    // Value is set via reflection to avoid duplication of get and set indexer functionality in this and remote class
                    QUADATO.Harness.Core.Props.ValueHolder newValueHolder = value.GetValueHolder();
                    var propertyObj = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Rotation_VH));
                    propertyObj.SetValue(hpdOccurrence, newValueHolder);

                    object[] objects = propertyObj.GetCustomAttributes(typeof(EditorAttribute), true);
                    //it is mandatory to have a name when invoking command FlexElementPropertyModificationCommand
                    string commandName = propertyObj.Name;
                    if (objects == null || objects.Length == 0)
                        commandName = string.Empty;
                    InvokePropertyStorageCommand(hpdOccurrence, propertyObj.Name, originalVal, newValueHolder, commandName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets DecimalProperty value of rectangle.
        /// </summary>
        public API.ApiProperties.DecimalProperty Scale
        {
            get
            {
                try
                {
                    // Scale comes from the core Scale_VH value holder and is exposed as a
                    // DecimalProperty.
                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var retVal = new API.ApiProperties.DecimalProperty(hpdOccurrence.Scale_VH);
                    HpdAccessEnd(hpdOccurrence);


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

                    OccNRectangle hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    QUADATO.Harness.Core.Props.ValueHolder originalVal = hpdOccurrence.Scale_VH;
                    // Value is set via reflection to avoid duplication of get and set indexer functionality in this and remote class
                    QUADATO.Harness.Core.Props.ValueHolder newValueHolder = value.GetValueHolder();
                    var propertyObj = hpdOccurrence.GetType().GetProperty(nameof(hpdOccurrence.Scale_VH));
                    propertyObj.SetValue(hpdOccurrence, newValueHolder);

                    object[] objects = propertyObj.GetCustomAttributes(typeof(EditorAttribute), true);
                    //it is mandatory to have a name when invoking command FlexElementPropertyModificationCommand
                    string commandName = propertyObj.Name;
                    if (objects == null || objects.Length == 0)
                        commandName = string.Empty;
                    InvokePropertyStorageCommand(hpdOccurrence, propertyObj.Name, originalVal, newValueHolder, commandName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty> Point1Position
        {
            get
            {
                // The four corner accessors share one pattern: the getter delegates directly, and
                // the setter validates against null and then delegates to the matching
                // SetPointNPosition helper.
                return this.GetPoint1Position();
            }

            set
            {
                // As with Position, the null check runs outside any try block, so its exception is
                // not passed through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPoint1Position(value);
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty> Point2Position
        {
            get
            {
                return this.GetPoint2Position();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPoint2Position(value);
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty> Point3Position
        {
            get
            {
                return this.GetPoint3Position();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPoint3Position(value);
            }
        }

        /// <inheritdoc/>
        public API.ApiProperties.Transform2DProperty<API.ApiProperties.LengthProperty> Point4Position
        {
            get
            {
                return this.GetPoint4Position();
            }

            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPoint4Position(value);
            }
        }

        /// <inheritdoc/>
        public API.DataStructures.ApiFilling Filling
        {
            get
            {
                // Filling is read and written only through GetFilling and SetFilling, with a null
                // check on set.
                return this.GetFilling();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetFilling(value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the OccCdRectangle class.
        /// </summary>
        internal OccCdRectangle(string id) : base(id) { }

        /// <summary>
        /// Returns a <see cref="OccNRectangle"/> for essential operations. This function checks whether HPD is initialized and occurrence object is valid within API.
        /// </summary>
        /// <returns>
        ///	<para> Returns a <see cref="OccNRectangle"/> for the object.</para>
        /// </returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="OccurrenceDeletedException"/>
        internal OccNRectangle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before the lookup, so no registry access happens until the
            // API has been initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup searches the BaseOccurrence registry by _ID. The `as` cast returns null
            // both when no occurrence has that ID and when the found occurrence is not an
            // OccNRectangle.
            var occNrec = ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNRectangle;

            // Both cases, a missing ID and a wrong type, are reported as ObjectInvalidException.
            if (occNrec == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            var occ = occNrec as QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
            // An occurrence that still exists in the registry but is no longer registered with its
            // parent organizer counts as deleted. OccBaseNailStatic instances are exempt from this
            // check.
            if (occNrec != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            // Every accessor uses this returned object only for the duration of one get or set,
            // then passes it to HpdAccessEnd.
            return occNrec;
        }

        /// <summary>
        /// Stores the ID of the given <see cref="OccNRectangle" /> after access.
        /// </summary>
        internal void HpdAccessEnd(OccNRectangle hpdObject)
        {
            // When the object is non-null its current ID is copied into _ID, so a change to the
            // core object's ID is picked up by the next lookup. A null argument leaves _ID
            // unchanged.
            if (hpdObject != null)
                this._ID = hpdObject.ID;
        }
    }
}
