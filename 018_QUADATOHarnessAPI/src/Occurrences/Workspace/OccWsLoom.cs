/*
 * Exposes one loom occurrence of the workspace through the API as two read-only lengths, thickness
 * and maximal diameter. Each getter resolves the stored occurrence ID to the live OccLoom with
 * HpdAccessBegin, wraps one value in a LengthProperty, then calls HpdAccessEnd to copy the
 * occurrence's current ID back. Any exception is passed to ExceptionResolver.ResolveAllExceptions
 * and its result is thrown.
 */
using System;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    public class OccWsLoom
        : BaseWsSurfaceProtection
        , IOccLoom
    {
        /// <summary>
        /// Forwards to GetUserDefinedProperties and SetUserDefinedProperties; nothing is stored
        /// here.
        /// </summary>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public LengthProperty Thickness
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLoom objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(objectToRead.Thickness_VH);
                    // Reached only when the read succeeded, so a failed lookup never changes _ID.
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }

        public LengthProperty MaximalDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccLoom objectToRead = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // MaximalDiameter is read from MaxDiameter, not from a _VH member as Thickness
                    // is.
                    result = new LengthProperty(objectToRead.MaxDiameter);
                    HpdAccessEnd(objectToRead);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
                return result;
            }
        }
        #region Internal

        internal OccWsLoom(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Checks, in this order, that the API is initialized, that _ID resolves to an OccLoom, and
        /// that its parent organizer still registers it, throwing a distinct exception for each
        /// failure.
        /// </summary>
        internal OccLoom HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // An occurrence of another type under this ID becomes null here and is reported as not
            // existing.
            OccLoom toReturn = BaseOccurrence.FindInstance(_ID) as OccLoom;
            if (toReturn == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!toReturn.ParentOrganizer.IsOccRegistered(toReturn))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return toReturn;
        }

        /// <summary>
        /// Null leaves _ID as it was.
        /// </summary>
        internal void HpdAccessEnd(OccLoom hpdObject)
        {
            // set new UUID, since initial one could have been replaced during synchronization
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
        #endregion
    }
}
