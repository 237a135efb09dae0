/*
 * Exposes a core OccHandle, found through the stored _ID, as an API handle occurrence. Core reads
 * are bracketed by HpdAccessBegin, which checks API state, existence and registration, and by
 * HpdAccessEnd, which writes the core object's ID back into _ID. User-defined properties go
 * through the shared extension helper.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using System;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdHandle : BaseWdHandle, IOccHandle
    {

        /// <summary>
        /// See <see cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccHandle.IsMainHandle"/>
        /// </summary>
        public API.ApiProperties.BooleanProperty IsMainHandle
        {
            get
            {
                try
                {
                    ProjectCore.Occurrences.Designer.OccHandle hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core bool becomes a BooleanProperty through an explicit conversion
                    // defined for that type, not through a constructor call.
                    var result = (API.ApiProperties.BooleanProperty)hpdObject.IsMainHandle;
                    this.HpdAccessEnd(hpdObject);
                    return result;
                }
                catch (Exception ex)
                {
                    // This catch passes the not-initialized exception type to the resolver along
                    // with the caught exception.
                    throw API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(API.Exceptions.HpdApiNotInitializedException));
                }
            }
        }
        
        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #region Other

        /// <summary>
        /// Internal constructor is called from OccurrenceFactory
        /// </summary>
        /// <param name="id">Unique occurrence id</param>
        internal OccWdHandle(String id)
          : base(id)
        {
        }

        /// <summary>
        /// Fails with HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException, checked in that order; an object found under _ID that is not
        /// an OccHandle counts as missing.
        /// </summary>
        internal ProjectCore.Occurrences.Designer.OccHandle HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // check state of API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new API.Exceptions.HpdApiNotInitializedException(@"API is not in the 'initialized' state.");

            // get instance of ProjectCore occurrence
            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                            as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHandle;
            if (hpdObject == null)
                throw new API.Exceptions.ObjectInvalidException(@"Occurrence with this ID (" + _ID + ") does not exist.");

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new API.Exceptions.OccurrenceDeletedException(@"Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        /// <summary>
        /// Refreshes _ID from the core object; null leaves it as it is.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccHandle hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion

    }
}
