/*
 * Exposes one nailboard line occurrence of the core model through API property types, keeping only
 * the occurrence's ID rather than a reference to the core object. Every accessor follows the same
 * path. HpdAccessBegin resolves the ID to a live core OccNLine, the core property is read or
 * written, and HpdAccessEnd copies the core object's ID back into the wrapper. Setters write
 * through reflection and then hand the old and new values to InvokePropertyStorageCommand. Any
 * exception raised inside a try block is passed through ExceptionResolver before it leaves the
 * property.
 */
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// The only state this class uses is the inherited _ID, so each property access looks the
    /// occurrence up again and sees its current core values.
    /// </summary>
    public class OccNbLine : BaseNbGeometricObject, Occurrences.Interfaces.IOccLine
    {
        #region Properties (core)

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each get builds a new BindingList, so callers never share a list with one
                // another or with the core object.
                var props = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>();
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty carrying its PropertyName
                    // and an API property built by ApiObjectFactory from that core property.
                    props = new System.ComponentModel.BindingList<ApiProperties.UserDefinedProperty>(System.Linq.Enumerable.ToList(System.Linq.Enumerable.ToList(
                        System.Linq.Enumerable.Select(hpdLine.Properties, p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))))));
                    props.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so filling it raises
                    // nothing, while later edits to the returned list reach
                    // ChangeUserDefinedProperties.
                    props.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    // This also catches the exceptions HpdAccessBegin throws for an uninitialized
                    // API or an invalid or deleted occurrence, so callers receive them in resolved
                    // form.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return props;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when at least one other entry has the same
                    // Name and the same runtime Property type; the count includes the entry
                    // itself, hence > 1. Example: "Length" as LengthProperty twice gives a count
                    // of 2 and throws, but "Length" as LengthProperty and "Length" as
                    // BooleanProperty each count 1 and are accepted.
                    if (System.Linq.Enumerable.ToList(value).Exists(p => System.Linq.Enumerable.Count(value, r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // This throw happens inside the try, so the duplicate exception is also
                        // passed through ExceptionResolver.
                        throw new Exceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.", null);
                    }

                    // The duplicate check runs before the core object is fetched, so a rejected
                    // list leaves the core properties untouched.
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var props = new Core.Props.Collections.PropertyList();
                    props.AddRange(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(value, p => p.CreateHpDUserDefinedProperty())));
                    // The core list is replaced, not merged: properties absent from value are
                    // dropped, and an empty value clears them all.
                    hpdLine.Properties = props;
                    // Raises PropGrid_Update with the line's parent organizer and the name
                    // "Properties" after the new list has been assigned.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, new object[] { hpdLine?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <inheritdoc/>
        public ApiProperties.BooleanProperty Selectable
        {
            get
            {
                ApiProperties.BooleanProperty value;
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    value = new ApiProperties.BooleanProperty(hpdLine.Selectable);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return value;
            }
            set
            {
                try
                {
                    // A null value is rejected before the core object is accessed, so nothing is
                    // written.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // The old value must be read before SetValue below; otherwise the storage
                    // command would receive the new value twice.
                    var oldValue = hpdLine.Selectable;
                    var newValue = (bool)value.Value;

                    // The core property is found by name on the runtime type of the core object
                    // and set by reflection, so that property's own setter logic runs.
                    var property = hpdLine.GetType().GetProperty(nameof(ProjectCore.Occurrences.BaseOccurrence.Selectable));
                    property.SetValue(hpdLine, newValue);

                    var editAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string storageName = property.Name;
                    // storageName stays the property name only when the property carries an
                    // EditorAttribute, its inherited attributes included; otherwise an empty
                    // string is passed on.
                    if (editAttributes == null || editAttributes.Length == 0)
                    {
                        storageName = string.Empty;
                    }

                    // Receives the core object, the property name, the values from before and
                    // after the write, and the storageName chosen above.
                    InvokePropertyStorageCommand(hpdLine, property.Name, oldValue, newValue, storageName);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties (core)

        #region Properties (auto-generated)

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        /// <value>
        /// The line thickness.
        /// </value>
        public ApiProperties.LengthProperty LineThickness
        {
            get
            {
                ApiProperties.LengthProperty value;
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // LineThickness is backed by the core Width_VH value holder.
                    value = new ApiProperties.LengthProperty(hpdLine.Width_VH);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdLine.Width_VH;
                    // GetValueHolder turns the API length into the value-holder form that Width_VH
                    // stores.
                    var newValue = value.GetValueHolder();

                    var property = hpdLine.GetType().GetProperty(nameof(Harness.ProjectCore.Occurrences.Nailboard.OccNLine.Width_VH));
                    property.SetValue(hpdLine, newValue);

                    var editAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string storageName = property.Name;
                    if (editAttributes == null || editAttributes.Length == 0)
                    {
                        storageName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdLine, property.Name, oldValue, newValue, storageName);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line pattern.
        /// </summary>
        /// <value>
        /// The line pattern.
        /// </value>
        public Common.Enums.ApiLinePattern LinePattern
        {
            get
            {
                // Line pattern reads and writes go through GetLinePattern and SetLinePattern
                // rather than the inline HpdAccessBegin pattern used by the other properties.
                return this.GetLinePattern();
            }
            set
            {
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public ApiProperties.ColorProperty Color
        {
            get
            {
                ApiProperties.ColorProperty value;
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    value = new ApiProperties.ColorProperty(hpdLine.Color);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdLine.Color;
                    // The API color's Value is cast to System.Drawing.Color and wrapped in a
                    // FlexColor, the type the core Color property holds.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    var property = hpdLine.GetType().GetProperty(nameof(Harness.ProjectCore.Occurrences.Nailboard.OccNLine.Color));
                    property.SetValue(hpdLine, newValue);

                    var editAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string storageName = property.Name;
                    if (editAttributes == null || editAttributes.Length == 0)
                    {
                        storageName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdLine, property.Name, oldValue, newValue, storageName);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // This null check sits outside any try block, so its exception is not passed
                // through ExceptionResolver as the setters with try blocks do.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        public ApiProperties.AngleProperty Rotation
        {
            get
            {
                ApiProperties.AngleProperty value;
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Rotation is backed by the core Rotation_VH value holder.
                    value = new ApiProperties.AngleProperty(hpdLine.Rotation_VH);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdLine.Rotation_VH;
                    // As with LineThickness, the old holder is captured first and the API angle is
                    // converted with GetValueHolder before the reflective write.
                    var newValue = value.GetValueHolder();

                    var property = hpdLine.GetType().GetProperty(nameof(Harness.ProjectCore.Occurrences.Nailboard.OccNLine.Rotation_VH));
                    property.SetValue(hpdLine, newValue);

                    var editAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string storageName = property.Name;
                    if (editAttributes == null || editAttributes.Length == 0)
                    {
                        storageName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdLine, property.Name, oldValue, newValue, storageName);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        public ApiProperties.DecimalProperty Scale
        {
            get
            {
                ApiProperties.DecimalProperty value;
                try
                {
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    // Scale is backed by the core Scale_VH value holder and is exposed as a
                    // DecimalProperty.
                    value = new ApiProperties.DecimalProperty(hpdLine.Scale_VH);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdLine = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);

                    var oldValue = hpdLine.Scale_VH;
                    // As with Rotation, the old holder is captured first and the API value is
                    // converted with GetValueHolder before the reflective write.
                    var newValue = value.GetValueHolder();

                    var property = hpdLine.GetType().GetProperty(nameof(Harness.ProjectCore.Occurrences.Nailboard.OccNLine.Scale_VH));
                    property.SetValue(hpdLine, newValue);

                    var editAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string storageName = property.Name;
                    if (editAttributes == null || editAttributes.Length == 0)
                    {
                        storageName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdLine, property.Name, oldValue, newValue, storageName);

                    HpdAccessEnd(hpdLine);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }

        /// <summary>
        /// Gets or sets the start point position.
        /// </summary>
        /// <value>
        /// The start point position.
        /// </value>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> StartingPointPosition
        {
            get
            {
                return this.GetStartingPointPosition();
            }
            set
            {
                // As in Position, validation happens before SetStartingPointPosition, and the work
                // of reading and writing the core object is left to that helper.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetStartingPointPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the end point position.
        /// </summary>
        /// <value>
        /// The end point position.
        /// </value>
        public ApiProperties.Transform2DProperty<ApiProperties.LengthProperty> EndPointPosition
        {
            get
            {
                return this.GetEndPointPosition();
            }
            set
            {
                // As in Position, validation happens before SetEndPointPosition, and the work of
                // reading and writing the core object is left to that helper.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetEndPointPosition(value);
            }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Only the ID is stored, and no lookup happens here, so an unknown ID first surfaces as
        /// ObjectInvalidException on the first property access.
        /// </summary>
        internal OccNbLine(string id) : base(id) { }

        #endregion Constructors

        /// <summary>
        /// Resolves _ID to the live core line, checking three conditions in order: the API is
        /// initialized, the ID maps to an OccNLine, and the occurrence is still registered in its
        /// organizer.
        /// </summary>
        internal ProjectCore.Occurrences.Nailboard.OccNLine HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException(("API is not in the 'initialized' state."));
            }

            // The as cast yields null both when no instance has this ID and when the instance is
            // some other occurrence type, so both cases give the same ObjectInvalidException.
            var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Nailboard.OccNLine;
            if (occ == null)
            {
                throw new Exceptions.ObjectInvalidException(("Occurrence with this ID (" + _ID + ") does not exist."));
            }

            var hpdObj = occ as ProjectCore.Occurrences.BaseOccurrence;
            // An occurrence its parent organizer no longer registers counts as deleted, but
            // objects derived from OccBaseNailStatic are exempt from this check.
            if (occ != null && !hpdObj.ParentOrganizer.IsOccRegistered(hpdObj) && !(hpdObj is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new Exceptions.OccurrenceDeletedException(("Occurrence (" + _ID + ") is deleted from this document. It is no more valid."));
            }

            return occ;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin on the success path of each accessor; when an exception is
        /// thrown between the two, this is skipped.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Nailboard.OccNLine hpdObject)
        {
            if (hpdObject != null)
            {
                // Copying the core ID back keeps _ID in line with the core object, so later
                // lookups use the ID it now reports.
                _ID = hpdObject.ID;
            }
        }

    }
}
