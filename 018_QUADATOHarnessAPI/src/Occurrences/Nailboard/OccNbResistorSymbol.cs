/*
 * Wraps one nailboard resistor symbol occurrence of the core project model, found again on every
 * access through the stored _ID, and exposes its user defined properties and its pin and wire
 * symbol visibility flags. Each getter and setter opens with HpdAccessBegin, which checks the API
 * state, resolves the core object and rejects deleted occurrences, and closes with HpdAccessEnd,
 * which stores the core object's ID back into _ID. Failures at any step are rethrown after passing
 * through ExceptionResolver.ResolveAllExceptions. Flag writes are applied by reflection and
 * reported to InvokePropertyStorageCommand with old and new values, while user defined property
 * writes swap the whole core list and raise a property grid update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// This class manages the OccNResistorSymbol occurrences in the QUADATO Harness proD.
    /// </summary>
    public class OccNbResistorSymbol : BaseNbPartSymbol
    { 
        #region Properties
        /// <summary>
        /// Returns or sets the user defined properties (Name + HpdProperties) of the current occurrence.
        /// </summary>
        /// <returns>Gets or sets a list of user defined properties (name + HpdProperty).</returns>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="OccurrenceDeletedException"/>
        /// <exception cref="ApiInternalException"/>
        /// <exception cref="DuplicateUserDefinedPropertyException"/>
        /// <exception cref="HpdApiException"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This empty list is never returned on failure, because the catch block always
                // throws.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    // Fetching the core object first means a bad ID, a deleted occurrence or an
                    // uninitialized API throws before any conversion work.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Converts each core property into a UserDefinedProperty holding its name and
                    // an API property created by ApiObjectFactory; the result is a new list on
                    // every read.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties
                                                                                               .Select(p => new UserDefinedProperty(p.PropertyName,
                                                                                                                                    ApiObjectFactory
                                                                                                                                       .CreateApiProperty(p)))
                                                                                               .ToList()
                                                                                               .ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Routes add, remove and change notifications of the returned list to
                    // ChangeUserDefinedProperties; RaiseListChangedEvents is set to true just
                    // before so these notifications are raised.
                    userDefinedProperties.ListChanged            += ChangeUserDefinedProperties;

                    // Updates _ID from the resolved core object once the list is built.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    // All exceptions from the lookup and the conversion leave the getter only in
                    // the form produced by ExceptionResolver.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Throws when at least two entries match on both Name and the runtime type of
                    // Property; for example names B and B with Property objects of one type are
                    // rejected, while B paired with two different Property types is accepted.
                    // Nothing is looked up or written when this fails, and a null value also
                    // throws here inside the try block.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Every entry is converted with CreateHpDUserDefinedProperty into a new core
                    // list that replaces the old one entirely; an empty value leaves no user
                    // defined properties.
                    var propList = new PropertyList();
                    propList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdOccurrence.Properties = propList;
                    // Raises PropGrid_Update for the parent organizer with the name Properties
                    // after the replacement is in place.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Reads and writes the core Pins2DVisible flag; each read wraps the current flag in a new
        /// BooleanProperty.
        /// </summary>
        public BooleanProperty Pins2DVisible
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new BooleanProperty(hpdObj.Pins2DVisible);

                    HpdAccessEnd(hpdObj);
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
                    // A null argument is rejected before HpdAccessBegin runs.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Read before the write, so the storage command below receives the state as it
                    // was before the change.
                    var oldValue = hpdObj.Pins2DVisible;
                    var newValue = value.Value;

                    // Resolves the PropertyInfo on the runtime type of the core object, using
                    // nameof so the lookup name matches the core property.
                    var pi = hpdObj.GetType()
                                   .GetProperty(nameof(hpdObj.Pins2DVisible));

                    // The flag is changed here, before InvokePropertyStorageCommand is called.
                    pi.SetValue(hpdObj, newValue);

                    // The true argument makes inherited EditorAttribute declarations count as
                    // well.
                    var propAttrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName  = pi.Name;

                    // Without an EditorAttribute the last argument to the command is an empty
                    // string; pi.Name is still passed as the second argument in every case.
                    if (propAttrs == null || propAttrs.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    // Hands over the core object, the property name, the old and new flag values,
                    // and the name chosen by the attribute check.
                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Follows the Pins2DVisible pattern for the core WireSymbolsVisible flag; the API name
        /// WireSymbol differs from the core property name.
        /// </summary>
        public BooleanProperty WireSymbol
        {
            get
            {
                BooleanProperty result;
                try
                {
                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    result = new BooleanProperty(hpdObj.WireSymbolsVisible);

                    HpdAccessEnd(hpdObj);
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
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var oldValue = hpdObj.WireSymbolsVisible;
                    var newValue = value.Value;

                    var pi = hpdObj.GetType()
                                   .GetProperty(nameof(hpdObj.WireSymbolsVisible));

                    // Applies the new flag by reflection ahead of the storage command, as in
                    // Pins2DVisible.
                    pi.SetValue(hpdObj, newValue);

                    var propAttrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName  = pi.Name;

                    // The attribute check above decides whether the name or an empty string goes
                    // to the command.
                    if (propAttrs == null || propAttrs.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdObj, pi.Name, oldValue, newValue, propName);

                    HpdAccessEnd(hpdObj);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Returns the resistor occurrence this symbol belongs to.
        /// </summary>
        public override BaseNbOccurrence Part
        {
            get
            {
                // Picks the first parent of type OccNbResistor and returns null when there is
                // none.
                return Parents.OfType<OccNbResistor>().FirstOrDefault();
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Value based constructor.
        /// </summary>
        /// <param name="id">Sets the ID property.</param>
        internal OccNbResistorSymbol(string id) : base(id)
        {
        }
        #endregion

        #region Internal methods and properties

        #region HpD API management methods and properties

        /// <summary>
        /// Returns the HP-D class instance (Occurrence) of this API enclosure class.
        /// </summary>
        /// <param name="dataRequest">Required level of the data routines in the inquired HpD Harness object.</param>
        /// <returns>The HP-D class instance of this API enclosure class.</returns>
        /// <exception cref="HpdApiException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="OccurrenceDeletedException"/>
        /// <exception cref="ApiInternalException"/>
        internal OccNResistorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no lookup is attempted while the API is not in the initialized
            // state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as cast returns null for an unknown ID and also for an occurrence of another
            // core type, so both end in the ObjectInvalidException below.
            var hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNResistorSymbol;

            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence that is no longer registered with its parent organizer is treated as
            // deleted, except an OccBaseNailStatic, which skips this check.
            if (hpdObj?.ParentOrganizer.IsOccRegistered(hpdObj) == false && hpdObj is OccBaseNailStatic == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObj;
        }

        /// <summary>
        /// Refreshes the ID property.
        /// </summary>
        /// <param name="hpdObject">Instance of the HpD core class reference.</param>
        internal void HpdAccessEnd(OccNResistorSymbol hpdObject)
        {
            // Null input leaves _ID as it is.
            if (hpdObject != null)
            {
                // Keeps _ID in step with the core object's current ID; callers reach this only
                // after their work succeeded, so a failed access does not change _ID.
                _ID = hpdObject.ID;
            }
        }
        #endregion
        #endregion
    }
}
