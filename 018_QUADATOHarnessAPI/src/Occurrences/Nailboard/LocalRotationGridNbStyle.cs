/*
 * Exposes a nailboard local rotation grid occurrence to API callers by looking up the underlying
 * OccNLocalRotateGrid on every property access rather than holding a reference to it. Each getter
 * and setter follows the same sequence: HpdAccessBegin resolves the stored _ID to the live
 * occurrence after checking API and document state, the value is read or written, HpdAccessEnd
 * copies the occurrence ID back into _ID, and any exception is rethrown through
 * ExceptionResolver.ResolveAllExceptions. Setters record each change with
 * InvokePropertyStorageCommand, passing the property name with the old and new values, while
 * user-defined properties are replaced as a whole list and announced through the PropGrid_Update
 * event.
 */
namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ApiProperties;
    using Common;
    using Common.Enums;
    using Exceptions;
    using Harness.Core.Events;
    using Interfaces;
    using Internal;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.API.Internal;

    /// <summary>
    /// Represents the local rotation occurrence with styling properties.
    /// </summary>
    public class LocalRotationGridNbStyle : BaseNbOccurrence, IEnvironmentOccurrence
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalRotationGridNbStyle"/> class.
        /// </summary>
        /// <param name="id">The occurrence ID.</param>
        internal LocalRotationGridNbStyle(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the allowed segment angles <see cref="AngleProperty"/>.
        /// </summary>
        /// <value>The allowed segment angle property array.</value>
        public AngleProperty[] AllowedSegmentAngles => this.GetAllowedSegmentAngles();

        /// <summary>
        /// Gets or sets the angle of the main segment.
        /// </summary>
        /// <value>The angle property of the main segment.</value>
        public AngleProperty SegmentAngle
        {
            // Reads the angle in degrees from AngleUI and wraps it as a degree AngleProperty,
            // widening the stored float to double.
            get
            {
                AngleProperty angleProperty;
                try
                {
                    OccNLocalRotateGrid hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    angleProperty = new AngleProperty((double)hpdOcc.AngleUI.AngleInDegrees, Unit.Degree);
                    this.HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    // Every failure, including the state checks in HpdAccessBegin, is rethrown as
                    // whatever exception ExceptionResolver returns, so callers see resolved
                    // exception types rather than the raw ones.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return angleProperty;
            }

            set
            {
                // Null is rejected before the allowed-angle lookup below is run against it.
                Validations.ValidateNonNullArgument(() => new[] { value });

                // Contains uses AngleProperty equality, so the value must equal one of the entries
                // GetAllowedSegmentAngles returns; this check sits outside the try block, so its
                // ArgumentException is not passed through ExceptionResolver.
                bool containsAngleProperty = this.AllowedSegmentAngles.Contains(value);

                if (containsAngleProperty == false)
                {
                    throw new Exceptions.ArgumentException($"Only values from {nameof(this.AllowedSegmentAngles)} can be used.");
                }

                try
                {
                    OccNLocalRotateGrid hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldSegmentAngle = hpdOcc.AngleUI;
                    var newSegmentAngle = hpdOcc.AngleUI;

                    // The value is normalized to degrees before Value is read because
                    // AngleInDegrees holds degrees; the result is then narrowed to float, so 22.5
                    // is kept exactly while a value needing more than float precision is rounded.
                    value.Convert(Unit.Degree);
                    newSegmentAngle.AngleInDegrees = (float)value.Value;

                    // Writes the updated angle back to AngleUI, then records the change under the
                    // AngleUI property name together with the value read at the start.
                    hpdOcc.AngleUI = newSegmentAngle;

                    this.InvokePropertyStorageCommand(hpdOcc, nameof(OccNLocalRotateGrid.AngleUI), oldSegmentAngle, newSegmentAngle);

                    this.HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the number of segments for the other angle.
        /// </summary>
        /// <value>The number of segments as read only <see cref="UnsignedIntegerProperty"/>.</value>
        public UnsignedIntegerProperty SegmentQuantity
        {
            // Has no setter; the count is read from AngleUI.Spacing on each access, the same
            // structure that holds the segment angle.
            get
            {
                UnsignedIntegerProperty numberOfSegmentsProperty;

                try
                {
                    OccNLocalRotateGrid hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    numberOfSegmentsProperty = new UnsignedIntegerProperty(hpdOcc.AngleUI.Spacing);
                    this.HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return numberOfSegmentsProperty;
            }
        }

        /// <summary>
        /// Gets or sets the segments line pattern.
        /// </summary>
        /// <value>The line styling pattern.</value>
        public ApiGridLinePattern LinePattern
        {
            get
            {
                ApiGridLinePattern apiGridLinePattern;
                try
                {
                    OccNLocalRotateGrid hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The enum cast maps by underlying number only, and C# does not check that the
                    // EPattern value is defined in ApiGridLinePattern, so both enums must keep
                    // matching numeric values.
                    apiGridLinePattern = (QUADATO.Harness.API.Common.Enums.ApiGridLinePattern)hpdOcc.PatternX;
                    this.HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return apiGridLinePattern;
            }

            set
            {
                try
                {
                    OccNLocalRotateGrid hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldPattern = hpdOcc.PatternX;
                    var newPattern = value;

                    // The same numeric mapping is applied in the other direction when storing the
                    // pattern on the occurrence.
                    hpdOcc.PatternX = (QUADATO.Harness.MathLib.Styling.EPattern)newPattern;

                    this.InvokePropertyStorageCommand(hpdOcc, nameof(OccNLocalRotateGrid.PatternX), oldPattern, newPattern);

                    this.HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty starting list is never returned on failure, because the catch always
                // rethrows.
                BindingList<UserDefinedProperty> udProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLocalRotateGrid ove = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty named after PropertyName
                    // with its value converted by ApiObjectFactory.CreateApiProperty; a fresh list
                    // is built on every get.
                    udProperties = new BindingList<UserDefinedProperty>(
                        ove.Properties
                            .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                            .ToList()
                            .ToList());
                    udProperties.RaiseListChangedEvents = true;
                    // Adding, removing or changing items in the returned list raises ListChanged,
                    // which is routed to ChangeUserDefinedProperties.
                    udProperties.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return udProperties;
            }

            set
            {
                try
                {
                    // A duplicate is a name and runtime Property type pair occurring more than
                    // once: two "Length" entries both holding LengthProperty fail, while "Length"
                    // as LengthProperty plus "Length" as ColorProperty pass. The check runs before
                    // the occurrence is touched, and a null value fails at ToList and goes through
                    // the catch.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNLocalRotateGrid oneLineGraph = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Entries are converted with CreateHpDUserDefinedProperty in input order, and
                    // the new PropertyList replaces the occurrence's existing list as a whole.
                    var newList = new Harness.Core.Props.Collections.PropertyList();
                    newList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    BaseOccurrence baseOccurrence = oneLineGraph;
                    baseOccurrence.Properties = newList;
                    // Notifies PropGrid_Update listeners, passing the parent organizer and the
                    // name "Properties" as event arguments.
                    Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurrence?.ParentOrganizer, "Properties" });
                    this.HpdAccessEnd(oneLineGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the lines.
        /// </summary>
        /// <value>The line thickness property.</value>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty lengthProperty;
                try
                {
                    OccNLocalRotateGrid ove = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    lengthProperty = new LengthProperty(ove.Width_VH);
                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return lengthProperty;
            }

            set
            {
                try
                {
                    // Validation sits inside the try block here, so a null value's exception is
                    // also passed through ExceptionResolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNLocalRotateGrid ove = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldWidth = ove.Width_VH;
                    var newWidth = value.GetValueHolder();

                    // Width_VH is set via reflection so the same PropertyInfo can then be checked
                    // for an EditorAttribute, inherited ones included.
                    var prop = ove.GetType().GetProperty(nameof(OccNLocalRotateGrid.Width_VH));
                    prop.SetValue(ove, newWidth);
                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strXMethodName = prop.Name;
                    // If Width_VH carries an EditorAttribute, its name "Width_VH" is passed as the
                    // last argument to InvokePropertyStorageCommand; otherwise an empty string is
                    // passed.
                    if (attr == null || attr.Length == 0)
                    {
                        strXMethodName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(ove, prop.Name, oldWidth, newWidth, strXMethodName);

                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the lines.
        /// </summary>
        /// <value>The color property.</value>
        public ColorProperty Color
        {
            get
            {
                ColorProperty colorProperty;
                try
                {
                    OccNLocalRotateGrid ove = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    colorProperty = new ColorProperty(ove.Color);
                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return colorProperty;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNLocalRotateGrid ove = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = ove.Color;
                    // value.Value is cast to System.Drawing.Color and wrapped in a FlexColor, the
                    // type stored in the occurrence's Color.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);

                    // Uses the same reflection and EditorAttribute rule as LineThickness, keyed on
                    // the Color property.
                    var prop = ove.GetType().GetProperty(nameof(OccNLocalRotateGrid.Color));
                    prop.SetValue(ove, newValue);
                    var attr = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strXMethodName = prop.Name;
                    if (attr == null || attr.Length == 0)
                    {
                        strXMethodName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(ove, prop.Name, oldValue, newValue, strXMethodName);

                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Accesses the HPD object.
        /// </summary>
        /// <param name="dataRequest">Data request.</param>
        /// <returns>HPD object.</returns>
        internal OccNLocalRotateGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checks run in order: API state, then existence, then registration, so the first
            // failing one decides the exception type.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null both when no instance has this ID and when the instance is
            // not an OccNLocalRotateGrid, and both cases throw ObjectInvalidException.
            OccNLocalRotateGrid hpdOcc = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(this._ID) as OccNLocalRotateGrid;
            if (hpdOcc is null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            BaseOccurrence hpdBase = hpdOcc;
            // An occurrence no longer registered with its parent organizer counts as deleted,
            // except OccBaseNailStatic instances, which pass even when unregistered.
            if (hpdOcc != null && hpdBase.ParentOrganizer.IsOccRegistered(hpdBase) == false && hpdBase is OccBaseNailStatic == false)
            {
                throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return hpdOcc;
        }

        /// <summary>
        /// Ends access to the HPD object.
        /// </summary>
        /// <param name="hpdObject">HPD object.</param>
        internal void HpdAccessEnd(OccNLocalRotateGrid hpdObject)
        {
            // Refreshes _ID from the occurrence so the next HpdAccessBegin looks it up under that
            // ID; a null argument leaves _ID unchanged.
            if (hpdObject is object)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
