using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// This is a class that holds the information about a Nailboard Text.
    /// </summary>
public   class OccNbText : BaseNbGeometricObject, IOccText
{

#       region Controled properties

        #region HorizontalLocation
        ///<summary>
        ///Horizontal location of Text.
        ///</summary>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public ApiTextHorizontalLocation HorizontalLocation
        {
            get
            {
                return this.GetHorizontalLocation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetHorizontalLocation(value);

            }
        }
        #endregion

        #region VerticalLocation
        ///<summary>
        ///Vertical location of Text.
        ///</summary>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public ApiTextVerticalLocation VerticalLocation
        {
            get
            {
                return this.GetVerticalLocation();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetVerticalLocation(value);

            }
        }
        #endregion

#       endregion

#       region Base class properties

        #region UserDefinedProperties
        ///<summary>
        ///Gets or sets the collection of User Defined Properties on the Occurrence.
        ///</summary>
        ///<remarks>
        ///<para>To set the value of a User Defined Property on an Occurrence, first obtain the collection of User Defined Properties from the Occurrence.
        ///Then identify the User Defined Property supplied by the client to the API. 
        ///Next set the value on that User Defined Property and then apply the collection to the Occurrence.
        /// </para>
        ///</remarks>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> udProps = new BindingList<UserDefinedProperty>();
                try
                {
                    // Every read goes through HpdAccessBegin, which rejects the call unless the
                    // API is initialized, the ID still resolves to an OccNText and the occurrence
                    // is still registered with its organizer.
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The list is rebuilt from the occurrence on each read, so edits to a list
                    // obtained earlier are not seen by later reads unless the ListChanged handler
                    // writes them back.
                    udProps = new BindingList<UserDefinedProperty>(occurrence.
                                                                    Properties.
                                                                    Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    udProps.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so building the list
                    // does not fire ListChanged; each later edit by the caller does, and goes to
                    // ChangeUserDefinedProperties.
                    udProps.ListChanged += ChangeUserDefinedProperties;

                    // HpdAccessEnd is skipped when anything above throws, so the stored ID is only
                    // refreshed after a read that succeeds.
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    // Every failure, including the access checks, leaves through
                    // ExceptionResolver, so callers see the resolved exception types rather than
                    // the raw ones.
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return udProps;
            }
            set
            {
                try
                {
                    // A duplicate means the same name and the same property type. Two entries
                    // named "Length", one a text property and one a decimal property, are
                    // accepted; two decimal "Length" entries are rejected. A null value fails here
                    // and is then passed to the resolver.
                    var areDuplicates = value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);

                    // The duplicate check runs before the occurrence is looked up, so a rejected
                    // list never touches the document.
                    if (areDuplicates)
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    PropertyList properties = new PropertyList();
                    // The whole collection is replaced and not merged: any existing property
                    // missing from value is removed, and an empty list clears them all.
                    properties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    
                    occurrence.Properties = properties;
                    // This raises the PropGrid_Update event for "Properties" directly and adds
                    // no undo command, unlike the scalar setters below.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] {occurrence.ParentOrganizer, "Properties"});

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Occurrence Selectable

        ///<summary>
        ///Gets and sets if the occurrence is selectable.
        ///</summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty occSelectable;

                try
                {
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    occSelectable = new BooleanProperty(occurrence.Selectable);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return occSelectable;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = occurrence.Selectable;
                    // The cast needs value.Value to hold a bool; any other content raises
                    // InvalidCastException, which the catch hands to the resolver.
                    bool newValue = (bool) value.Value;

                    // The property is set by reflection so that propInfo.Name and its attributes
                    // can feed the undo command with the same name that was written.
                    PropertyInfo propInfo = occurrence.GetType().GetProperty("Selectable");
                    propInfo.SetValue(occurrence, newValue);

                    var attr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    // When the property has an EditorAttribute its own name is passed as the extra
                    // string; when it has none, an empty string is passed.
                    string strValue = (attr != null && attr.Length > 0) ? propInfo.Name : string.Empty;
                    // The old value is read before the write so the undo command can restore it.
                    // The command is issued after the value has already changed on the occurrence.
                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue, strValue);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Occurrence Color
        ///<summary>
        ///Gets and sets the occurrence Color.
        ///</summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public ColorProperty Color
        {
            get
            {
                ColorProperty occColor;

                try
                {
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    occColor = new ColorProperty(occurrence.Color);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return occColor;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    FlexColor oldValue = occurrence.Color;
                    // The API colour is a System.Drawing.Color, wrapped in a FlexColor before it
                    // is stored.
                    var newValue = new FlexColor((System.Drawing.Color) value.Value);

                    PropertyInfo propInfo = occurrence.GetType().GetProperty("Color");
                    propInfo.SetValue(occurrence, newValue);

                    var attr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strValue = (attr != null && attr.Length > 0) ? propInfo.Name : string.Empty;
                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue, strValue);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Geometric Position
        /// <summary>
        /// Gets and sets the transform.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception>
        public Transform2DProperty<LengthProperty> Position
        {
            get 
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetPosition(value);
            }
        }
        #endregion

        #region Scale

        /// <summary>
        /// Gets and sets the Scale.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty occScale;

                try
                {
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Scale, Text and TextAngle map onto the differently named Scale_VH, TextUI
                    // and TextRotation_VH; the strings passed to GetProperty must match those
                    // names.
                    occScale = new DecimalProperty(occurrence.Scale_VH);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return occScale;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = occurrence.Scale_VH;
                    // The value holder from the API property is stored as given, with no range
                    // check here, so a zero or negative scale is not rejected at this point.
                    var newValue = value.GetValueHolder();

                    PropertyInfo propInfo = occurrence.GetType().GetProperty("Scale_VH");
                    propInfo.SetValue(occurrence, newValue);

                    var attr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strValue = (attr != null && attr.Length > 0) ? propInfo.Name : string.Empty;
                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue, strValue);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        #region Text

        /// <summary>
        /// Gets and sets the Text.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public TextProperty Text
        {
            get
            {
                TextProperty occText;

                try
                {
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    occText = new TextProperty(occurrence.TextUI);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return occText;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = occurrence.TextUI;
                    // The cast allows a null string inside a non-null TextProperty; only the
                    // wrapper itself is checked for null.
                    string newValue = (string) value.Value;

                    PropertyInfo propInfo = occurrence.GetType().GetProperty("TextUI");
                    propInfo.SetValue(occurrence, newValue);

                    var attr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strValue = (attr != null && attr.Length > 0) ? propInfo.Name : string.Empty;
                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue, strValue);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

#       endregion

#       region Text Properties
        #region Alignment

        /// <summary>
        /// Text Alignment
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public  ApiTextAlignment Alignment
        {
            get
            {
                return this.GetAlignment();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetAlignment(value);

            }
        }
        #endregion

        #region LineSpacing
        /// <summary>
        /// Line Spacing
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public DecimalProperty LineSpacing
        {
            get
            {
                return this.GetLineSpacing();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetLineSpacing(value);
            }
        }
        #endregion

        #region Font

        /// <summary>
        /// Font
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public Settings.Common.ApiFont Font
        {
            get
            {
                return this.GetFont();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] {value});

                this.SetFont(value);

            }
        }
        #endregion

        #region TextAngle
        ///<summary>
        /// Text Angle
        ///</summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        /// <exception cref="ArgumentNullException"> Throws if argument is null</exception>
        /// <exception cref="Exception">General Exception</exception> 
        public AngleProperty TextAngle
        {
            get
            {
                AngleProperty occTextAngle;

                try
                {
                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    occTextAngle = new AngleProperty(occurrence.TextRotation_VH);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
                return occTextAngle;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccNText occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = occurrence.TextRotation_VH;
                    // The angle is passed through as a value holder, so its units and any wrapping
                    // come from AngleProperty and are not changed here.
                    var newValue = value.GetValueHolder();

                    PropertyInfo propInfo = occurrence.GetType().GetProperty("TextRotation_VH");
                    propInfo.SetValue(occurrence, newValue);

                    var attr = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string strValue = (attr != null && attr.Length > 0) ? propInfo.Name : string.Empty;
                    InvokePropertyStorageCommand(occurrence, propInfo.Name, oldValue, newValue, strValue);

                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion
#      endregion

#       region Internal methods

        //----------------------------------------------------------------------------------
        //  Internal Methods
        //----------------------------------------------------------------------------------

        ///<summary>
        /// This method looks up the hpd occurrence by the API representation's occurrence Id and returns it. 
        /// </summary>
        /// <param name="dataRequest">The kind of data access requested.</param>
        ///<exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">When object is no more valid.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceDeletedException">When occurrence is deleted.</exception>
        ///<returns>The occurrence object of hpd.</returns>
        internal OccNText HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in a fixed order, so the caller always gets the most basic failure
            // first: API not initialized, then unknown ID, then deleted.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that resolves to an occurrence of another type yields null from the cast and
            // is reported as "does not exist", not as a type mismatch.
            OccNText hpdObject = BaseOccurrence.FindInstance(_ID) as OccNText;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // OccBaseNailStatic occurrences pass even when not registered with their organizer;
            // every other unregistered occurrence counts as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            else
            {
                return hpdObject;
            }
        }

        ///<summary>
        /// This method assigns the metod paramter hpd occurrence as the new Id of the API representation.
        /// </summary>
        /// <param name="hpdObject">The hpd occurrence object to be assigned as new Id of the API representation.</param>
        internal void HpdAccessEnd(OccNText hpdObject)
        {
            // The ID is copied back from the occurrence on each successful access, so this wrapper
            // keeps following it if its ID changes.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        

        //----------------------------------------------------------------------------------
        //  Internal Constructors
        //----------------------------------------------------------------------------------

        // <summary>
        // This is the constructor method to create an object.
        // </summary>        
        internal OccNbText(string id)
            : base(id)
        {
            //Nothing to do.
        }
#       endregion
    }
}
