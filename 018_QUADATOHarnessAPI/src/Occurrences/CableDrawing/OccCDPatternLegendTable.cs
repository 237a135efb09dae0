/*
 * Exposes a pattern-legend table occurrence through the API by its ID, without holding a reference
 * to the underlying project object. Every access to the user defined properties first calls
 * HpdAccessBegin, which checks that the API is initialized and looks up the live occurrence by
 * _ID. It then reads or replaces that occurrence's property list, and finishes with HpdAccessEnd,
 * which copies the occurrence's ID back into _ID. Any failure along the way is passed through
 * ExceptionResolver before it is thrown again.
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
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.Core.Props.Collections;
    using HpdApi = QUADATO.Harness.API.HpdApi;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using HpdBaseNailStatic = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccBaseNailStatic;
    using HpdConnectorNail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNConnector;
    using HpdHousingNail = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNHousing;
    using HpdOccNPatternLegendTable = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNPatternLegendTable;

    /// <summary>
    /// Occurrence for the table for the pattern legend.
    /// </summary>
    /// <seealso cref="OccCdCommonTable" />
    /// <seealso cref="IOccPatternLegendTable" />
    /// <completionlist cref="HpdOccNPatternLegendTable"/>
    public class OccCdPatternLegendTable : OccCdCommonTable, IOccPatternLegendTable
    {
        /// <summary>
        /// Gets or sets the user defined properties of this occurrence.
        /// </summary>
        /// <value>The user defined properties.</value>
        /// <feature refid="DocumentationApiFeature"/>
        /// <remarks>When sets all previous user defined properties are replaced with the new ones.</remarks>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Returns a new BindingList on each read, built from the occurrence's current
            // properties, so the list is a snapshot rather than the stored collection.
            get
            {
                var returnValue = new BindingList<UserDefinedProperty>();
                try
                {
                    HpdOccNPatternLegendTable occ = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // Each stored property keeps its name and is converted with CreateApiProperty,
                    // in the stored order.
                    returnValue = new BindingList<UserDefinedProperty>(occ.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList());
                    returnValue.RaiseListChangedEvents = true;
                    // Edits on the returned list raise ListChanged, which
                    // ChangeUserDefinedProperties receives, so changing the list itself reaches
                    // the occurrence without calling the setter.
                    returnValue.ListChanged += this.ChangeUserDefinedProperties;
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    // Every exception, including the lookup failures raised in HpdAccessBegin, is
                    // translated here before it leaves the getter.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // An entry counts as a duplicate when another entry has the same Name and the
                    // same runtime type of Property. For example, two entries named "Len" of one
                    // property type give a count of 2 and throw, while the same name with two
                    // different types passes. An empty list passes and clears all properties.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    HpdOccNPatternLegendTable occ = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    PropertyList props = new PropertyList();
                    // Builds a fresh PropertyList and assigns it whole, so the new set replaces
                    // every earlier property instead of being merged with it.
                    props.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    occ.Properties = props;
                    // Raised after the assignment so the property grid of the parent organizer
                    // refreshes with the new Properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, occ?.ParentOrganizer, nameof(BaseOccurrence.Properties));
                    HpdAccessEnd(occ);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        internal OccCdPatternLegendTable(string id)
                : base(id)
        {
        }

        /// <summary>
        /// Resolves _ID to the live occurrence, throwing if the API is not initialized, if no
        /// occurrence with that ID is found, or if it is no longer registered with its organizer.
        /// </summary>
        internal HpdOccNPatternLegendTable HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occ = HpdOccNPatternLegendTable.FindInstance(_ID) as HpdOccNPatternLegendTable;
            if (occ == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            var hpdObject = (BaseOccurrence)occ;

            // Static nail objects are exempt from the registration check, so they pass even when
            // their organizer does not list them.
            if (hpdObject != null && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject) && !(hpdObject is HpdBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return occ;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin. A null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(HpdOccNPatternLegendTable hpdObject)
        {
            if (hpdObject == null)
            {
                return;
            }

            // Copies the occurrence's current ID into _ID, keeping later lookups in step with that
            // ID.
            _ID = hpdObject.ID;
        }
    }
}
