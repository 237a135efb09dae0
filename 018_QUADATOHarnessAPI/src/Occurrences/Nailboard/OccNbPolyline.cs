/*
 * Wraps one nailboard polyline occurrence that lives in the project core and is found again on
 * each access by its stored _ID. Most accessors bracket their work between HpdAccessBegin, which
 * checks API state and looks up and validates the core object, and HpdAccessEnd, which refreshes
 * _ID from it. Getters wrap the current core value in a new API property object. Setters check for
 * null, write the core member by reflection and then hand the old and new values to
 * InvokePropertyStorageCommand. Exceptions from any step are passed through
 * ExceptionResolver.ResolveAllExceptions and the result is thrown. LinePattern, Position and
 * PointsPositions instead delegate to the GetX/SetX helpers called on this.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using AngleProperty = QUADATO.Harness.API.ApiProperties.AngleProperty;
using BooleanProperty = QUADATO.Harness.API.ApiProperties.BooleanProperty;
using ColorProperty = QUADATO.Harness.API.ApiProperties.ColorProperty;
using DecimalProperty = QUADATO.Harness.API.ApiProperties.DecimalProperty;
using LengthProperty = QUADATO.Harness.API.ApiProperties.LengthProperty;
using Property = QUADATO.Harness.Core.Props.Property;
using Transform2DProperty = QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty>;
using UserDefinedProperty = QUADATO.Harness.API.ApiProperties.UserDefinedProperty;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents polyline in nailboard drawing.
    /// </summary>
    public class OccNbPolyline : BaseNbGeometricObject, IOccPolyLine, I2DGeometricObjectWithLine, I2DGeometricObjectBase, I2DTranslatable, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, I2DTransformable, I2DRotateable
    {
        #region Properties

        /// <summary>
        /// A new BindingList is built from the core occurrence's Properties on every get. Each call
        /// therefore returns a separate list, and edits to that list are reported to
        /// ChangeUserDefinedProperties through the ListChanged subscription below.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var userProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named after its
                    // PropertyName, with its value converted by
                    // ApiObjectFactory.CreateApiProperty. The list keeps the order of the core
                    // collection.
                    userProperties = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    // Events are switched on and the handler attached only after the list has been
                    // filled from the constructor. Building the list therefore raises nothing, and
                    // only later caller edits reach ChangeUserDefinedProperties.
                    userProperties.RaiseListChangedEvents = true;
                    userProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);

                    // Reached only when the mapping succeeded; if it throws, _ID is not refreshed
                    // and the catch below takes over.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    // Whatever ResolveAllExceptions returns is what callers see. This also covers
                    // the not-initialized, missing and deleted errors thrown by HpdAccessBegin.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userProperties;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property. Two "Length" entries that are both
                    // LengthProperty give a count of 2 and throw. A "Length" LengthProperty next
                    // to a "Length" BooleanProperty gives counts of 1 each and passes. A null list
                    // fails inside ToList and goes through the resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    // The duplicate check runs before access begins, so rejected input never
                    // touches the core occurrence.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var PropertiesList = new PropertyList();
                    // The whole collection is replaced, not merged: core properties absent from
                    // value are gone after this assignment. An empty value leaves the occurrence
                    // with no user-defined properties.
                    PropertiesList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Properties is written through a BaseOccurrence-typed reference, so the
                    // member resolved on that type is the one assigned.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdOccurrence;
                    baseOccurrence.Properties = PropertiesList;
                    // Unlike the other setters, this one records no storage command. It only
                    // raises PropGrid_Update with the parent organizer and the name "Properties".
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurrence?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <para>Selectable flag</para>
        /// <para>If true then occurrence can be selected with graphic user interface.</para>
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty property;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The getter reads Selectable once and returns it inside a new
                    // BooleanProperty.
                    property = new BooleanProperty(hpdOccurrence.Selectable);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return property;
            }
            set
            {
                try
                {
                    // The null check sits inside the try, so a null value is reported through the
                    // resolver like every other failure.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be captured before SetValue overwrites it, because the
                    // storage command below needs both values.
                    var oldPropertyValue = hpdOccurrence.Selectable;
                    // Throws an InvalidCastException if the wrapped value is not a bool; that
                    // exception is then resolved in the catch.
                    var newPropertyValue = (bool)value.Value;
                    // The core member is located by its name string. If the core type has no
                    // member of that name, info is null and the next line throws.
                    var info = hpdOccurrence.GetType().GetProperty("Selectable");
                    info.SetValue(hpdOccurrence, newPropertyValue);
                    // propName stays info.Name only when the member carries an EditorAttribute,
                    // inherited ones included. Otherwise it becomes empty, while info.Name is
                    // still passed as the second argument.
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = info.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    // The command receives values that have already been applied; it is invoked
                    // after the write, not instead of it.
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldPropertyValue, newPropertyValue, propName);
                    // Skipped when any earlier step throws, so _ID is refreshed only after a
                    // successful write.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <para>Line thickness</para>
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty property;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // LineThickness is backed by the core member Width_VH, which is also the name
                    // the setter looks up by reflection.
                    property = new LengthProperty(hpdOccurrence.Width_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return property;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdOccurrence.Width_VH;
                    // GetValueHolder supplies the core holder form that Width_VH stores, so old
                    // and new values passed to the command have the same type.
                    var newPropertyValue = value.GetValueHolder();
                    var info = hpdOccurrence.GetType().GetProperty("Width_VH");
                    info.SetValue(hpdOccurrence, newPropertyValue);
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = info.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldPropertyValue, newPropertyValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <para>Line pattern</para>
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                // The pattern is read through the GetLinePattern helper. No HpdAccessBegin/End
                // bracketing or exception resolving happens in this accessor itself.
                return this.GetLinePattern();
            }
            set
            {
                // Unlike the other setters, this accessor does no null check of its own before
                // calling SetLinePattern.
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// <para>Color</para>
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty property;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped directly in a new ColorProperty.
                    property = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return property;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdOccurrence.Color;
                    // The API value must be a System.Drawing.Color, otherwise the cast throws. It
                    // is converted to the core FlexColor type before being written.
                    var newPropertyValue = new FlexColor((System.Drawing.Color)value.Value);
                    var info = hpdOccurrence.GetType().GetProperty("Color");
                    info.SetValue(hpdOccurrence, newPropertyValue);
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = info.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldPropertyValue, newPropertyValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <para>Position</para>
        /// </summary>
        public Transform2DProperty Position
        {
            get
            {
                return this.GetPosition();
            }
            set
            {
                // Validation here runs outside any try, so a null value is not passed through
                // ExceptionResolver, unlike the setters with inline bodies.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// <para>Rotation angle</para>
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty property;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation is backed by the core member Rotation_VH.
                    property = new AngleProperty(hpdOccurrence.Rotation_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return property;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdOccurrence.Rotation_VH;
                    // The holder from GetValueHolder is written to Rotation_VH by reflection and
                    // also passed to the storage command as the new value.
                    var newPropertyValue = value.GetValueHolder();
                    var info = hpdOccurrence.GetType().GetProperty("Rotation_VH");
                    info.SetValue(hpdOccurrence, newPropertyValue);
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = info.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldPropertyValue, newPropertyValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// <para>Scale factor</para>
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty property;
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale is backed by the core member Scale_VH and returned as a new
                    // DecimalProperty.
                    property = new DecimalProperty(hpdOccurrence.Scale_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return property;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldPropertyValue = hpdOccurrence.Scale_VH;
                    // Same write pattern as Rotation: holder from GetValueHolder, reflection write
                    // to Scale_VH, then the storage command with old and new holders.
                    var newPropertyValue = value.GetValueHolder();
                    var info = hpdOccurrence.GetType().GetProperty("Scale_VH");
                    info.SetValue(hpdOccurrence, newPropertyValue);
                    var attributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName = info.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        propName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, info.Name, oldPropertyValue, newPropertyValue, propName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Reading and writing go through the GetPointsPositions and SetPointsPositions helpers.
        /// </summary>
        public List<Transform2DProperty> PointsPositions
        {
            get
            {
                return this.GetPointsPositions();
            }
            set
            {
                // Only the list itself is checked for null here, outside any try; its elements are
                // not checked in this setter.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetPointsPositions(value);
            }
        }
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// <para>DO NOT USE THIS CONSTRUCTOR.</para>
        /// <para>Instead, use the API methods to get the object.</para>
        /// </summary>
        /// <param name="id"></param>
        internal OccNbPolyline(string id) : base(id) { }
        #endregion

        #region Other Methods

        /// <summary>
        /// Begins the data access on the object.
        /// <para>MUST be called before accessing any object.</para>
        /// </summary>
        /// <param name="dataRequest">Data Access type to obtain.</param>
        /// <returns>HPD object of same type as the current object</returns>
        internal QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPolyline HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes first, so no lookup is attempted while the API is not
            // Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null when the ID belongs to an occurrence of another type. A
            // wrong-type ID is therefore reported with the same "does not exist" error as an
            // unknown one.
            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPolyline;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = hpdObject;

            // An object that is still found but no longer registered with its parent organizer is
            // rejected as deleted, unless it is an OccBaseNailStatic.
            if (hpdObject != null && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            // Callers use the returned core object and then pass it to HpdAccessEnd once their
            // work succeeds.
            return hpdObject;
        }

        /// <summary>
        /// Ends data access on the occurrence and keeps the stored ID up to date.
        /// </summary>
        /// <param name="hpdObject">Base HPD object which called to HpdAccessBegin</param>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPolyline hpdObject)
        {
            // A null argument is ignored; otherwise _ID takes the core object's current ID, so
            // later HpdAccessBegin lookups use that value.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
