/*
 * Exposes a cable drawing cable-units table occurrence through the API by looking up its
 * project-core object from the stored ID on each access. Both property accessors call
 * HpdAccessBegin to check that the API is initialized and that the occurrence still exists and is
 * registered, then work on the core object, then call HpdAccessEnd to refresh the cached ID.
 * User-defined properties are read out as a fresh bindable list and written back by replacing the
 * core property list as a whole. Any exception is passed through ExceptionResolver before it is
 * rethrown.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    using ApiProperties;
    using QUADATO.Harness.Common;
    using Exceptions;
    using Internal;
    using Core = QUADATO.Harness.Core;
    using Enums = QUADATO.Harness.API.Common.Enums;
    using ProjectCore = QUADATO.Harness.ProjectCore;
    using System;
    using System.Linq;
    using QUADATO.Harness.API.Internal;

    /// <summary>
    /// API Occurrence for definition of Cable Drawing cable unit tables.
    /// </summary>
    public class OccCdCableUnitsTable : OccCdCommonTable
    {
        /// <inheritdoc/>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                System.ComponentModel.BindingList<UserDefinedProperty> returnValue = new System.ComponentModel.BindingList<UserDefinedProperty>();

                try
                {
                    ProjectCore.Occurrences.CableDrawing.OccCCableUnitsTable hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty named by its PropertyName,
                    // with its value wrapped by ApiObjectFactory, so the caller receives a new
                    // list rather than the core collection itself.
                    returnValue = new System.ComponentModel.BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select((Core.Props.Property p) => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList())
                        {
                            RaiseListChangedEvents = true
                        };
                    // The handler is attached only after the list is filled, so it sees later
                    // edits by the caller and not the initial population.
                    returnValue.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }

                return returnValue;
            }

            set
            {
                try
                {
                    // The whole assignment is rejected before anything is written if any name and
                    // property type pair occurs more than once. For example, two "Length" entries
                    // of the same property type throw, while "Length" once as each of two
                    // different types passes.
                    if (value.ToList().Exists((UserDefinedProperty p) => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCore.Occurrences.CableDrawing.OccCCableUnitsTable hpdObject = HpdAccessBegin(Enums.ApiDataReaderRequest.Common);
                    Core.Props.Collections.PropertyList propList = new Core.Props.Collections.PropertyList();
                    // Every incoming property is converted to its core form, and the result
                    // replaces the existing list, so any core property missing from value is
                    // dropped.
                    propList.AddRange(value.ToList().Select((UserDefinedProperty p) => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpdObject.Properties = propList;
                    // Raises the property-grid update event for the parent organizer with
                    // "Properties" after the new list is in place.
                    Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Update, null, hpdObject?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCdCableUnitsTable"/> class.
        /// </summary>
        /// <param name="id">The unique occurrence identifier.</param>
        internal OccCdCableUnitsTable(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Internal access begin method. Create a new API object.
        /// </summary>
        internal ProjectCore.Occurrences.CableDrawing.OccCCableUnitsTable HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A missing ID, or an occurrence of another type, fails the pattern match and is
            // reported as an invalid object.
            if (!(ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) is ProjectCore.Occurrences.CableDrawing.OccCCableUnitsTable hpdObject))
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");
            }

            // An occurrence that its organizer no longer registers counts as deleted, except for
            // static nailboard occurrences, which pass this check.
            if (hpdObject != null
                && !hpdObject.ParentOrganizer.IsOccRegistered(hpdObject)
                && !(hpdObject is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Internal access end method. Update API object.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.CableDrawing.OccCCableUnitsTable hpdObject)
        {
            if (!(hpdObject is null))
            {
                // Copies the core object's current ID into _ID so that the next lookup uses it.
                _ID = hpdObject.ID;
            }
        }
    }
}
