/*
 * Exposes a cable-drawing control point to API callers as a thin wrapper that stores only an ID
 * string and looks up the live core OccCControlPoint on every property access. The accessors
 * implemented here share one pattern: HpdAccessBegin checks the API state and resolves the ID, the
 * core object is read or written, and HpdAccessEnd copies its ID back into _ID. Any exception
 * inside those accessors is rethrown after passing through ExceptionResolver. The
 * AvoidDisplayConfiguration and Size setters write through reflection and then hand the old and
 * new values to InvokePropertyStorageCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using ICdControlPoint = QUADATO.Harness.API.Occurrences.Interfaces.ICdControlPoint;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Class represents an QUADATO Cable-Drawing occurrence.
    /// </summary>
    public class OccCdControlPoint : BaseCdDrawableOccurrence, ICdTranslatableControlPoint, ICdControlPoint, I2DTranslatable
    {
        /// <summary>
        /// A color property (color assigned to the occurrence).
        /// </summary>
        public ColorProperty Color
        {
            get => this.GetColor();
            set
            {
                // A null value is rejected here, before SetColor runs.
                Validations.ValidateNonNullArgument(() => new[] {value});
                this.SetColor(value);
            }
        }

        /// <summary>
        /// A line pattern property (line pattern assigned to the occurrence).
        /// </summary>
        public ApiLinePattern LinePattern
        {
            get => this.GetLinePattern();
            set => this.SetLinePattern(value);
        }

        /// <summary>
        /// A line thickness property (thickness assigned to the occurrence).
        /// </summary>
        public LengthProperty LineThickness
        {
            get => this.GetLineThickness();
            set
            {
                // A null thickness is rejected before SetLineThickness runs.
                Validations.ValidateNonNullArgument(() => new[] {value});
                this.SetLineThickness(value);
            }
        }

        /// <summary>
        /// A position property (position assigned to the occurrence).
        /// </summary>
        public new Transform2DProperty<LengthProperty> Position
        {
            // The cast makes GetPosition resolve against the I2DTranslatable interface; the `new`
            // modifier hides the Position member inherited from the base class.
            get => ((I2DTranslatable)this).GetPosition();
            set
            {
                // A null transform is rejected before SetPosition runs.
                Validations.ValidateNonNullArgument(() => new[] {value});
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// User-defined properties (list of user-defined properties of the occurrence).
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is only a starting value: on success it is replaced below, and
                // on failure the exception is rethrown, so it is never returned.
                BindingList<UserDefinedProperty> list = new BindingList<UserDefinedProperty>();

                try
                {
                    OccCControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a fresh snapshot list. Each core property becomes a
                    // UserDefinedProperty that keeps its property name, and ApiObjectFactory
                    // converts its value.
                    list = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    list.RaiseListChangedEvents = true;

                    // The handler is attached after the list is built, so the initial items raise
                    // no event. Only later edits to the returned list reach
                    // ChangeUserDefinedProperties.
                    list.ListChanged += ChangeUserDefinedProperties;

                    // This call is skipped if anything above throws, so _ID is then left as it
                    // was.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return list;
            }
            set
            {
                try
                {
                    // An entry counts as a duplicate only when both its name and the runtime type
                    // of its Property match another entry. For example, two "Len" entries that are
                    // both LengthProperty throw, while "Len" as LengthProperty and "Len" as
                    // BooleanProperty are allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccCControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new list replaces all existing user-defined properties; it is not merged
                    // with them.
                    PropertyList list = new PropertyList();
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // Assigning through a variable typed as BaseOccurrence binds the assignment
                    // below to the Properties member declared on BaseOccurrence.
                    QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrence = hpdOccurrence;
                    baseOccurrence.Properties = list;
                    // Raises PropGrid_Update with the parent organizer and the member name
                    // "Properties", so listeners can refresh their display of this occurrence.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] {baseOccurrence?.ParentOrganizer, "Properties"});

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        
        /// <summary>
        /// AvoidDisplayConfiguration (whether applying the display configuration is avoided).
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;

                try
                {
                    OccCControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
            
                    // The result is a new BooleanProperty built from the current flag. Changing it
                    // does not write back to the occurrence; the setter must be used for that.
                    result = new BooleanProperty(hpdOccurrence.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    // This check runs inside the try, so a null value is also passed through
                    // ExceptionResolver. The Color, LineThickness and Position setters check
                    // outside their try.
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccCControlPoint hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so that the storage command
                    // receives both states.
                    var oldValue = hpdOccurrence.AvoidApplyDisplayConfiguration;
                    var newValue = (bool)value.Value;
                    
                    // The property is found by its name string, so this string must match the core
                    // member exactly.
                    var pInfo = hpdOccurrence.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    // The description passed on is the property name only when the property
                    // carries an EditorAttribute (inherited ones included); otherwise it is empty.
                    object[] editor = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string desc = pInfo.Name;

                    if (editor == null || editor.Length == 0)
                    {
                        desc = string.Empty;
                    }

                    // This call runs after the value has already been set on the core object.
                    this.InvokePropertyStorageCommand(hpdOccurrence,
                                                      pInfo.Name,
                                                      oldValue,
                                                      newValue,
                                                      desc);                    
                    
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        
        /// <summary>
        /// Size (assigned control-point size).
        /// </summary>
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;

                try
                {
                    OccCControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Wraps the core Size_VH ValueHolder in a new LengthProperty.
                    result = new LengthProperty(hpdOccurrence.Size_VH);

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] {value});

                    OccCControlPoint hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Follows the same reflection-and-storage-command sequence as the
                    // AvoidDisplayConfiguration setter, but with ValueHolder values.
                    ValueHolder oldValue = hpdOccurrence.Size_VH;
                    ValueHolder newValue = value.GetValueHolder();
                    
                    var pInfo = hpdOccurrence.GetType().GetProperty("Size_VH");
                    pInfo.SetValue(hpdOccurrence, newValue);

                    object[] editor = pInfo.GetCustomAttributes(typeof(EditorAttribute), true);

                    string desc = pInfo.Name;

                    if (editor == null || editor.Length == 0)
                    {
                        desc = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdOccurrence,
                                                      pInfo.Name,
                                                      oldValue,
                                                      newValue,
                                                      desc);                    
                    
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Constructor with assigned ID (GUID of the occurrence).
        /// </summary>
        /// <param name="id">ID of the object.</param>
        internal OccCdControlPoint(string id)
        : base(id)
        {
        }

        #region Internal methods

        /// <summary>
        /// Runs three checks in order and throws at the first that fails: the API must be
        /// initialized, the ID must resolve to an OccCControlPoint, and that occurrence must still
        /// be registered with its parent organizer. Each successful call is meant to be followed by
        /// HpdAccessEnd with the returned object.
        /// </summary>
        internal OccCControlPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of `as`, an ID that resolves to an occurrence of another type also gives
            // null and is reported as not existing.
            OccCControlPoint hpdOccurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCControlPoint;

            if (hpdOccurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence tempOccurrence = hpdOccurrence;

            // An occurrence that its organizer no longer has registered is treated as deleted.
            // Instances of OccBaseNailStatic are excluded from this check.
            if (hpdOccurrence != null
                && !tempOccurrence.ParentOrganizer.IsOccRegistered(tempOccurrence)
                && !(tempOccurrence is QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccurrence;
        }

        internal void HpdAccessEnd(OccCControlPoint hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core object's current ID back into the wrapper, so later lookups use
                // it. A null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
