/*
 * Wraps one nailboard light symbol occurrence of the core project model, identified only by the
 * stored _ID, and exposes its user defined properties, pin visibility and wire symbol visibility
 * as API property objects. Every accessor follows the same sequence: HpdAccessBegin resolves and
 * validates the core object, the value is read or written, and HpdAccessEnd copies the core
 * object's ID back into _ID. Any exception raised along the way is passed through
 * ExceptionResolver.ResolveAllExceptions and rethrown. Writes to the two visibility flags go
 * through reflection and InvokePropertyStorageCommand, while user defined property writes replace
 * the whole core list and raise a property grid update event.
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
    /// This class manages the OccNLightSymbol occurrences in the QUADATO Harness proD.
    /// </summary>
    public class OccNbLightSymbol : BaseNbPartSymbol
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
                // Starts empty but is only returned after the try block succeeds; on any failure
                // the resolved exception is thrown instead.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    // Resolves the core occurrence first, so an uninitialized API, an unknown ID
                    // or a deleted occurrence stops the read before any list is built.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty pairing its name with an
                    // API wrapper from ApiObjectFactory; the list is a fresh snapshot per read, so
                    // two reads give two independent lists.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties
                                                                                               .Select(p => new UserDefinedProperty(p.PropertyName,
                                                                                                                                    ApiObjectFactory
                                                                                                                                       .CreateApiProperty(p)))
                                                                                               .ToList()
                                                                                               .ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Edits made to the returned list raise ListChanged, which is routed to
                    // ChangeUserDefinedProperties; this subscription is the only link shown here
                    // between the returned list and the core object.
                    userDefinedProperties.ListChanged            += ChangeUserDefinedProperties;

                    // Refreshes _ID from the core object after a successful read.
                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    // Every exception, including the lookup failures from HpdAccessBegin, is
                    // converted by ExceptionResolver before it leaves the accessor.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Rejects the whole assignment if any two entries share both Name and the
                    // runtime type of Property; for example two entries named A whose Property
                    // objects have the same type throw, while A with two different Property types
                    // passes. The check runs before HpdAccessBegin, so nothing is written when it
                    // fails, and a null value fails here too, inside the try block.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a fresh core list from every entry, so the assignment replaces all
                    // existing user defined properties instead of merging with them; an empty
                    // value clears them.
                    var propList = new PropertyList();
                    propList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdOccurrence.Properties = propList;
                    // Notifies PropGrid_Update listeners with the occurrence's parent organizer
                    // and the name Properties, only after the core list has been replaced.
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
        /// Exposes the core Pins2DVisible flag; the getter builds a new BooleanProperty from the
        /// current flag on each read.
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
                    // A null BooleanProperty is refused before the core object is looked up.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the write so both states can be handed to
                    // InvokePropertyStorageCommand.
                    var oldValue = hpdObj.Pins2DVisible;
                    var newValue = value.Value;

                    // Looks the property up by name on the runtime type of the core object, so the
                    // write and the command below both use the same PropertyInfo.
                    var pi = hpdObj.GetType()
                                   .GetProperty(nameof(hpdObj.Pins2DVisible));

                    // Writes the new flag through reflection; the command call below is made after
                    // the change has already been applied.
                    pi.SetValue(hpdObj, newValue);

                    // Inherited EditorAttribute declarations count as well, because the second
                    // argument is true.
                    var propAttrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName  = pi.Name;

                    // Only a property that carries an EditorAttribute keeps its name as the last
                    // command argument; otherwise an empty string is passed, while pi.Name is
                    // always passed as the second argument.
                    if (propAttrs == null || propAttrs.Length == 0)
                    {
                        propName = string.Empty;
                    }

                    // Receives the core object, the property name, the old and new values, and the
                    // name from the attribute check above.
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
        /// Same read and write pattern as Pins2DVisible, but mapped to the core WireSymbolsVisible
        /// flag, so the API name and the core property name differ.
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

                    // As in Pins2DVisible, the value is applied through reflection before the
                    // storage command is invoked.
                    pi.SetValue(hpdObj, newValue);

                    var propAttrs = pi.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propName  = pi.Name;

                    // Stays the property name only when an EditorAttribute is present, as above.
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
        /// Returns the light occurrence this symbol belongs to.
        /// </summary>
        public override BaseNbOccurrence Part
        {
            get
            {
                // Returns the first parent that is an OccNbLight, or null when none of the parents
                // is one; parents of other types are skipped.
                return Parents.OfType<OccNbLight>().FirstOrDefault();
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Value based constructor.
        /// </summary>
        /// <param name="id">Sets the ID property.</param>
        internal OccNbLightSymbol(string id) : base(id)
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
        internal OccNLightSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup, so every accessor fails with
            // HpdApiNotInitializedException while the API is not initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Looks the stored ID up among all core occurrences; the as cast yields null both when
            // no occurrence has this ID and when the occurrence found is not an OccNLightSymbol,
            // and both cases end in ObjectInvalidException below.
            var hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLightSymbol;

            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence that its parent organizer no longer registers counts as deleted,
            // unless it is an OccBaseNailStatic, which is exempt from the registration check.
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
        internal void HpdAccessEnd(OccNLightSymbol hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                // Copies the core object's current ID into _ID so later lookups use it; each
                // accessor calls this only after its work succeeded, so a failed access leaves _ID
                // as it was.
                _ID = hpdObject.ID;
            }
        }
        #endregion
        #endregion
    }
}
