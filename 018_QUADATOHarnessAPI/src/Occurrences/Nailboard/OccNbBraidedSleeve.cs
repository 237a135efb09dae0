/*
 * Exposes a braided-sleeve nailboard occurrence through the API by resolving its stored _ID to the
 * core OccNBraidedSleeve object each time it is accessed. Each access sits between two calls.
 * HpdAccessBegin checks the API state and that the object exists and is still registered.
 * HpdAccessEnd copies the core object's ID back into _ID. User-defined properties are read into a
 * fresh BindingList and written back by replacing the whole core list, and exceptions leave
 * through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using CorePropsCollections = QUADATO.Harness.Core.Props.Collections;
using ProjectCore = QUADATO.Harness.ProjectCore;
using ProjectCoreOcc = QUADATO.Harness.ProjectCore.Occurrences;
using CoreProps = QUADATO.Harness.Core.Props;
using CoreEvents = QUADATO.Harness.Core.Events;
using HarnessCommon = QUADATO.Harness.Common;
using ProjectCoreOccNB = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using CoreAppearance = QUADATO.Harness.Core.Appearance;
using CoreLibraryInterfaces = QUADATO.Harness.Core.Library.Interfaces;
using CoreLibrary = QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbBraidedSleeve : BaseNbSurfaceProtection
    {
        #region API Properties
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> upList = new BindingList<UserDefinedProperty>();
                try
                {
                    ProjectCoreOccNB.OccNBraidedSleeve hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty that pairs its PropertyName
                    // with the API wrapper from ApiObjectFactory. The result is a snapshot built
                    // on every get, not a live view of the core list.
                    upList = new BindingList<UserDefinedProperty>((hpdOcc.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList()));
                    upList.RaiseListChangedEvents = true;
                    // Edits the caller makes to the returned list raise ListChanged, which goes to
                    // ChangeUserDefinedProperties. RaiseListChangedEvents has to stay true for
                    // that to happen.
                    upList.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return upList;
            }
            set
            {
                try
                {
                    // Rejects the list if any entry shares both Name and property class with
                    // another entry. For example, two entries named Width with the same property
                    // class fail, while the same name with different property classes passes. Each
                    // entry is counted against the whole list, so the check is quadratic in list
                    // size.
                    if (value.ToList().Exists((p) => { return value.Count((r) => { return (r.Name == p.Name && r.Property.GetType() == p.Property.GetType()); }) > 1; }))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    ProjectCoreOccNB.OccNBraidedSleeve hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
                    CorePropsCollections.PropertyList hpdPropList = new CorePropsCollections.PropertyList();
                    // The converted entries replace the core occurrence's properties wholesale, so
                    // anything left out of value is dropped.
                    hpdPropList.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    ProjectCoreOcc.BaseOccurrence hpdOccBase = hpdOcc;
                    hpdOccBase.Properties = hpdPropList;
                    // Raises PropGrid_Update with the parent organizer and the name Properties.
                    // HpdAccessBegin never returns null, so the ?. does not change the outcome.
                    HarnessCommon.Singleton<CoreEvents.EventProvider>.Instance.Invoke(CoreEvents.NamedEvents.PropGrid_Update, null, new object[] { hpdOccBase?.ParentOrganizer, "Properties" });
                    HpdAccessEnd(hpdOcc);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        #endregion

        internal OccNbBraidedSleeve(String id)
            : base(id)
        {
        }

        #region Read and Write of Underlying HPD Objects
        internal ProjectCoreOccNB.OccNBraidedSleeve HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as cast yields null when the ID belongs to another occurrence type, so a type
            // mismatch also ends in ObjectInvalidException.
            ProjectCoreOccNB.OccNBraidedSleeve hpdObj = ProjectCore.SelfControler<ProjectCoreOcc.BaseOccurrence>.FindInstance(_ID) as ProjectCoreOccNB.OccNBraidedSleeve;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            ProjectCoreOcc.BaseOccurrence hpdOccBase = hpdObj;
            // An object that exists but is no longer registered with its ParentOrganizer counts as
            // deleted. OccBaseNailStatic instances pass this check even when unregistered.
            if ((hpdObj != null) && (!hpdOccBase.ParentOrganizer.IsOccRegistered(hpdOccBase)) && !(hpdOccBase is ProjectCoreOccNB.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObj;
        }

        internal void HpdAccessEnd(ProjectCoreOccNB.OccNBraidedSleeve hpdObject)
        {
            if (hpdObject != null)
            {
                // Refreshes _ID from the core object so later lookups use its current ID. A null
                // argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
