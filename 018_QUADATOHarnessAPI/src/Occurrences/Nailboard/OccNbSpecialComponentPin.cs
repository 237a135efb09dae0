/*
 * Exposes a nailboard special component pin's line pattern, line thickness, color and user-defined
 * properties by reading and writing the OccNPinSplice object found by _ID. Every accessor wraps
 * its work in two calls: HpdAccessBegin first checks the API state and resolves and validates the
 * occurrence, and HpdAccessEnd then copies the object's current ID back into _ID. The pattern,
 * thickness and color setters write through reflection and pass the old and new values to
 * InvokePropertyStorageCommand. The user-defined property setter instead replaces the whole list
 * and raises PropGrid_Update. Any exception is passed through
 * ExceptionResolver.ResolveAllExceptions before it is rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using System;
using System.Reflection;
using System.Linq;
using HpD = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props;
using System.ComponentModel;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Events;



namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Holds no pin state of its own beyond the ID handed to the base class, so every property
    /// looks up the underlying object again on each access.
    /// </summary>
    public class OccNbSpecialComponentPin : BaseNbPin
    {
        #region Public Members
        /// <summary>
        /// For set and get the component pin LinePattern
        /// </summary>
        public override ApiLinePattern LinePattern
        {
            get
            {
                ApiLinePattern linePattern;
                try
                {
                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The cast maps by underlying numeric value, so ApiLinePattern and LPattern
                    // must keep the same numbers for the same patterns; a number with no matching
                    // member passes through unchanged rather than being rejected.
                    linePattern = (QUADATO.Harness.API.Common.Enums.ApiLinePattern)hpdObject.LinePattern;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Every failure, including the checks in HpdAccessBegin, leaves through
                    // ExceptionResolver; in that case HpdAccessEnd is not reached and _ID keeps
                    // its previous value.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return linePattern;
            }

            set
            {
                try
                {

                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the reflection write so that
                    // InvokePropertyStorageCommand receives both the previous and the new pattern.
                    var oldValue = hpdObject.LinePattern;
                    LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;
                    // The PropertyInfo both performs the write and supplies info.Name, the
                    // property name handed to the storage command.
                    PropertyInfo info = hpdObject.GetType().GetProperty(nameof(hpdObject.LinePattern));
                    info.SetValue(hpdObject, newValue);
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        /// <summary>
        /// For set and get user defined properties of the component pin.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var _apiProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each read builds a fresh list from the occurrence's current Properties,
                    // pairing each PropertyName with an API property from ApiObjectFactory, so the
                    // result is a snapshot and not a live view.
                    _apiProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    _apiProperties.RaiseListChangedEvents = true;
                    // Caller edits to the returned list raise ListChanged, which
                    // ChangeUserDefinedProperties handles; without this subscription, adding or
                    // removing entries would only change this local copy.
                    _apiProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _apiProperties;
            }

            set
            {
                try
                {
                    // Rejects the list when two entries share both Name and the runtime type of
                    // Property: two entries named "X" that both hold a LengthProperty each count 2
                    // matches and the throw fires, while "X" as a LengthProperty plus "X" as a
                    // ColorProperty is accepted. Because the throw is inside the try, it also goes
                    // through ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The stored list is replaced, not merged, so any entry absent from value is
                    // dropped from the occurrence.
                    var property_PTL = new PropertyList();
                    property_PTL.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = property_PTL;
                    // No storage command is invoked for this property; listeners are only notified
                    // through PropGrid_Update with the organizer and the property name.
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, nameof(hpdObject.Properties) });
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// For set and get the component pin LineThickness
        /// </summary>
        public override LengthProperty LineThickness
        {
            get
            {
                LengthProperty lineThickness;
                try
                {
                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Width_VH is wrapped directly as the thickness, with no unit conversion here.
                    lineThickness = new LengthProperty(hpdObject.Width_VH);
                    HpdAccessEnd(hpdObject);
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
                    // Null is rejected before the occurrence is looked up, so a null argument
                    // never reaches the reflection write.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObject.Width_VH;
                    var newValue = value.GetValueHolder();
                    PropertyInfo info = hpdObject.GetType().GetProperty(nameof(hpdObject.Width_VH));
                    info.SetValue(hpdObject, newValue);
                    // propertyGroup stays the property name only when Width_VH carries an
                    // EditorAttribute (inherited ones included); otherwise an empty string is
                    // passed to InvokePropertyStorageCommand.
                    object[] editorAttributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyGroup = info.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propertyGroup = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, propertyGroup);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        /// <summary>
        /// For set and get the component pin color.
        /// </summary>
        public override ColorProperty Color
        {
            get
            {
                ColorProperty color;
                try
                {
                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    color = new ColorProperty(hpdObject.Color);
                    HpdAccessEnd(hpdObject);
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

                    HpD.Occurrences.Nailboard.OccNPinSplice hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.Color;
                    // The explicit cast requires value.Value to hold a System.Drawing.Color, which
                    // is then wrapped in a FlexColor for the occurrence.
                    var newValue = new FlexColor((System.Drawing.Color)value.Value);
                    PropertyInfo info = hpdObject.GetType().GetProperty(nameof(hpdObject.Color));
                    info.SetValue(hpdObject, newValue);
                    // Same grouping rule as LineThickness: the name is passed only if the Color
                    // property has an EditorAttribute.
                    object[] editorAttributes = info.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyGroup = info.Name;
                    if (editorAttributes == null || editorAttributes.Length == 0)
                    {
                        propertyGroup = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, info.Name, oldValue, newValue, propertyGroup);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }

        #endregion Public Members

        #region constructor
        /// <summary>
        /// Internal constructor
        /// </summary>
        internal OccNbSpecialComponentPin(string id) : base(id)
        {

        }
        #endregion constructor

        #region Helper Method


        /// <summary>
        /// It checks the HpD transaction status and generates appropriate exceptions.
        /// And gets the corresponding API object from the API cache.
        /// </summary>
        internal HpD.Occurrences.Nailboard.OccNPinSplice HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            // The checks run in a fixed order: API state first, then whether the ID resolves to an
            // OccNPinSplice, then whether the occurrence is still registered.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null both for an unknown ID and for an occurrence of another
            // type, so both cases are reported as a missing ID.
            var hpdObject = HpD.SelfControler<HpD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpD.Occurrences.Nailboard.OccNPinSplice;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));
            }
            var baseObject = (HpD.Occurrences.BaseOccurrence)hpdObject;
            // An occurrence no longer registered with its ParentOrganizer counts as deleted,
            // except for OccBaseNailStatic instances, which pass without registration.
            if (hpdObject != null && !baseObject.ParentOrganizer.IsOccRegistered(baseObject) && !(baseObject is HpD.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return hpdObject;
        }

        internal void HpdAccessEnd(HpD.Occurrences.Nailboard.OccNPinSplice hpdObject)
        {
            if (hpdObject != null)
            {
                // The ID is read back from the object so that the next access looks it up by the
                // ID it holds now; a null object leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
        #endregion Helper Method
    }
}
