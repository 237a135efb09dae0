using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

using OccInnerType = QUADATO.Harness.ProjectCore.Occurrences.Workdesk.OccActiveDimensionStyle;
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Dimension style, which is currently active for generated dimensions and label parts
    /// in the drawing sheet.
    /// </summary>
    /// <code>
    /// // Changing dimension font color at runtime
    /// bpMainObject bmobj = getActiveObject() as bpMainObject;
    /// Object[] objs = bmobj.GetOccurrences("");
    /// foreach (Object occ in objs)
    /// {
    ///    if (occ is QUADATO.Harness.API.Occurrences.Workdesk.ActiveDimensionStyle)
    ///    {
    ///        QUADATO.Harness.API.Occurrences.Workdesk.ActiveDimensionStyle ads = occ as QUADATO.Harness.API.Occurrences.Workdesk.ActiveDimensionStyle;
    ///        ads.Font.Color = System.Drawing.Color.Red; // See changes immediately in harness workdesk.
    ///    }
    /// }
    /// </code>
    /// <seealso cref="QUADATO.Harness.API.Common.Documentation.ActiveDimensionStyle"/>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IEnvironmentOccurrence"/>
    [Tested]
    public class ActiveDimensionStyle : BaseWdOccurrence, Interfaces.IEnvironmentOccurrence
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveDimensionStyle"/> class.
        /// This constructor is only used by the wrapper framework internally.
        /// </summary>
        /// <param name="id">Internal ID of the Occurrence.</param>
        internal ActiveDimensionStyle(string id) : base(id)
        {
        }

        /// <summary>
        /// Safely retrieves the wrapped HPD data object and ensures its validity.
        /// Call this method before accessing properties of the HPD object.
        /// </summary>
        /// <param name="dataRequest">Define - common or centralized - if the object is opened in common or centralized mode.</param>
        /// <returns>The wrapped HPD object.</returns>
        internal OccInnerType HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before the lookup so that calls made before initialization
            // fail with HpdApiNotInitializedException and never reach the occurrence registry.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The "as" cast yields null both when no occurrence has this ID and when the
            // occurrence with this ID is not an active dimension style, so both cases end in
            // ObjectInvalidException.
            OccInnerType hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccInnerType;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence can still be found by ID after it is removed from its organizer, so
            // registration is checked separately to tell a deleted object from a missing one.
            if (hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Safely ends access to a wrapped HPD data object.
        /// </summary>
        /// <param name="hpdObject">HpdObject, which has been returned by a method HpdAccessBegin.</param>
        internal void HpdAccessEnd(OccInnerType hpdObject)
        {
            // Null is ignored so this can run from a finally block when HpdAccessBegin threw
            // before assigning the object.
            if (hpdObject != null)
            {
                // The wrapper's ID is refreshed from the live object after each access, so later
                // lookups use the ID the object currently has.
                _ID = hpdObject.ID;
            }
        }

        #region Occurrence implementation

        /// <inheritdoc />
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Thrown if the API is not initialized.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if the backing occurrence could not be found. Report this issue if that happens.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown if the backing occurrence has been deleted from the API.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // This occurrence has no user-defined properties, so both accessors always throw
            // instead of returning an empty list.
            get => throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
            set => throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
        }

        /// <inheritdoc />
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Thrown if the API is not initialized.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">Thrown if the backing occurrence could not be found. Report this issue if that happens.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">Thrown if the backing occurrence has been deleted from the API.</exception>
        /// <value>The name of this element.</value>
        public override TextProperty Name
        {
            get => base.Name;
            // Reading goes through the base implementation, while every assignment is rejected.
            set => throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("The name is read-only."));
        }

        #endregion Occurrence implementation

        #region ActiveDimensionStyle properties

        /// <summary>
        /// Font of the active dimension style
        /// </summary>
        /// <value> font of <see cref="ApiFont" /> corresponding to dimension style </value>
        public ApiFont Font
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each read builds a new ApiFont from the stored font, so the returned object
                    // is a detached copy rather than the stored font itself.
                    var apiFont = new ApiFont(hpdObject.DimensionFont.GetFont());
                    // Changes made on the returned copy are written back through the internal
                    // setter, which is what lets "ads.Font.Color = Red" in the class example
                    // update the workdesk immediately. Every read attaches its own handler to its
                    // own copy.
                    apiFont.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e) { Font = sender as ApiFont; };
                    HpdAccessEnd(hpdObject);
                    return apiFont;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            internal set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before assignment so the recorded command can
                    // restore it on undo.
                    FlexFont oldValue = hpdObject.DimensionFont;
                    FlexFont newValue = value.ToHpd();
                    hpdObject.DimensionFont = newValue;
                    // The value is applied first and the command is recorded afterwards with both
                    // the old and new fonts.
                    InvokePropertyStorageCommand(hpdObject, "DimensionFont", oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        [Documentation(DocumentationTag.Property, ApiChangeState.New, "2.9.0.29999", EnumName = nameof(ActiveDimensionStyle.DisplayedValue))]
        public ApiDimensionDisplayValue DisplayedValue
        {
            get
            {
                // The variable is declared outside the try block so the finally block can pass it
                // to HpdAccessEnd. It is still null there if HpdAccessBegin threw.
                OccInnerType hpdObject = null;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    return (QUADATO.Harness.API.Common.Enums.ApiDimensionDisplayValue)hpdObject.ActDimValueType;
                }
                catch (Exception ex)
                {
                    // Unlike the other properties, failures here go to the resolver together with
                    // the HpdApiNotInitializedException type.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException));
                }
                finally
                {
                    // Here HpdAccessEnd runs on success and on failure, whereas the other
                    // accessors skip it when an exception is thrown.
                    HpdAccessEnd(hpdObject);
                }
            }
            set
            {
                OccInnerType hpdObject = null;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.ActDimValueType;
                    // The API enum value is converted to the internal ActiveDimensionValueType
                    // before it is stored.
                    ActiveDimensionValueType newValue = (QUADATO.Harness.Core.ActiveDimensionValueType)value;
                    // The property is written through reflection so that the PropertyInfo's name
                    // is the same string recorded in the undo command.
                    System.Reflection.PropertyInfo prop = hpdObject.GetType().GetProperty("ActDimValueType");
                    prop.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException));
                }
                finally
                {
                    HpdAccessEnd(hpdObject);
                }
            }
        }

        #endregion ActiveDimensionStyle properties

        #region BaseOccurrence properties

        /// <summary>
        /// Indicates whether the occurrence can be selected by user.
        /// </summary>
        [Documentation(DocumentationTag.Property, ApiChangeState.New, "1.13.0.0", EnumName = nameof(ActiveDimensionStyle.Selectable))]
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                    return result;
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
                    // A null argument is rejected before the occurrence is opened, so nothing is
                    // read or changed in that case.
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Selectable;
                    var newValue = value.Value;
                    System.Reflection.PropertyInfo prop = hpdObject.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdObject, newValue);
                    // The storage path is the property name only when the property carries an
                    // EditorAttribute. Otherwise an empty path is passed to the command.
                    var descriptionArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var path = prop.Name;

                    if (descriptionArray == null || descriptionArray.Length == 0)
                    {
                        path = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, path);

                    // HpdAccessEnd is reached only on success. If an exception is thrown, _ID
                    // keeps its previous value.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion BaseOccurrence properties

        #region ActiveDimensionStyle properties

        /// <summary>
        /// The color of the active dimension style
        /// </summary>
        /// <value> color of <see cref="ColorProperty" /> corresponding to dimension style color </value>
        [Documentation(DocumentationTag.Property, ApiChangeState.New, "2.9.0.29999", EnumName = nameof(ActiveDimensionStyle.Color))]
        public ColorProperty Color
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var result = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Color;
                    // The API color is wrapped in a new FlexColor, so the stored value is separate
                    // from the ColorProperty passed in.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    System.Reflection.PropertyInfo prop = hpdObject.GetType().GetProperty("Color");
                    prop.SetValue(hpdObject, newValue);
                    var descriptionArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var path = prop.Name;

                    // The path rule matches Selectable: the property name is used only when an
                    // EditorAttribute is present, otherwise the path is empty.
                    if (descriptionArray == null || descriptionArray.Length == 0)
                    {
                        path = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, path);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Thickness of the line as Length Property
        /// </summary>
        /// <value> Thickness of the line as <see cref="LengthProperty" />  </value>
        [Documentation(DocumentationTag.Property, ApiChangeState.New, "2.9.0.29999", EnumName = nameof(ActiveDimensionStyle.LineThickness))]
        public LengthProperty LineThickness
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The length is built from the stored value holder, LineWidth_VH, not from a
                    // plain number.
                    var result = new LengthProperty(hpdObject.LineWidth_VH);
                    HpdAccessEnd(hpdObject);
                    return result;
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
                    Validations.ValidateNonNullArguments(() => value);

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.LineWidth_VH;
                    // The stored value is the value holder taken from the LengthProperty, and the
                    // same object is recorded as the new value in the command.
                    var newValue = value.GetValueHolder();
                    System.Reflection.PropertyInfo prop = hpdObject.GetType().GetProperty("LineWidth_VH");
                    prop.SetValue(hpdObject, newValue);
                    // As in the other setters, the path is empty unless LineWidth_VH carries an
                    // EditorAttribute.
                    var descriptionArray = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    var path = prop.Name;

                    if (descriptionArray == null || descriptionArray.Length == 0)
                    {
                        path = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, prop.Name, oldValue, newValue, path);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion ActiveDimensionStyle properties
    }
}
