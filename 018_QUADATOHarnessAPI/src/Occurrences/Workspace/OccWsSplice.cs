using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Object can be used to create splice.
    /// </summary>
    public class OccWsSplice : BaseWsLibrarySpecialComponent, IOccSplice
    {
        /// <summary>
        /// Collection of user defined properties that can be attached to object.
        /// </summary>        
        public override IList<UserDefinedProperty> UserDefinedProperties 
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

        /// <summary>
        /// Calculated embedded length of splice.
        /// </summary>
        public LengthProperty EmbeddedLength
        {
            get
            {
                // Read-only and calculated, so there is no setter and no undo command.
                return this.GetEmbeddedLength();
            }
        }

        /// <summary>
        /// Type of splice.
        /// </summary>
        public ApiSpliceType SpliceType
        {
            get
            {
                // Read-only; the splice type cannot be changed through this wrapper.
                return this.GetSpliceType();
            }
        }

        // ctor
        internal OccWsSplice(string id)
            : base(id)
        {
        }


        /// <summary>Method tries to find hpd object, which is suitable for object data read operations. If object with such ID does not exists, or
        /// document state is not valid exception is thrown. You must invoke HpdAccessEnd some time later.
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException, OccurrenceDeletedException)</summary>
        /// <param name="dataRequest">Request for data value type </param>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSplice HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Only occurrences of the OccSplice kind match; an ID belonging to any other kind is
            // treated as nonexistent.
            QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSplice hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSplice;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }
            // Deleted splices can still be found by ID, so registration is checked to reject stale
            // wrappers.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        /// <summary>Use this method to end use of object and to restore object data. You must invoke this method whenever you invoke GetHpdAccessBegin!
        /// Exceptions: ArgumentNullException(ArgumentException), ApiNotInitializedException, ObjectInvalidException</summary>
        /// <param name="hpdObject">Accesssed Hpd object</param>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSplice hpdObject)
        {
            // A null object leaves the stored ID unchanged instead of throwing.
            if (hpdObject != null)
            {
                // The stored ID is synced from the core object so later lookups still find it.
                this._ID = hpdObject.ID;
            }
        }
    }
}
