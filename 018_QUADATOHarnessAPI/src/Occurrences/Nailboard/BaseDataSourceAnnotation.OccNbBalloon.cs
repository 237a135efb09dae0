/*
 * Exposes a nail board balloon annotation to API callers, keyed only by a stored ID. Most
 * accessors that read or write the occurrence directly call HpdAccessBegin, which checks the API
 * state and resolves the ID to a live OccNBOMAnnotation. They then read or write that occurrence
 * and call HpdAccessEnd, which copies the occurrence's ID back into _ID. The ShowAccessory,
 * AggregateAccessory and TextColor setters write through reflection and then hand the old and new
 * values to InvokePropertyStorageCommand. Other properties delegate to helper methods called on
 * this. Caught exceptions are passed through ResolveAllExceptions and the result is rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Type representing the nail board balloon used to display balloon text enclosing number. 
    /// </summary>
    public class OccNbBalloon : BaseNbAnnotation, IOcc2DBalloon, IOcc2DBalloonInternal
    {
        /// <summary>
        /// Get balloon's host object.
        /// </summary>
        public Base2DOccurrence BalloonedOccurrence
        {
            get
            {
                try
                {
                    // HookupMasterOccurrence is mapped to its API wrapper by _occFactory, and the
                    // as cast gives null when that wrapper is not a Base2DOccurrence.
                    var hpdOccNBOMAnnotation = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var occurrence = _occFactory.GetApiOccurrence(hpdOccNBOMAnnotation.HookupMasterOccurrence) as Base2DOccurrence;
                    // If anything above throws, HpdAccessEnd is skipped and the exception goes
                    // straight to the catch block, so _ID is not refreshed on failure.
                    HpdAccessEnd(hpdOccNBOMAnnotation);
                    return occurrence;
                }
                catch (Exception ex)
                {
                    // Whatever ResolveAllExceptions returns is thrown in place of the caught
                    // exception, the same pattern every catching accessor in this class uses.
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        /// <summary>
        /// Sets or gets the balloon's accessory frame of the wire at the concerned side.
        /// </summary>
        [Obsolete("The property is obsolete form version 2.9 SP2. Use AccessoryTextBox instead")]
        public ApiBorderType AccessoryAnnotationBorderType 
        {
            get
            {
                // The obsolete property and AccessoryTextBox call the same helper pair, so both
                // read and write one shared value.
                return this.GetAccessoryTextBox();
            }

            set
            {
                this.SetAccessoryTextBox(value);
            }
        }
        /// <summary>
        /// Sets or gets the Accessory TextBox Shape of the wire at the concerned side.
        /// </summary>
        public ApiBorderType AccessoryTextBox
        {
            get
            {
                return this.GetAccessoryTextBox();
            }

            set
            {
                this.SetAccessoryTextBox(value);
            }
        }
        /// <summary>
        /// Set or gets visiblity preference for AccessoryTextBox in User Interface
        /// </summary>
        public BooleanProperty AccessoryTextBoxVisible
        {
            get
            {
                return this.GetAccessoryTextBoxVisible();
            }

            set
            {
                this.SetAccessoryTextBoxVisible(value);
            }
        }
        /// <summary>
        /// Internal usage. The Quantifier Number Font of the balloon.
        /// </summary>
        ApiFont IOcc2DBalloonInternal.QuantifierFontInternal
        {
            get
            {
                return this.GetQuantifierFont();
            }
            set
            {
                this.SetQuantifierFont(value);
            }
        }
        /// <summary>
        /// Internal usage to update the number when behind it changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Preparing the occurrence information.</param>
        void IOcc2DBalloonInternal.AccessoryNumberChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes the sender and event arguments unchanged to AccessoryNumberChangedExt, so
            // this explicit interface member can serve as a PropertyChanged handler.
            this.AccessoryNumberChangedExt(sender, e);
        }
        /// <summary>
        /// Sets or gets the user defined properties list for Balloon
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is replaced inside the try block; on failure the method throws,
                // so the empty list is never returned.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each stored property becomes a UserDefinedProperty named by PropertyName,
                    // with its value built by ApiObjectFactory.CreateApiProperty; every get builds
                    // a new list from the occurrence's current properties.
                    userDefinedProperties = new BindingList<UserDefinedProperty>
                        (
                            hpdOccurrence.Properties
                                .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                                .ToList()
                                .ToList()
                        );
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Each get subscribes ChangeUserDefinedProperties to the ListChanged event of
                    // its own new list, so changes a caller makes to the returned list are routed
                    // to that handler.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate only when both its name and the runtime type
                    // of its Property match another entry. For example, two "Length" entries with
                    // one BooleanProperty and one ColorProperty pass, but two "Length"
                    // BooleanProperty entries throw. The check runs before HpdAccessBegin, so a
                    // rejected list leaves the occurrence untouched.
                    if (value.ToList().Exists(p => value
                                .Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new PropertyList replaces the whole Properties collection, so any stored
                    // property missing from value is dropped rather than kept.
                    var userDefinedProperties = new PropertyList();
                    userDefinedProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdOccurrence.Properties = userDefinedProperties;
                    // Raises PropGrid_Update for the occurrence's parent organizer with the
                    // "Properties" name after the new list is assigned.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets the balloon's quantifier text style.
        /// </summary>
        public ApiFont QuantifierFont 
        {
            get
            {
                return this.GetQuantifierFont(); 
            }
        }

        /// <summary>
        /// Sets or gets the color of the quantifer text e.g. 5x.
        /// </summary>
        public ColorProperty QuantifierColor 
        {
            get
            {
                return this.GetQuantifierColor();
            }

            set
            {
                // A null value is rejected before the helper is reached, so SetQuantifierColor
                // never receives null.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetQuantifierColor(value);
            }
        }

        /// <summary>
        /// Sets or gets the angle of the quantifer text e.g. 5x.
        /// </summary>
        public AngleProperty QuantifierTextRotation
        {
            get
            {
                return this.GetQuantifierTextRotation();
            }

            set
            {
                // As with QuantifierColor, the null check runs before the rotation helper is
                // called.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetQuantifierTextRotation(value);
            }
        }
        /// <summary>
        /// Gets or sets whether the accessory identifier for Queue-Aggregation should be or not shown.
        /// </summary>
        public BooleanProperty ShowAccessory
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The returned BooleanProperty wraps the value read at this moment; later
                    // changes to the occurrence do not update it.
                    var showAccessory = new BooleanProperty(hpdOccurrence.ShowAccessory);
                    HpdAccessEnd(hpdOccurrence);
                    return showAccessory;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    // The null check sits inside the try block, so its exception is also rethrown
                    // through ResolveAllExceptions.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value must be captured before the reflective write below, because
                    // InvokePropertyStorageCommand needs both the old and the new value.
                    var oldValue = hpdOccurrence.ShowAccessory;
                    var newValue = value.Value;
                    // GetProperty looks the property up on the runtime type of the occurrence by
                    // its name "ShowAccessory". SetValue then writes the new value straight onto
                    // that occurrence.
                    var excludeFromAPIExecutionPropertyInfo = hpdOccurrence.GetType().GetProperty("ShowAccessory");
                    excludeFromAPIExecutionPropertyInfo.SetValue(hpdOccurrence, newValue);
                    // GetCustomAttributes is called with inherit set to true, so an
                    // EditorAttribute declared on a base declaration of the property also counts.
                    var attributes = excludeFromAPIExecutionPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string templateName = excludeFromAPIExecutionPropertyInfo.Name;

                    // templateName stays as the property name only when an EditorAttribute is
                    // present; otherwise an empty template name is passed on.
                    if (attributes == null || attributes.Length == 0)
                    {
                        templateName = string.Empty;
                    }
                    // Called after the value has already been written, with the property name, the
                    // previous and new values, and the template name chosen above.
                    InvokePropertyStorageCommand(hpdOccurrence, excludeFromAPIExecutionPropertyInfo.Name, oldValue, newValue, templateName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        /// <summary>
        /// Gets or sets whether the accessory identifier for Queue-Aggregation should be or not Aggregated.
        /// </summary>
        public BooleanProperty AggregateAccessory
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Like ShowAccessory, this returns a snapshot of the flag taken at read time.
                    var aggregateAccessory = new BooleanProperty(hpdOccurrence.AggregateAccessory);
                    HpdAccessEnd(hpdOccurrence);
                    return aggregateAccessory;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    // Same reflective write sequence as ShowAccessory: capture the old value, set
                    // by name, derive the template name from EditorAttribute, then record the
                    // change.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccurrence.AggregateAccessory;
                    var newValue = value.Value;
                    var excludeFromAPIExecutionPropertyInfo = hpdOccurrence.GetType().GetProperty("AggregateAccessory");
                    excludeFromAPIExecutionPropertyInfo.SetValue(hpdOccurrence, newValue);
                    var attributes = excludeFromAPIExecutionPropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string templateName = excludeFromAPIExecutionPropertyInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        templateName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, excludeFromAPIExecutionPropertyInfo.Name, oldValue, newValue, templateName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        /// <summary>
        ///Gets or sets the Position of the Glued Qty number relative to the Wire Connection.
        /// </summary>
        public ApiAccessoryQuantifierPosition AccessoryQuantifierPositions
        {
            get
            {
                return this.GetAccessoryQuantifierPositions();
            }

            set
            {
                this.SetAccessoryQuantifierPositions(value);
            }
        }
        /// <summary>
        /// Gets or sets the Position of the accessory annotation relative to the Wire Connection.
        /// </summary>
        public ApiAccessoryAnnotationPosition AccessoryAnnotationPositions
        {
            get
            {
                return this.GetAccessoryAnnotationPositions();
            }

            set
            {
                this.SetAccessoryAnnotationPositions(value);
            }
        }
        /// <summary>
        /// Gets or sets a Balloon AccessoryFrameTextColor colour
        /// </summary>
        public ColorProperty TextColor
        {
            get
            {
                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The stored color is wrapped in a new ColorProperty each time, so the caller
                    // gets a detached copy of the value.
                    var color = new ColorProperty(hpdOccurrence.TextColor);
                    HpdAccessEnd(hpdOccurrence);
                    return color;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    FlexColor oldValue = hpdOccurrence.TextColor;
                    // value.Value is cast to System.Drawing.Color and wrapped in a FlexColor, so
                    // the old and new values passed to the storage command are both FlexColor.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);

                    var propertyInfo = hpdOccurrence.GetType().GetProperty("TextColor");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    // The template name rule is the same as for ShowAccessory: the name is kept
                    // only when the property carries an EditorAttribute.
                    var attributes = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string templateName = propertyInfo.Name;

                    if (attributes == null || attributes.Length == 0)
                    {
                        templateName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, templateName);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets the first Queue Tag numbers along with their respective locations at the current wire annotation end 
        /// </summary>
        public IReadOnlyList<AccessoryAnnotationNumber> AccessoryNumbers
        {
            get
            {
                // Read-only; the returned list comes from the GetAccessoryNumbers helper called on
                // this balloon.
                return this.GetAccessoryNumbers();
            }
        }

        /// <summary>
        /// Only the ID is kept; all balloon data is fetched from the project occurrence on each
        /// access.
        /// </summary>
        internal OccNbBalloon(string id) : base(id) { }
        /// <summary>
        /// Checks run in this order: API state, then existence, then registration. The first
        /// failing check decides which exception the caller sees.
        /// </summary>
        internal OccNBOMAnnotation HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup uses the program's BaseOccurrence type by its full name. The as cast
            // turns a found occurrence of another type into null, so that case reports "does not
            // exist" just like a missing ID.
            var hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBOMAnnotation;

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var baseOccurrence = hpdOccurrence as BaseOccurrence;
            // An occurrence that its parent organizer no longer has registered is treated as
            // deleted. OccBaseNailStatic instances skip this test and are returned even when
            // unregistered.
            if (hpdOccurrence != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }

        /// <summary>
        /// Refreshes _ID from the occurrence so that later lookups use the ID the occurrence
        /// currently reports; a null argument leaves _ID unchanged.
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
