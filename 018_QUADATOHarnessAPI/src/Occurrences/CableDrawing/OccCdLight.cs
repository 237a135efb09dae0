using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents a CableDrawing Specialcomponent Light.
    /// </summary>
    public class OccCdLight : BaseCdSpecialComponent
    {
        #region Properties

        /// <summary>
        /// Occurrence Cable drawing Specialcomponent Light type - user-defined properties.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException"> If API instance has no Database!.</exception>
        /// <exception cref="ObjectInvalidException"> If Light instance is no more valid!.</exception>
        /// <exception cref="OccurrenceDeletedException"> If Light instance does not exist or is deleted!.</exception>
        /// <exception cref="DuplicateUserDefinedPropertyException"> If new user defined property has same name as an existing one!.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The list is a new copy on every read, so editing it changes nothing until
                // ChangeUserDefinedProperties handles the ListChanged event wired below.
                var udProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    // Throws if the API is not initialized or the light is missing or deleted.
                    var cd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    udProperties = new BindingList<UserDefinedProperty>(cd.Properties.Select(p => new QUADATO.Harness.API.ApiProperties.UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    udProperties.RaiseListChangedEvents = true;
                    // Adds, removes and edits on the returned list are passed to
                    // ChangeUserDefinedProperties; without this handler, caller edits would stay
                    // in the copy only.
                    udProperties.ListChanged += new ListChangedEventHandler(ChangeUserDefinedProperties);
                    HpdAccessEnd(cd);
                }
                catch (Exception e)
                {
                    // Any failure is converted by ExceptionResolver before it reaches the caller.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

            return udProperties;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only if both name and property type match.
                    // For example, two "Color" text properties are rejected, but the same name
                    // with different types is accepted. This runs before HpdAccessBegin, so a
                    // duplicate list is rejected even when the API is not initialized.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var cd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The new list replaces all existing properties rather than merging with them,
                    // so an empty value clears them all.
                    PropertyList properties = new PropertyList();
                    properties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // The change event must fire after this assignment so listeners read the new
                    // list; it passes the parent organizer and the name "Properties".
                    cd.Properties = properties;
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, new object[] { cd?.ParentOrganizer, nameof(cd.Properties) });
                    HpdAccessEnd(cd);
                }
                catch (Exception ex)
                {
                    // Duplicate and access exceptions are also routed through ExceptionResolver.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the rated current of the light.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException"> If API instance has no valid occurrence instance!. </exception>
        /// <exception cref="OccurrenceDeletedException"> If instance does not exist or is deleted!. </exception>
        public CurrentProperty RatedCurrent
        {
            get
            {
                CurrentProperty retVal;
                try
                {
                    var cd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new CurrentProperty(cd.RatedCurrent);
                    HpdAccessEnd(cd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets the power consumption of the light.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException"> If API instance has no valid occurrence instance!. </exception>
        /// <exception cref="OccurrenceDeletedException"> If instance does not exist or is deleted!. </exception>
        public PowerProperty PowerConsumption
        {
            get
            {
                PowerProperty retVal;
                try
                {
                    var cd = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value is read while the light is known to be registered.
                    retVal = new PowerProperty(cd.PowerConsumption);
                    HpdAccessEnd(cd);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor initializing ID of OccCdLight.
        /// </summary>
        /// <param name="id">ID of this component.</param>
        internal OccCdLight(string id) : base(id) { }
        #endregion

        #region Hard Project Data manipulation

        /// <summary>
        /// Access CdLight component and returns hard project data object.
        /// </summary>
        /// <returns> Hard project data object.</returns>
        /// <exception cref="HpdApiNotInitializedException"> If API instance has no Database!.</exception>
        /// <exception cref="ObjectInvalidException"> If Light instance is no more valid!.</exception>
        /// <exception cref="OccurrenceDeletedException"> If Light instance does not exist or is deleted!.</exception>
        internal OccCLight HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before the lookup, so an uninitialized API reports
            // HpdApiNotInitializedException rather than ObjectInvalidException.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The "as" cast gives null when the ID resolves to an object that is not a light,
            // which is then reported as not existing.
            OccCLight hpdObject = OccCLight.FindInstance(_ID) as OccCLight;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOccurrenceObject = hpdObject;
            // An object that is found but no longer registered in its parent organizer counts as
            // deleted. OccBaseNailStatic objects are exempt from this check.
            if (hpdObject != null && !baseOccurrenceObject.ParentOrganizer.IsOccRegistered(baseOccurrenceObject) && !(baseOccurrenceObject is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Release hard project data object access.
        /// </summary>
        /// <param name="hpdObject"> Hard project data object.</param>
        /// <returns>void.</returns>
        internal void HpdAccessEnd(OccCLight hpdObject)
        {
            // _ID is refreshed from the object so later lookups use its current ID.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
