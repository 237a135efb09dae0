using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents nailboard wrap tape.
    /// </summary>
    public class OccNbWrapTape : BaseNbSurfaceProtection
    {
        #region public Properties
        /// <summary>
        /// Gets or sets the user defined properties of the part.<br />
        /// <br />
        /// Important: <br />
        /// The getter is thread safe. <br />
        /// The setter is not thread safe. <br />
        /// <br />
        /// Object must be set in the project to get valid values.
        /// </summary>
        /// <value>
        /// The user defined properties of the part.
        /// </value>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If a API is not initialized.</exception>
        /// <exception cref="HPDException">Base exception for other harness data library errors.</exception>
        /// <exception cref="DuplicateUserDefinedPropertyException">If list contains duplicate user defined property (same name and type).</exception>
        /// <exception cref="PropertySetToNotEditableException">If property value is not editable at application UI.</exception>
        /// <exception cref="PropertyDefinedOnWrongObjectTypeException">If occurrence does not have property with such name and type.</exception>
        /// <exception cref="PropertyTypeMismatchException">If value is not the same type as property type.</exception>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // An empty list is prepared so the variable is definitely assigned, but any
                // failure below rethrows, so callers never receive this empty instance.
                BindingList<UserDefinedProperty> list = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNWrapTape hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The list is a snapshot built from the current occurrence properties; editing
                    // it does not write back directly but goes through the ListChanged handler
                    // attached below.
                    list = new BindingList<UserDefinedProperty>(hpdOcc.Properties.Select((p) => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    list.RaiseListChangedEvents = true;
                    // The handler is attached only after the list is filled, so building the
                    // snapshot does not fire change notifications back into the occurrence.
                    list.ListChanged += this.ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    // Every failure, including the access checks in HpdAccessBegin, is translated
                    // into the API exception types listed in the documentation.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return list;
            }
            set
            {
                try
                {
                    // Two entries count as duplicates only when both the name and the runtime
                    // property type match; the same name with different property types is allowed.
                    // The check runs before any access to the occurrence, so a rejected list
                    // leaves it unchanged.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNWrapTape hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    PropertyList list = new PropertyList();
                    // The whole property list is replaced, not merged: properties left out of the
                    // value are removed from the occurrence, and an empty value clears them all.
                    list.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdOcc.Properties = list;

                    // Listeners are told of the change only after the new list has been assigned
                    // to the occurrence.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOcc?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region internal
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNbWrapTape" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        internal OccNbWrapTape(string id) : base(id)
        {
        }

        /// <summary>
        /// Used to start access to the internal data.
        /// Should be on start of every method and property getter/setter.
        /// </summary>
        /// <param name="dataRequest">The access request.</param>
        /// <returns>OccNWrapTape instance.</returns>
        /// <exception cref="ObjectInvalidException">If object connected to this wrapper doesn’t exist.</exception>
        /// <exception cref="ObjectBlockedException">If object access is blocked by the editorial status.</exception>
        /// <exception cref="OccurrenceDeletedException">If occurrence represented with this wrapper doesn’t exist in the project.</exception>
        /// <exception cref="HpdApiNotInitializedException">If an API library is not initialized.</exception>
        internal OccNWrapTape HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every access first requires the API to be in the initialized state; any other state
            // throws before the project is looked up.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by stored ID; an object with that ID that is not wrap tape yields null
            // and is reported as invalid, the same as a missing ID.
            OccNWrapTape ret = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNWrapTape;

            if (ret == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Static nail occurrences are exempt from the registration check and stay valid even
            // when not registered with their organizer.
            if (ret != null && !ret.ParentOrganizer.IsOccRegistered(ret) && !(ret is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return ret;
        }

        /// <summary>
        /// Used to end access to the internal data.
        /// Should be on end of every method and property getter/setter.
        /// </summary>
        /// <param name="hpdObject">The OccNWrapTape to release.</param>
        internal void HpdAccessEnd(OccNWrapTape hpdObject)
        {
            if (hpdObject != null)
            {
                // The stored ID is refreshed from the occurrence each time access ends, keeping
                // the wrapper tied to whatever ID the occurrence now reports.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
