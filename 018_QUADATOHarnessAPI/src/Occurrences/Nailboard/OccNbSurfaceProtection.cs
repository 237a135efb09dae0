/*
 * Exposes the user-defined properties of a nailboard surface protection occurrence, reading them
 * from and writing them to the OccNSurfaceProtection object found by _ID. Both accessors call
 * HpdAccessBegin first, which checks the API state and that the occurrence exists and is still
 * registered. They call HpdAccessEnd afterwards, which copies the object's current ID back into
 * _ID. The getter hands out a fresh list whose edits go to ChangeUserDefinedProperties, and the
 * setter replaces the stored list as a whole. Exceptions are rethrown through
 * ExceptionResolver.ResolveAllExceptions.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using HpD = QUADATO.Harness.ProjectCore;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Class represents the surface protection occurrence on nailboard.
    /// </summary>
    public class OccNbSurfaceProtection : BaseNbSurfaceProtection
    {
        #region Public Members

        /// <summary>
        /// To get the user defined properties of the occurrence surface protection.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var _apiProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // A new list is built on every read from the current Properties, so later
                    // changes to the occurrence do not show up in a list that was already
                    // returned.
                    _apiProperties = new BindingList<UserDefinedProperty>((from p in hpdObject.Properties.ToList() select new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    _apiProperties.RaiseListChangedEvents = true;
                    // Caller edits to the returned list are forwarded to
                    // ChangeUserDefinedProperties through ListChanged.
                    _apiProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);

                }

                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return _apiProperties;
            }

            set
            {
                try
                {
                    // Two entries clash when both Name and the runtime type of Property match: two
                    // entries named "Gap" that both hold a LengthProperty each count 2 and the
                    // setter throws, while the same name with different property types is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The occurrence's list is replaced outright with the converted entries, so
                    // anything not in value is removed.
                    var property_PTL = new PropertyList();
                    property_PTL.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdObject.Properties = property_PTL;
                    // The organizer is told through the PropGrid_Update event so that listeners
                    // refresh. No undo command is recorded here.
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { hpdObject?.ParentOrganizer, nameof(hpdObject.Properties) });
                    HpdAccessEnd(hpdObject);
                }

                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion Public Members

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        internal OccNbSurfaceProtection(string id) : base(id) { }

        #endregion Constructor

        #region HpD Access Helpers

        /// <summary>
        /// It checks the HpD transaction status and generates appropriate exceptions.
        /// And gets the corresponding API object from the API cache.
        /// </summary>
        /// <returns>HpD surface protection object.</returns>
        internal HpD.Occurrences.Nailboard.OccNSurfaceProtection HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The checks run in order: API state, then lookup of _ID as an OccNSurfaceProtection,
            // then registration with the parent organizer.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An occurrence of another type also yields null here and is reported as a missing ID.
            var hpdObject = HpD.SelfControler<HpD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HpD.Occurrences.Nailboard.OccNSurfaceProtection;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));
            }
            var baseObject = (HpD.Occurrences.BaseOccurrence)hpdObject;
            // Unregistered occurrences are treated as deleted unless they are OccBaseNailStatic.
            if (hpdObject != null && !baseObject.ParentOrganizer.IsOccRegistered(baseObject) && !(baseObject is HpD.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException(string.Format("Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return hpdObject;
        }

        /// <summary>
        /// Updates the HpD occurrence object ID from the Hpd transaction.
        /// </summary>
        internal void HpdAccessEnd(HpD.Occurrences.Nailboard.OccNSurfaceProtection hpdObject)
        {
            if (hpdObject != null)
            {
                // Reading the ID back keeps _ID in step with the object for the next lookup; a
                // null object leaves it unchanged.
                _ID = hpdObject.ID;
            }
        }

        #endregion HpD Access Helpers
    }
}
