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
    /// This class manages the OccNLightTable occurrences in the QUADATO Harness proD.
    /// </summary>
    public class OccNbLightTable : OccNbBaseComponentTable, Occurrences.Interfaces.IOccLightTable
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
            // Each read gives a new list built from the table's current properties. Edits to it
            // reach the table through ChangeUserDefinedProperties.
            get
            {
                // This initial value is replaced on success. Any failure rethrows, so it is never
                // returned.
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdOccurrence.Properties
                                                                                               .Select(p => new UserDefinedProperty(p.PropertyName,
                                                                                                                                    ApiObjectFactory
                                                                                                                                       .CreateApiProperty(p)))
                                                                                               .ToList()
                                                                                               .ToList());
                    // The handler is attached after the list is filled, so loading the items
                    // raises no change events.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged            += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    // All failures leave as the exception ExceptionResolver maps them to.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Entries with the same name are rejected only when their property types also
                    // match. For example, two string "Note" entries fail, while a string and a
                    // number "Note" pass.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // Validation runs before the access, so a duplicate list leaves the table
                    // unchanged.
                    var hpdOccurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var propList = new PropertyList();
                    // This is a full replacement: properties missing from the list are removed,
                    // and an empty list removes them all.
                    propList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    hpdOccurrence.Properties = propList;
                    // The change is announced to the parent organizer only after the new
                    // properties are stored.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, hpdOccurrence?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Value based constructor.
        /// </summary>
        /// <param name="id">Sets the ID property.</param>
        internal OccNbLightTable(string id) : base(id)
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
        internal OccNLightTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before the table is looked up.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // A wrong-typed or unknown ID gives null and is reported as a non-existent occurrence.
            var hpdObj = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLightTable;

            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // Static nails are exempt from the registration check. Any other unregistered object
            // is treated as deleted.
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
        internal void HpdAccessEnd(OccNLightTable hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion
        #endregion
    }
}
