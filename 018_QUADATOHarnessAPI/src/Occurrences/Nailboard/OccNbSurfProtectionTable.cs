using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.API.ApiProperties;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Internal;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Class representing nail board surface protection table.
    /// </summary>
    public class OccNbSurfProtectionTable : OccNbCommonTable, IOccSurfProtectionTable
    {
        /// <summary>
        /// Collection of user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds new wrappers on each read; edits reach storage only through the
                    // ListChanged handler.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                        .ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Duplicates are judged by name and property type together; the same name with
                    // different types is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var list = new PropertyList();
                    list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    var context = hpdObject as BaseOccurrence;
                    // Replaces the stored list wholesale; entries absent from value are removed.
                    context.Properties = list;
                    // Raised after storing, so listeners observe the new properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, context?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// OccNbSurfProtectionTable constructor.
        /// </summary>
        /// <param name="id">Occurrence ID.</param>
        internal OccNbSurfProtectionTable(string id) : base(id)
        {
        }

        /// <summary>
        /// This method accesses HpD instance wrapped by this facade 
        /// and checks for object validity and the most actual content.
        /// </summary>
        /// <param name="dataRequest">Type of requested information</param>
        /// <returns>HpD Occurrence object</returns>
        internal OccNSurfProtectionTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            else
            {
                // Resolves the ID afresh on each access; a different occurrence type under this ID
                // gives null and is reported as nonexistent.
                var nailBoardSurfaceTableOcc = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNSurfProtectionTable;
                if (nailBoardSurfaceTableOcc == null)
                {
                    throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
                }
                var baseOccurrence = nailBoardSurfaceTableOcc;
                // Unregistered occurrences are treated as deleted unless they are
                // OccBaseNailStatic.
                if (baseOccurrence != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
                return nailBoardSurfaceTableOcc;
            }
        }

        /// <summary>
        /// Finishes work with HpD instance wrapped by this facade. 
        /// Some data are copied from the HpD instance into this facade and 
        /// original HpD instance may not be used anymore.
        /// </summary>
        /// <param name="hpdObject">HpD Surface Protection Table Occurrence object</param>
        internal void HpdAccessEnd(OccNSurfProtectionTable hpdObject)
        {
            if (hpdObject != null)
            {
                // Keeps the facade's ID in step with the occurrence for the next lookup.
                _ID = hpdObject.ID;
            }
        }
    }
}
