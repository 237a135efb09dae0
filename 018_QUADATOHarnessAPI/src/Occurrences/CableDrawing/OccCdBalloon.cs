#region Usings

using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using ApiFont = QUADATO.Harness.API.Settings.Common.ApiFont;

#endregion

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Balloon represents an object that can have an arrow pointing towards an existing 2D
    /// occurrence. It can contain text and line annotation data and can also be called NumberBox.
    /// </summary>
    public class OccCdBalloon : BaseCdAnnotation, Interfaces.IOcc2DBalloon, Interfaces.IOcc2DBalloonInternal
    {
        #region Public properties

        /// <summary>
        /// Occurrence of the object (e.g. OccWire2D, OccConnector2D) to which balloon is
        /// attached.<br/>
        /// Data access: R<br/>
        /// </summary>
        /// <value>The base 2D occurrence.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public Base2DOccurrence BalloonedOccurrence
        {
            get
            {
                try
                {
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The result is null when the hooked-up master occurrence maps to an API
                    // object that is not a Base2DOccurrence.
                    Base2DOccurrence result = _occFactory.GetApiOccurrence(hpdObject.HookupMasterOccurrence) as Base2DOccurrence;
                    HpdAccessEnd(hpdObject);

                    return result;
                }
                catch (Exception ex)
                {
                    // Every failure, including the access checks in HpdAccessBegin, is mapped by
                    // ExceptionResolver before it reaches the caller.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Type of border shape. It is represented by <see cref="ApiBorderType"/>
        /// </summary>
        /// <value>The accessory annotation border type.</value>
        [Obsolete("The property is obsolete form version 2.9 SP2. Use AccessoryTextBox instead")]
        public ApiBorderType AccessoryAnnotationBorderType
        {
            // This is kept only for compatibility. It reads and writes the same value as
            // AccessoryTextBox.
            get { return this.GetAccessoryTextBox(); }
            set { this.SetAccessoryTextBox(value); }
        }

        /// <summary>
        /// Visisbility of the text box below the balloon circle <seealso cref="IOcc2DBalloon"/> <br/>
        /// Data access: R/W<br/>
        /// </summary>
        /// <value>The accessory text box.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public ApiBorderType AccessoryTextBox
        {
            get { return this.GetAccessoryTextBox(); }
            set { this.SetAccessoryTextBox(value); }
        }

        /// <summary>
        /// Visisbility of the quantifier - enable this property to show the number of accessories in a text box below the balloon
        /// circle.
        /// </summary>
        /// <value>The accessory text box visible.</value>
        public BooleanProperty AccessoryTextBoxVisible
        {
            get { return this.GetAccessoryTextBoxVisible(); }
            set { this.SetAccessoryTextBoxVisible(value); }
        }

        /// <summary>
        /// Text annotation font for quantifier in balloon.
        /// </summary>
        /// <value>The quantifier font internal.</value>
        /// <exception cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception    cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        ApiFont Interfaces.IOcc2DBalloonInternal.QuantifierFontInternal
        {
            // This is the internal counterpart of QuantifierFont. Unlike the public property, it
            // also allows the font to be set.
            get { return this.GetQuantifierFont(); }
            set { this.SetQuantifierFont(value); }
        }

        /// <summary>
        /// This explicit interface member only forwards to AccessoryNumberChangedExt. It is not
        /// reachable through the class type.
        /// </summary>
        void Interfaces.IOcc2DBalloonInternal.AccessoryNumberChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.AccessoryNumberChangedExt(sender, e);
        }

        /// <summary>
        /// Property used by users for saving application-specific properties as a list. Supported
        /// property types can be found in <see cref="UserDefinedProperty.Property"/> description.
        /// </summary>
        /// <value>The user defined properties.</value>
        /// <exception cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception  cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Each read builds a new list from the core object. Changes made to a list
                // returned earlier do not show up in lists returned later unless they were written
                // back.
                BindingList<UserDefinedProperty> properties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    properties = new BindingList<UserDefinedProperty>(hpdObject.Properties
                                                                      .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                                                                      .ToList()
                                                                      .ToList());

                    // The handler is attached only after the list is filled. Building the list
                    // therefore never raises ListChanged and never writes back to the object.
                    properties.RaiseListChangedEvents = true;

                    // Edits a caller makes to the returned list are pushed to the object through
                    // ChangeUserDefinedProperties. This makes the list behave as a live view for
                    // changes made through it.
                    properties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return properties;
            }

            set
            {
                try
                {
                    // Duplicates are judged by name and runtime property type together. Two
                    // entries named "Length", one a string property and one a double property, are
                    // accepted. Two double entries named "Length" throw. The check counts matches
                    // for every entry, so a list of n entries costs about n squared comparisons. A
                    // null list fails here, and the resulting exception passes through
                    // ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        // The check runs before HpdAccessBegin. A rejected list therefore leaves
                        // the stored properties untouched and never touches the core object.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole list is replaced, not merged. Entries left out of value are
                    // removed from the object, and an empty list clears all user-defined
                    // properties.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdObject.Properties = propertyList;

                    // Listeners are told the Properties member of the parent organizer changed.
                    // The event fires after the assignment, so handlers see the new list.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdObject.ParentOrganizer, nameof(hpdObject.Properties));

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Text annotation font for quantifier in balloon.
        /// </summary>
        /// <value>The quantifier font.</value>
        /// <exception cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception    cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public ApiFont QuantifierFont
        {
            // The font is read-only here. Writes go through
            // IOcc2DBalloonInternal.QuantifierFontInternal.
            get { return this.GetQuantifierFont(); }
        }

        /// <summary>
        /// Text color for quantifier in balloon.
        /// </summary>
        /// <value>The quantifier color.</value>
        public ColorProperty QuantifierColor
        {
            get { return this.GetQuantifierColor(); }
            set
            {
                // Here the null check runs outside any try block, so its exception reaches the
                // caller without going through ExceptionResolver.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetQuantifierColor(value);
            }
        }

        /// <summary>
        /// Quantifier text rotation.
        /// </summary>
        /// <value>The quantifier text rotation.</value>
        public AngleProperty QuantifierTextRotation
        {
            get { return this.GetQuantifierTextRotation(); }
            set
            {
                // A null rotation is rejected before SetQuantifierTextRotation is reached.
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetQuantifierTextRotation(value);
            }
        }

        /// <summary>
        /// Show accessory - enable this property for showing the signal points connected to the
        /// balloon.
        /// </summary>
        /// <value>The show accessory.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public BooleanProperty ShowAccessory
        {
            get
            {
                BooleanProperty value;

                try
                {
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.ShowAccessory);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // The null check is inside the try block, so a null value comes out through
                    // ExceptionResolver like every other failure of this setter.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.ShowAccessory;
                    // The cast requires value.Value to hold a bool. Any other content throws, and
                    // the exception is passed through ExceptionResolver.
                    bool newValue = (bool)value.Value;
                    // The value is written through reflection instead of a direct assignment. The
                    // same PropertyInfo is then used to read the property's EditorAttribute and
                    // name for the storage command.
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.ShowAccessory));
                    propertyInfo.SetValue(hpdObject, newValue);

                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string garageCommandName = propertyInfo.Name;

                    // The command name is the property name only when the property carries an
                    // EditorAttribute, inherited ones included. Otherwise an empty name is passed
                    // on.
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        garageCommandName = string.Empty;
                    }

                    // The old value is captured before the write and passed along with the new
                    // value. This lets the storage command record the change.
                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, garageCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Aggregate accessory - enable this property for showing the signal points connected to
        /// the balloon in one single line.
        /// </summary>
        /// <value>The aggregate accessory.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public BooleanProperty AggregateAccessory
        {
            get
            {
                BooleanProperty value;

                try
                {
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.AggregateAccessory);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    // The same pattern as ShowAccessory applies here: reflection write, command
                    // name taken only from an EditorAttribute, then the storage command with the
                    // old and new values.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.AggregateAccessory;
                    bool newValue = (bool)value.Value;
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.AggregateAccessory));
                    propertyInfo.SetValue(hpdObject, newValue);

                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string garageCommandName = propertyInfo.Name;

                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        garageCommandName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, garageCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Position of the quantifier enum <see cref="ApiAccessoryQuantifierPosition"/> <para>
        /// Right - right to the circle </para> <para>Left - left to the circle </para><para>Below -
        /// below the circle</para>
        /// </summary>
        /// <value>The accessory quantifier positions.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public ApiAccessoryQuantifierPosition AccessoryQuantifierPositions
        {
            get { return this.GetAccessoryQuantifierPositions(); }
            set { this.SetAccessoryQuantifierPositions(value); }
        }

        /// <summary>
        /// Property specifying ordering and position of the text box and portion matrix info in the
        /// balloon. enum <see cref="ApiAccessoryAnnotationPosition"/>
        /// </summary>
        /// <value>The accessory annotation positions.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public ApiAccessoryAnnotationPosition AccessoryAnnotationPositions
        {
            get { return this.GetAccessoryAnnotationPositions(); }
            set { this.SetAccessoryAnnotationPositions(value); }
        }

        /// <summary>
        /// Color of the text annotations in the balloon
        /// </summary>
        /// <value>The color of the text.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public ColorProperty TextColor
        {
            get
            {
                ColorProperty value;

                try
                {
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new ColorProperty(hpdObject.TextColor);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return value;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNBOMAnnotation hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.TextColor;
                    // The stored type is FlexColor, built from the System.Drawing.Color held in
                    // value.Value. Any other content of value.Value makes the cast throw.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo propertyInfo = hpdObject.GetType().GetProperty(nameof(hpdObject.TextColor));
                    propertyInfo.SetValue(hpdObject, newValue);

                    object[] customAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string garageCommandName = propertyInfo.Name;

                    // When there is no EditorAttribute on TextColor, an empty command name is
                    // passed, exactly as in the boolean setters.
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        garageCommandName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, propertyInfo.Name, oldValue, newValue, garageCommandName);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Accessory numbers included in this balloon.
        /// </summary>
        /// <value>The accessory numbers.</value>
        /// <exception    cref="HpdApiNotInitializedException">
        /// Executed if API is in the “not initialized” state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// Executed if object is invalid due to the deletion of the database object.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// Executed if the occurrence is deleted from database.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Executed if object is disposed due to method call QUADATO.Harness.Api.Close.
        /// </exception>
        /// <exception  cref="InvalidOperationException">
        /// Executed if property is invalid due to misuse of API or internal error.
        /// </exception>
        public IReadOnlyList<AccessoryAnnotationNumber> AccessoryNumbers
        {
            // The result is read-only. Accessory numbers cannot be added or removed through this
            // property.
            get { return this.GetAccessoryNumbers(); }
        }

        #endregion

        #region Constructors: public, protected, internal, private

        /// <summary>
        /// The balloon holds only the ID. Every access resolves the core object again through
        /// HpdAccessBegin.
        /// </summary>
        internal OccCdBalloon(string id) : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Every member of this class goes through this method before touching the core object. The
        /// checks run in a fixed order. First the API state is checked, so a closed or
        /// uninitialised API fails before any lookup. Next the object is looked up by ID. Last, its
        /// registration in the organizer is checked.
        /// </summary>
        internal OccNBOMAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The lookup is by the stored ID and the result is cast with "as". An object with this
            // ID that is not an OccNBOMAnnotation is treated the same as a missing one and ends in
            // ObjectInvalidException.
            var hpdObject = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNBOMAnnotation;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // An object can still be found by ID after it has been removed from its document.
            // Without the registration check below, reads on such an object would quietly return
            // stale values.
            var hpdBaseOccurrence = hpdObject as ProjectCore.Occurrences.BaseOccurrence;
            //To prevent obsolete object to return default values instead of exception is thrown
            if (hpdObject != null && !hpdBaseOccurrence.ParentOrganizer.IsOccRegistered(hpdBaseOccurrence) && !(hpdBaseOccurrence is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                // OccBaseNailStatic instances are exempt from the registration check and are
                // returned even when the organizer does not list them.
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>
        /// This must be called after a successful HpdAccessBegin. It copies the core object's
        /// current ID back into _ID, so later lookups follow the object if its ID has changed. When
        /// a member throws between Begin and End, this step is skipped and _ID keeps its old value.
        /// </summary>
        internal void HpdAccessEnd(OccNBOMAnnotation hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
