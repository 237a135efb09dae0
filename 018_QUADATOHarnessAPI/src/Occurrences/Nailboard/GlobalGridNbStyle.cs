using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// The global grid control point on a provider nailboard defines the nail pattern visuals.
    /// Global grid point defines the distance but, cannot define peg material property. The line pattern, line color or line thickness is a shared property and common to all holes of the whole matrix.
    /// </summary>
    /// <remarks>
    /// (Required Interface Requirement) An effective license for any Harness module or Harness API is required to acquire a valid instance.<br/>
    /// There is no requirement of any license to read relevant attributes.
    /// </remarks>
    public class GlobalGridNbStyle : BaseNbOccurrence, I2DGlobalGridStyle
    {
        #region Public Properties

        /// <inheritdoc />
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                IList<UserDefinedProperty> userDefinedProps = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNGlobalGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The list is rebuilt from the grid's current properties on every read; edits
                    // to the list call back into the grid rather than changing a cached copy.
                    userDefinedProps = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                    new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    ((BindingList<UserDefinedProperty>)userDefinedProps).RaiseListChangedEvents = true;
                    ((BindingList<UserDefinedProperty>)userDefinedProps).ListChanged += ChangeUserDefinedProperties;
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                // The list is returned only after access has ended; when the lookup fails, the
                // exception leaves the getter and the empty list is never returned.
                return userDefinedProps;
            }
            set
            {
                try
                {
                    // Two entries clash only when both name and property type match; the same name
                    // with different types is allowed. For example, two length properties named
                    // "Gap" are rejected, but a length "Gap" with a text "Gap" is kept. The check
                    // runs before the document is touched, so a rejected list changes nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    OccNGlobalGrid hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole property list is replaced rather than merged, so entries missing
                    // from the value are removed from the grid.
                    var newValue = new PropertyList();
                    newValue.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdObject;
                    occurrence.Properties = newValue;
                    // The change is announced against the parent organizer so that listeners
                    // refresh it; unlike the style setters, this change is not passed to the
                    // property storage command.
                    Singleton<EventProvider>
                        .Instance
                        .Invoke(NamedEvents.PropGrid_Update, null, occurrence?.ParentOrganizer, "Properties");
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Line thickness of the global grid on a provider nailboard instance.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.
        /// Accessible by <see cref="I2DGlobalGridStyle"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty lengthProperty;
                try
                {
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Thickness is stored in the nailboard's width value holder, and the cast
                    // reaches it through the base nailboard type.
                    lengthProperty = new LengthProperty(((OccBaseNailboard)hpdObject).Width_VH);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lengthProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old holder is kept before it is overwritten, so the storage command
                    // receives both values.
                    ValueHolder widthHpd = hpdObject.Width_VH;
                    ValueHolder width = value.GetValueHolder();
                    // The property is set by reflection so that its name and attributes can be
                    // passed on with the recorded change.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(hpdObject, width);
                    var propertyAttribute = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var unitString = propertyInfo.Name;
                    // The property name goes to the command as the unit string only when the
                    // property carries an editor attribute; otherwise an empty string is sent.
                    if (propertyAttribute is null || propertyAttribute.Length == 0) unitString = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, widthHpd, width, unitString);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Line color of the global grid on a provider nailboard instance.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.
        /// Accessible by <see cref="I2DGlobalGridStyle"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public ColorProperty Color
        {
            get
            {
                ColorProperty colorProperty;
                try
                {
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    colorProperty = new ColorProperty(hpdObject.Color);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return colorProperty;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNGlobalGrid hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor colorHpd = hpdObject.Color;
                    // The API colour is cast to a drawing colour and wrapped in a new flex colour,
                    // so the grid does not share the caller's object.
                    FlexColor color = new FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdObject, color);
                    var propertyAttribute = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var unitString = propertyInfo.Name;
                    if (propertyAttribute is null || propertyAttribute.Length == 0) unitString = String.Empty;

                    InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, colorHpd, color, unitString);
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Defines distance between the centres of two consecutive holes.
        /// Padding between the first hole and the nailboard border is half of this value.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.
        /// Accessible by <see cref="I2DGlobalGridStyle"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public Transform2DProperty<LengthProperty> Distance
        {
            get { return this.GetDistance(); }
            set
            {
                // Null is rejected here, and all further handling of the distance is left to the
                // helper.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetDistance(value);
            }
        }

        /// <summary>
        /// Number of dashes and gaps in pattern for the global grid on a provider nailboard instance.
        /// </summary>
        /// <remarks>
        /// (Required Interface) An effective license for any Harness module or Harness API is required to set.<br/>
        /// There is no requirement of any license to read.
        /// Accessible by <see cref="I2DGlobalGridStyle"/> interface.
        /// </remarks>
        /// <exception cref="HpdApiNotInitializedException">Thrown when HarnessAPI is not initialized.</exception>
        /// <exception cref="OccurrenceDeletedException">Thrown when object is no more valid due to the instance was deleted from the document.</exception>
        /// <exception cref="ObjectInvalidException">Thrown when accessed object is no more resolvable due to data changed raise that ID.</exception>
        public ApiGridLinePattern LinePattern
        {
            get { return this.GetLinePattern(); }
            set { this.SetLinePattern(value); }
        }

        #endregion

        #region Constructors and Destructors

        internal GlobalGridNbStyle(String id)
            : base(id)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Every property access starts here: API state, then lookup, then deletion. The order
        /// matters because the deletion test needs a resolved object.
        /// </summary>
        internal OccNGlobalGrid HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // API State Check
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Resolve Object
            var hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNGlobalGrid;

            // Object Null/Unresolvable Check
            if (hpdObject == null) throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Object Deleted Check
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence organiserOccurrence = hpdObject;
            // Static nail occurrences pass even when they are not registered with their organizer.
            if (hpdObject != null && !organiserOccurrence.ParentOrganizer.IsOccRegistered(organiserOccurrence) && !(organiserOccurrence is OccBaseNailStatic))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// The id is refreshed after each access so later lookups still find the object if its id
        /// has changed.
        /// </summary>
        internal void HpdAccessEnd(OccNGlobalGrid hpdObject)
        {
            // Update ID
            if (hpdObject != null) _ID = hpdObject.ID;
        }

        #endregion
    }
}
