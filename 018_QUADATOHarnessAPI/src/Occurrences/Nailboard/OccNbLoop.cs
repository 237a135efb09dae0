using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;


namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbLoop: BaseNbDrawableOccurrence,I2DDecorableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember
    {


    /// <summary>
    /// Gets loop position.
    /// </summary>
        public ApiLoopPosition LoopPosition
        {
            get
            {
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var loopPosition = hpdObject.LoopPosition;
                    // If the read throws, HpdAccessEnd is skipped and the stored ID is not
                    // refreshed.
                    HpdAccessEnd(hpdObject);
                    return (QUADATO.Harness.API.Common.Enums.ApiLoopPosition)loopPosition;
                }       
                catch (Exception ex)
                {
                    // Every failure inside the accessor is translated into an API exception before
                    // it reaches plugin code.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
                
            set
            {
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value must be read before the assignment below, because it is what
                    // the storage command restores on undo.
                    QUADATO.Harness.ProjectCore.LoopPosition oldValue = hpdObject.LoopPosition;
                    // The API position value is converted implicitly to the core LoopPosition type
                    // here.
                    QUADATO.Harness.ProjectCore.LoopPosition newValue = (QUADATO.Harness.ProjectCore.LoopPosition)value;

                    hpdObject.LoopPosition = newValue;

                    // The change is recorded after the core object already holds newValue.
                    InvokePropertyStorageCommand(hpdObject, "LoopPosition", oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
             
            }
        }

        /// <summary>
        /// Loops have no library part, so this always returns null.
        /// </summary>
        public override BaseLibraryPart LibraryPart => null;


        /// <summary>
        /// Gets control points.
        /// </summary>
        public IEnumerable<OccNbLeadingPoint> GetControlPoints()
        {
            OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

            // The query runs lazily, so Children is enumerated only when the caller iterates,
            // which happens after HpdAccessEnd. Items that the factory cannot map to
            // OccNbLeadingPoint come out as null instead of being skipped.
            IEnumerable<OccNbLeadingPoint>result= hpdObject.Children
               .OfType<OccNLeadingPoint>()
               .Select<OccNLeadingPoint,OccNbLeadingPoint>(p => _occFactory.GetApiOccurrence(p) as OccNbLeadingPoint);

            HpdAccessEnd(hpdObject);

            return result;
        }    

  
    /// <inheritdoc />
    public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <summary>
        /// Gets or sets the user-defined properties of the occurrence.
        /// </summary>
        /// <remarks>
        /// The changes in returned property list do not take effect until setter is called.
        /// Returned <see cref="UserDefinedProperty">UserDefinedProperties</see> represent standalone version of 
        /// the properties, which do not depend on Occurrence in any way.
        /// </remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get 
            {
                // An empty list is created first so that result is always assigned before the try
                // block.
                BindingList<UserDefinedProperty> result = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p =>
                        new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList());

                    // The handler is attached only after the list is filled, so building the list
                    // raises no change events. After that, each caller edit goes through
                    // ChangeUserDefinedProperties.
                    result.RaiseListChangedEvents = true;
                    result.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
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
                    // Two entries count as duplicates only when both name and property type match.
                    // The same name with different types is allowed. The check runs before any
                    // access, so a rejected list leaves the stored properties untouched.
                    if (value.ToList().Exists(p => (value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    PropertyList propertyList = new PropertyList();
                    // The stored list is replaced as a whole, so properties left out of value are
                    // removed. This path raises PropGrid_Update directly and does not record a
                    // property storage command.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = propertyList;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                        new object[] {hpdObject?.ParentOrganizer, "Properties"});
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the occurrence should not respond to the mouse events.
        /// </summary>
        /// <remarks>If <b>Value</b> update for the object failed, <b>Selectable</b> property is not updated.</remarks>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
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
                    // A null value is rejected before the object is touched, so a failed call
                    // changes nothing.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.Selectable;
                    // The cast to bool requires value.Value to hold a boolean.
                    bool newValue = (bool)value.Value;

                    // The property is set through reflection so that its PropertyInfo can be
                    // checked for an EditorAttribute below.
                    PropertyInfo propertyTemp = hpdObject.GetType().GetProperty("Selectable");
                    propertyTemp.SetValue(hpdObject, newValue);

                    object[] chkEditor = propertyTemp.GetCustomAttributes(typeof(EditorAttribute), true);
                    string prefix = propertyTemp.Name;
                    // The property name is passed as the command prefix only when the property
                    // carries an EditorAttribute. Otherwise the prefix is empty.
                    if (chkEditor == null || chkEditor.Length == 0)
                    {
                        prefix = string.Empty;
                    }

                    // The old value is read before the write, so the recorded command can restore
                    // it on undo.
                    InvokePropertyStorageCommand(hpdObject, propertyTemp.Name, oldValue, newValue, prefix);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets electrical options.
        /// </summary>
        /// <remarks>
        /// Returned <see cref="ElectricalOption">ElectricalOptions</see> represent standalone version of the options
        /// which do not depend on Occurrence in any way.
        /// The changes in the property will not take effect on occurrence.
        /// </remarks>
        public IList<ElectricalOption> ElectricalOptions
            => this.GetElectricalOptions();


        /// <summary>
        /// Gets or sets a value indicating the applying display configuration for this occurrence.
        /// </summary>
        /// <remarks>If the statement DisplayConfiguration matches AvoidApplyDisplayConfiguration do nothing.
        /// Otherwise, value is set to the property according to DisplayConfiguration properties.
        /// If <b>Value</b> update for the object failed, <b>AvoidDisplayConfiguration</b> property is not updated.</remarks>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty result;
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(hpdObject);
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

                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;

                    // The same reflection and prefix rule as in Selectable applies here, applied
                    // to AvoidApplyDisplayConfiguration.
                    PropertyInfo propertyTemp = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    propertyTemp.SetValue(hpdObject, newValue);

                    object[] chkEditor = propertyTemp.GetCustomAttributes(typeof(EditorAttribute), true);
                    string prefix = propertyTemp.Name;
                    if (chkEditor == null || chkEditor.Length == 0)
                    {
                        prefix = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObject, propertyTemp.Name, oldValue, newValue, prefix);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets loop diameter.
        /// </summary>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Diameter);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets length.
        /// </summary>
        public LengthProperty Length
        {
            get 
            {
                LengthProperty result;
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.Length);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets number of loops.
        /// </summary>
        public UnsignedIntegerProperty NumberOfLoops
        {
            get
            {
                UnsignedIntegerProperty result;
                try
                {
                    OccNLoop hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The loop count is exposed as an unsigned integer property.
                    result = new UnsignedIntegerProperty(hpdObject.LoopsCountCount);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }
  
        /// <summary>
        /// Only the API's own code constructs loops, from the core occurrence ID.
        /// </summary>
        internal OccNbLoop(string id) : base(id)
        {            
        }

        /// <summary>
		/// Get the loop object for data reading based on the API object identifier.
		/// </summary>
		/// <param name="dataRequest">Defines which data of the Hpd object should be in initialized state.</param>
		/// <returns>An initialized loop object if the passed identifier is valid, indicating that the corresponding API object still exists in the database; otherwise an exception is thrown.</returns>
        internal OccNLoop HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access checks three things in this order: the API must be initialized, the ID
            // must resolve to an OccNLoop, and the occurrence must still be registered with its
            // parent organizer. Each failure throws its own exception type, so callers can tell an
            // uninitialized API apart from a missing or deleted occurrence.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }            
            OccNLoop hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNLoop;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc = hpdObject;
            // Static nails are exempt from the registration check, so they stay reachable even
            // when their organizer does not list them. The hpdObject null test always passes here,
            // because null was already rejected above.
            if ((hpdObject != null) && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) && !(baseOcc is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }        
            return hpdObject;
        }

        internal void HpdAccessEnd(OccNLoop hpdObject)
        {
            if (hpdObject != null)
            {
                // The ID is copied back from the core object after each access, so this wrapper
                // follows whatever ID the core object holds when the access ends.
                this._ID = hpdObject.ID;
            }
        }
    }
}
