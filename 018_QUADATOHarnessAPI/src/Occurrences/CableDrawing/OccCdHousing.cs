/*
 * Exposes a drawn housing occurrence through the API by its ID, reading and replacing its user
 * defined properties. Each access runs HpdAccessBegin, which looks up the live occurrence through
 * BaseOccurrence.FindInstance and keeps it only if it is a housing nail. The code then works on
 * the occurrence's property list and ends with HpdAccessEnd, which copies the occurrence's ID back
 * into _ID. Exceptions from any step are translated by ExceptionResolver.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using QUADATO.Harness.API;
    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.Interfaces;
    using QUADATO.Harness.API.Internal;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.API.Occurrences.Nailboard;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Props.Collections;
    using HpdApi = QUADATO.Harness.API.HpdApi;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using HpdBaseNailStatic = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic;
    using HpdConnectorNail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNConnector;
    using HpdHousingNail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNHousing;
    using HpdOccNailHousing = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNHousing;

    /// <summary>
    /// Occurrence that represents a housing that was drawn.
    /// </summary>
    /// <completionlist cref="HpdOccNailHousing"/>
    public class OccCdHousing : OccCdPart, IOcc2DHousing
    {
        /// <summary>
        /// Gets or sets the user defined properties of this housing occurrence.
        /// </summary>
        /// <value>The user defined properties.</value>
        /// <feature refid="DocumentationApiFeature"/>
        /// <remarks>When sets all previous user defined properties are replaced with the new ones.</remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Each read builds a new BindingList from the stored properties, so callers get a copy
            // whose changes go through the ListChanged handler.
            get
            {
                var returnValue = new BindingList<UserDefinedProperty>();
                try
                {
                    HpdOccNailHousing occ = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Each stored property keeps its PropertyName and is converted to an API
                    // property by CreateApiProperty.
                    returnValue = new BindingList<UserDefinedProperty>(occ.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList());
                    returnValue.RaiseListChangedEvents = true;
                    // ChangeUserDefinedProperties receives every ListChanged event of this list,
                    // so edits on the returned list are routed back to the occurrence.
                    returnValue.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // Rejects the whole input when two entries share both Name and the runtime
                    // type of Property. For example, "Color" as two text properties throws, while
                    // "Color" as text and as number is accepted. A null value makes ToList throw,
                    // and that exception is translated below.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdOccNailHousing occ = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PropertyList props = new PropertyList();
                    // The converted entries fill a new PropertyList, which replaces the
                    // occurrence's previous properties completely.
                    props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    occ.Properties = props;
                    // Notifies the property grid of the parent organizer after the assignment, so
                    // it shows the new Properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occ?.ParentOrganizer, nameof(BaseOccurrence.Properties));
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        internal OccCdHousing(string id)
                : base(id)
        {
        }

        /// <summary>
        /// The lookup goes through BaseOccurrence.FindInstance and the cast returns null for any
        /// found object that is not a housing nail. That case is reported as a missing occurrence.
        /// </summary>
        internal HpdOccNailHousing HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occ = BaseOccurrence.FindInstance(_ID) as HpdOccNailHousing;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var hpdObject = (BaseOccurrence)occ;

            // An occurrence its organizer no longer registers counts as deleted, unless it is a
            // static nail.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is HpdBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// Called after a successful access. When hpdObject is null it returns early and _ID keeps
        /// its old value.
        /// </summary>
        internal void HpdAccessEnd(HpdOccNailHousing hpdObject)
        {
            if (hpdObject == null)
            {
                return;
            }

            // Stores the occurrence's ID in _ID so the next HpdAccessBegin searches with that ID.
            _ID = hpdObject.ID;
        }
    }
}
