/*
 * Exposes a nailboard nail occurrence to API callers as a thin wrapper that keeps only an ID and
 * looks up the underlying project-core OccNNail on every read or write. Each accessor wraps its
 * work between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks the API state and that the
 * occurrence still exists and is registered. HpdAccessEnd copies the occurrence's current ID back
 * into _ID. Scalar setters write the new value onto the core object by reflection, then hand the
 * old and new values to InvokePropertyStorageCommand. Any exception along the way is passed
 * through ExceptionResolver.ResolveAllExceptions and the result is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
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

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Holds no copy of the nail's data: every property goes back to the core object found by _ID,
    /// so reads reflect the document at the moment of the call and writes land on it directly.
    /// </summary>
    public class OccNbNail : BaseNbDrawableOccurrence, I2DTransformable, I2DTranslatable, I2DRotateable
    {
        /// <summary>
        /// Occurrence name.
        /// </summary>
        public override TextProperty Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // A null name is rejected before SetName is reached.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetName(value);
            }
        }

        /// <summary>
        /// Position.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get
            {
                // Reading and writing the position are delegated to GetPosition and SetPosition;
                // the setter adds only the null check.
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Line pattern which the occurrence is build of
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get
            {
                return this.GetLinePattern();
            }
            set
            {
                // The value is passed on as given, so any null handling is up to SetLinePattern.
                this.SetLinePattern(value);
            }
        }

        /// <summary>
        /// User-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var propertyContainer = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty carrying its PropertyName
                    // and an API property built by ApiObjectFactory, so every get returns a fresh
                    // snapshot list.
                    propertyContainer = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    propertyContainer.RaiseListChangedEvents = true;
                    // Because ChangeUserDefinedProperties is subscribed here, edits made to the
                    // returned list are reported to that handler, while assigning a whole new list
                    // goes through the setter instead.
                    propertyContainer.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return propertyContainer;
            }
            set
            {
                try
                {
                    // Materialising the input once lets the duplicate check count over it
                    // repeatedly; a null value makes ToList throw ArgumentNullException, which is
                    // resolved like any other failure.
                    var tmpValue = value.ToList();
                    // Entries clash only when both Name and the runtime type of Property match.
                    // For example, two entries named Length holding the same property type give a
                    // count of 2 and throw, while two differently typed properties with that name
                    // both pass. The check runs before the occurrence is touched, so a rejected
                    // list leaves the stored properties unchanged.
                    if (tmpValue.Exists(p => tmpValue.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The whole stored list is replaced, not merged, so properties missing from
                    // the new value are dropped from the occurrence.
                    var propertyList = new PropertyList();
                    propertyList.AddRange(tmpValue.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Assigning through a BaseOccurrence-typed variable binds Properties to the
                    // member declared on BaseOccurrence, whatever OccNNail itself declares under
                    // that name.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpdOccurrenceBase = hpdOccurrence;
                    hpdOccurrenceBase.Properties = propertyList;

                    // After the replacement, a PropGrid_Update event is raised that names the
                    // parent organizer and the Properties member.
                    Singleton<EventProvider>.Instance.Invoke(
                         NamedEvents.PropGrid_Update,
                         null,
                         hpdOccurrenceBase?.ParentOrganizer,
                         nameof(BaseOccurrence.Properties));

                    // HpdAccessEnd is reached only on success; when anything above throws, _ID
                    // keeps its previous value.
                    HpdAccessEnd(hpdOccurrence);

                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        /// <summary>
        /// Width of line.
        /// </summary>
        public LengthProperty LineThickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The stored Width_VH value holder is wrapped in a new LengthProperty, giving
                    // the caller the value as of this call.
                    result = new LengthProperty(hpdOccurrence.Width_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    // Null is rejected before the occurrence is even looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    // The previous holder is kept so that both old and new values can be handed to
                    // InvokePropertyStorageCommand after the write.
                    ValueHolder oldValue = hpdOccurrence.Width_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    
                    // The member is written through reflection on the runtime type of the core
                    // object, and the same PropertyInfo supplies the member name and its
                    // attributes.
                    System.Reflection.PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Width_VH");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    object[] obj = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    // The last argument carries the member name only when Width_VH has an
                    // EditorAttribute, inherited ones included; otherwise it is an empty string,
                    // while the second argument always carries the name.
                    if (obj == null || obj.Length == 0)
                    {
                        name = string.Empty;
                    }
                    // By this point the new value is already on the occurrence; the call receives
                    // the member name, the old and new values and the editor name.
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Line color.
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                ColorProperty result;
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core FlexColor is wrapped in a new ColorProperty.
                    result = new ColorProperty(hpdOccurrence.Color);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    FlexColor oldValue = hpdOccurrence.Color;
                    // The API value is cast to System.Drawing.Color and wrapped in a FlexColor,
                    // the type the core Color member holds.
                    FlexColor newValue = new FlexColor((System.Drawing.Color)value.Value);
                   
                    // Same reflection write, editor-name rule and storage call as LineThickness,
                    // here applied to the core Color member.
                    System.Reflection.PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Color");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    object[] obj = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    if (obj == null || obj.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Rotation.
        /// </summary>
        public AngleProperty Rotation
        {
            get
            {
                AngleProperty result;
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Rotation_VH is returned as a new AngleProperty built from the stored holder.
                    result = new AngleProperty(hpdOccurrence.Rotation_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    ValueHolder oldValue = hpdOccurrence.Rotation_VH;
                    // GetValueHolder turns the API angle into the holder form stored in
                    // Rotation_VH.
                    ValueHolder newValue = value.GetValueHolder();

                    // Same write, editor-name rule and storage call as LineThickness, applied to
                    // Rotation_VH.
                    System.Reflection.PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Rotation_VH");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    object[] obj = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    if (obj == null || obj.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Scale.
        /// </summary>
        public DecimalProperty Scale
        {
            get
            {
                DecimalProperty result;
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale_VH is exposed as a DecimalProperty built from the stored holder.
                    result = new DecimalProperty(hpdOccurrence.Scale_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    
                    ValueHolder oldValue = hpdOccurrence.Scale_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    
                    // Follows the LineThickness pattern, here for Scale_VH.
                    System.Reflection.PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Scale_VH");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    object[] obj = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    if (obj == null || obj.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Size.
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Size_VH is wrapped in a LengthProperty, as LineThickness is.
                    result = new LengthProperty(hpdOccurrence.Size_VH);
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccNNail hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ValueHolder oldValue = hpdOccurrence.Size_VH;
                    ValueHolder newValue = value.GetValueHolder();

                    // Follows the LineThickness pattern, here for Size_VH.
                    System.Reflection.PropertyInfo propertyInfo = hpdOccurrence.GetType().GetProperty("Size_VH");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    object[] obj = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string name = propertyInfo.Name;
                    if (obj == null || obj.Length == 0)
                    {
                        name = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, name);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #region Internal methods
        /// <summary>
        /// Default internal constructor.
        /// </summary>
        /// <param name="id">Object ID.</param>
        internal OccNbNail(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Resolves the core nail for the stored ID and throws rather than returning null, so
        /// callers can use the result directly. The checks run in this order: the API is
        /// initialized, the ID is found as an OccNNail, and the occurrence is still registered.
        /// </summary>
        internal OccNNail HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The instance is looked up among all core BaseOccurrence objects; an ID belonging to
            // another occurrence type also yields null through the as cast and is reported as
            // invalid.
            OccNNail hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNNail;
            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence hpdOccurrenceBase = hpdOccurrence;
            // An occurrence that is found but no longer registered with its parent organizer
            // counts as deleted; OccBaseNailStatic instances skip this check and are returned even
            // when unregistered.
            if (hpdOccurrence != null && !hpdOccurrenceBase.ParentOrganizer.IsOccRegistered(hpdOccurrenceBase) && !(hpdOccurrenceBase is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdOccurrence;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID so the next HpdAccessBegin looks up
        /// whatever ID the occurrence now has; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNNail hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
