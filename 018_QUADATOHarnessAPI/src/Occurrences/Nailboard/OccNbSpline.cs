using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using DataProperties = QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents a spline in nailboard.
    /// </summary>
    /// <remarks>
    /// <para>Spline represents nailboard geometric object that contains points where wires runs over.</para>
    /// <para>
    /// Spline is represented by <see cref="LineThickness"/> and a set of points accessed
    /// using <see cref="PointsPositions"/> property.
    /// </para>
    /// <note type="caution">
    /// Users should not create any instance of this class. Instances of this class are created by the hpdAPI
    /// framework and retrieved through <see cref="Organizer.Occurrences"/> property of
    /// the current open document.
    /// <para>
    /// Instances implementing certain members of this class are only passed out to the
    /// user through events or as return values of hpdAPI exposed methods and interface
    /// properties.
    /// </para>
    /// <para>Typically, the instances of the class are created in following scenarios:</para>
    /// <para>
    /// 1. The user requests a filtered list of occurrences of this type through
    /// any of the methods provided in the <see cref="IOccurrence"/> interface.
    /// </para>
    /// </note>
    /// </remarks>
    public class OccNbSpline : BaseNbGeometricObject, IOccSpline
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="OccNbSpline"/> class.
        /// </summary>
        /// <param name="id">ID of this nailboard occurrence.</param>
        internal OccNbSpline(string id) : base(id)
        {
        }

        #endregion
        #region IOccObject Members

        /// <summary>
        /// Gets and sets user defined properties.
        /// </summary>
        /// <value>Collection of user defined properties of this object.</value>
        /// <exception cref="DuplicateUserDefinedPropertyException">
        /// Thrown when an attempt is to add a user defined property that already exists
        /// on this object.
        /// </exception>
        /// <exception cref="HpdApiNotInitializedException">Thrown when API is not properly initialized.</exception>
        /// <exception cref="OperationCanceledException">Thrown when error occurs while executing the operation.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // If the read fails, the exception is rethrown, so this empty list is never
                // returned in that case.
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    properties = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(
                                        p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    // The handler is attached after the list is filled, so building it raises no
                    // change callbacks. Later edits a caller makes to the returned list reach
                    // ChangeUserDefinedProperties.
                    properties.RaiseListChangedEvents = true;
                    properties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    // Every failure, including the API state and lookup errors, is converted by
                    // ExceptionResolver before it reaches the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return properties;
            }
            set
            {
                try
                {
                    // validate for duplicates
                    if (value.ToList().Exists(
                        p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var nSpl = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var newStorage = new PropertyList();
                    // The whole stored list is replaced, not merged. An empty value removes every
                    // user defined property. A null value makes ToList throw, and that exception
                    // passes through the resolver below.
                    newStorage.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    nSpl.Properties = newStorage;
                    // The change event is raised only after the new list has been assigned, so
                    // listeners read the updated properties.
                    Singleton<EventProvider>.Instance.Invoke(
                        NamedEvents.PropGrid_Update, null, nSpl?.ParentOrganizer, "Properties");
                    HpdAccessEnd(nSpl);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IOccGeometricObject Members
        /// <summary>
        /// Gets and sets a value indicating whether a geometric object is selectable.
        /// </summary>
        /// <value>
        /// <b>True</b> if geometric object is selectable at the time of model creation, which means  that
        /// <b>Properties</b> dialog will be available to update properties related to it; otherwise, <b>false</b>.
        /// </value>
        /// <exception cref="Exceptions.OccurrenceDeletedException">
        /// Thrown when this instance of <see cref="T:QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence" /> is detected
        /// as deleted from current document.
        /// </exception>
        /// <exception cref="Exceptions.HpdApiNotInitializedException">Thrown when API is not properly initialized.</exception>
        /// <exception cref="OperationCanceledException">Thrown when error occurs while executing the operation.</exception>
        /// <example>
        /// <code source="ExamplesCollection\Occurrences\BaseNbGeometricObject\Selectable.cs" lang="cs" numbered="true"/>
        /// </example>
        public DataProperties.BooleanProperty Selectable
        {
            get
            {
                DataProperties.BooleanProperty selectable;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new wrapper is returned on each read, so changing it does not change the
                    // spline until it is assigned back.
                    selectable = new DataProperties.BooleanProperty(hpdOccurrence.Selectable);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return selectable;
            }
            set
            {
                try
                {
                    // The null check sits inside the try block, so its exception is also converted
                    // by the resolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the reflective write so the undo command
                    // can restore it.
                    var oldProp = hpdOccurrence.Selectable;

                    // The cast requires that value.Value holds a bool. Any other content throws
                    // InvalidCastException.
                    var newValue = (bool)value.Value;
                    // The internal property is looked up by its name as a string. If it is
                    // renamed, GetProperty returns null, and the next line throws a
                    // NullReferenceException that reaches the resolver.
                    var nbSelectableProp = hpdOccurrence.GetType().GetProperty("Selectable");

                    nbSelectableProp.SetValue(hpdOccurrence, newValue);
                    var editorAttribute = nbSelectableProp.GetCustomAttributes(typeof(EditorAttribute), true);
                    
                    var name = nbSelectableProp.Name;

                    // When the internal property has no EditorAttribute, an empty name goes to the
                    // undo command in place of the property name. The property name itself is
                    // still passed as the second argument.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // Add undo event.
                    InvokePropertyStorageCommand(
                        hpdOccurrence, nbSelectableProp.Name, oldProp, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion
        #region IOccNailboardObject Members
        
        
        /// <summary>
        /// Gets and sets line thickness used for <see cref="OccNbSpline"/> line.
        /// </summary>
        /// <value>
        /// Line thickness of spline.
        /// </value>
        /// <exception cref="ArgumentNonNullException">Thrown if line value is null.</exception>
        /// <exception cref="InvalidValueException">Thrown when of an argument is invalid.</exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Thrown when operation is performed on occurrence that was previously deleted.
        /// </exception>
        public DataProperties.LengthProperty LineThickness
        {
            get
            {
                LengthProperty lineThickness;
                try
                {
                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new property wrapper is built around the current width holder on each
                    // read.
                    lineThickness = new LengthProperty(hpdOccurrence.Width_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return lineThickness;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value holder is kept for undo before it is replaced.
                    var oldProp = hpdOccurrence.Width_VH;

                    // The internal object stores the value holder taken from the API property, not
                    // the wrapper itself.
                    var newValue = value.GetValueHolder();
                    var nbWidthProp = hpdOccurrence.GetType().GetProperty("Width_VH");

                    nbWidthProp.SetValue(hpdOccurrence, newValue);
                    var editorAttribute = nbWidthProp.GetCustomAttributes(typeof(EditorAttribute), true);

                    var name = nbWidthProp.Name;
                    
                    // Same rule as for Selectable: without an EditorAttribute, the undo command
                    // gets an empty name.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // Add undo event.
                    InvokePropertyStorageCommand(
                        hpdOccurrence, nbWidthProp.Name, oldProp, newValue, name);
                    
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets and sets the line pattern of splines.
        /// </summary>
        /// <value>
        /// A <see cref="ApiLinePattern"/> value that represents the line pattern of this
        /// nailboard geometric object.
        /// </value>
        /// <exception cref="ArgumentNonNullException">Thrown if line pattern value is null.</exception>
        /// <exception cref="InvalidValueException">Thrown when of an argument is invalid.</exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Thrown when operation is performed on occurrence that was previously deleted.
        /// </exception>
        public ApiLinePattern LinePattern
        {
            // Reading and writing the pattern go through shared extension helpers rather than
            // through this class's own access methods.
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// Gets and sets color value in this spline.
        /// </summary>
        /// <value>
        /// Color of spline object(s) in current harness.
        /// </value>
        /// <exception cref="ArgumentNonNullException">Thrown if the color value is null.</exception>
        public ColorProperty Color
        {
            get
            {
                ColorProperty color;
                try
                {
                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new ColorProperty is built on each read. Changes to it take effect only
                    // when it is assigned back through the setter.
                    color = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return color;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldProp = hpdOccurrence.Color;

                    // The API colour is converted to the internal FlexColor type before it is
                    // stored. value.Value must hold a System.Drawing.Color, or the cast throws.
                    var newValue = new MathLib.Styling.FlexColor((System.Drawing.Color)value.Value);
                    var nbColorProp = hpdOccurrence.GetType().GetProperty("Color");

                    nbColorProp.SetValue(hpdOccurrence, newValue);
                    var editorAttribute = nbColorProp.GetCustomAttributes(typeof(EditorAttribute), true);

                    var name = nbColorProp.Name;

                    // Without an EditorAttribute on the internal Color property, the undo command
                    // gets an empty name.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // Add undo event.
                    InvokePropertyStorageCommand(
                        hpdOccurrence, nbColorProp.Name, oldProp, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of this spline.
        /// </summary>
        /// <value>Position of this spline.</value>
        /// <exception cref="ArgumentNonNullException">
        /// Thrown if position is null.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Thrown when operation is performed on occurrence that was previously deleted.
        /// </exception>
        public DataProperties.Transform2DProperty<LengthProperty> Position
        {
            // Reading the position goes through a shared extension helper.
            get => this.GetPosition();
            set
            {
                // This null check runs outside any try block, so its exception reaches the caller
                // without going through the resolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetPosition(value);
            }
        }

        /// <summary>
        /// The angle by which this spline is rotated around
        /// the Z axis, using the current axis origin as center of rotation.
        /// </summary>
        /// <value> The angle by which this spline
        /// is rotated around the Z axis.
        /// </value>
        /// <exception cref="ArgumentNonNullException">
        /// Thrown if angle is null.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Thrown when operation is performed on occurrence that was previously deleted.
        /// </exception>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty position;
                try
                {
                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The rotation is read from Rotation_VH and wrapped in a new AngleProperty on
                    // each call.
                    position = new AngleProperty(hpdOccurrence.Rotation_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return position;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous angle is saved so the undo command can roll the rotation back.
                    var oldAngle = hpdOccurrence.Rotation_VH;

                    var newValue = value.GetValueHolder();
                    var nbRotationProp = hpdOccurrence.GetType().GetProperty("Rotation_VH");

                    nbRotationProp.SetValue(hpdOccurrence, newValue);
                    var editorAttribute = nbRotationProp.GetCustomAttributes(typeof(EditorAttribute), true);

                    var name = nbRotationProp.Name;

                    // Without an EditorAttribute on Rotation_VH, the undo command gets an empty
                    // name.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // Add undo event.
                    InvokePropertyStorageCommand(
                        hpdOccurrence, nbRotationProp.Name, oldAngle, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale of this geometric object.
        /// </summary>
        /// <value>
        /// Scale factor of this geometric object.
        /// </value>
        /// <exception cref="ArgumentNonNullException">
        /// Thrown if value being set is null.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Thrown when occurrence is detected as deleted from current document.
        /// </exception>
        public DataProperties.DecimalProperty Scale
        {
            get
            {
                DecimalProperty scale;
                try
                {
                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The scale is read from Scale_VH and wrapped in a new DecimalProperty on each
                    // call.
                    scale = new DecimalProperty(hpdOccurrence.Scale_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return scale;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNSpline hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous scale is saved for undo before the new holder is written.
                    var oldScale = hpdOccurrence.Scale_VH;

                    var newValue = value.GetValueHolder();
                    var nbScaleProp = hpdOccurrence.GetType().GetProperty("Scale_VH");

                    nbScaleProp.SetValue(hpdOccurrence, newValue);
                    var editorAttribute = nbScaleProp.GetCustomAttributes(typeof(EditorAttribute), true);

                    var name = nbScaleProp.Name;

                    // Without an EditorAttribute on Scale_VH, the undo command gets an empty name.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        name = string.Empty;
                    }

                    // Add undo event.
                    InvokePropertyStorageCommand(
                        hpdOccurrence, nbScaleProp.Name, oldScale, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IOccSpline Members

        /// <summary>
        /// Gets or sets position of spline points.
        /// </summary>
        /// <value>List of points format.</value>
        /// <exception cref="ArgumentNonNullException">
        /// Thrown if value being set is null.
        /// </exception> 
        /// <exception cref="InvalidValueException">
        /// Thrown if any of the points have invalid value or position.
        /// </exception>
        /// <example>
        /// <para>Following example demonstrates how to get point positions.</para>
        /// <code source="ExamplesCollection\Occurrences\OccNbSpline\OccNbSplineGetPointPositions.cs" lang="cs" numbered="false" />
        /// <para>Following example demonstrates how to update spline postion points.</para>
        /// <code source="ExamplesCollection\Occurrences\OccNbSpline\OccNbSplineSetPosition.cs" lang="cs" numbered="false" />
        /// </example>
        public List<DataProperties.Transform2DProperty<LengthProperty>> PointsPositions
        {
            // Reading the point positions goes through a shared extension helper, which returns a
            // new list on each call.
            get => this.GetPointsPositions();
            set
            {
                // The list itself must not be null. Checks on each point are left to
                // SetPointsPositions.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetPointsPositions(value);
            }
        }

        #endregion

        #region HPD interact methods

        /// <summary>
        /// Retrieves a <see cref="OccNSpline"/> instance.
        /// </summary>
        /// <param name="dataRequest">Identifies what part of spline need to be initialized.</param>
        /// <returns>The <see cref="OccNSpline"/> instance referred this instance
        /// of <see cref="OccNbSpline"/> class.</returns>
        /// <exception cref="HpdApiNotInitializedException">Thrown when API is not properly initialized.</exception>
        /// <exception cref="OperationCanceledException">Thrown when error occurs while executing the operation.</exception>
        internal OccNSpline HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so a call made before initialization
            // fails with HpdApiNotInitializedException rather than a lookup error.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup goes by the stored ID every time, so the wrapper never keeps a live
            // reference to the internal spline. If no object with this ID exists, or the one found
            // is not an OccNSpline, the lookup fails with ObjectInvalidException.
            var hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSpline;
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = hpdOccurrence;
            // An object that is found but no longer registered with its parent organizer counts as
            // deleted. Only OccBaseNailStatic instances are exempt from this registration check.
            if (hpdOccurrence != null && !occ.ParentOrganizer.IsOccRegistered(occ) &&
                !(occ is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        /// <summary>
        /// Saves a <see cref="OccNSpline"/> instance.
        /// </summary>
        /// <param name="hpdObject">Internal hpd spline object.</param>
        internal void HpdAccessEnd(OccNSpline hpdObject)
        {
            if (hpdObject != null)
            {
                // The stored ID is refreshed from the internal object after each access. Later
                // lookups at line 541 then use whatever ID that object carries now.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
