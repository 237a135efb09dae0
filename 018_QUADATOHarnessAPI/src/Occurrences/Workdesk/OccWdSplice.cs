/*
 * Wraps a splice occurrence known by ID. Its read-only EmbeddedLength and SpliceType come from
 * GetEmbeddedLength and GetSpliceType, not from code in this class. HpdAccessBegin resolves the
 * core OccSplice with the usual order of checks: API initialized, ID found with the right type,
 * still registered with its organizer. HpdAccessEnd copies the core ID back into _ID.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a splice element.
    /// </summary>
    public class OccWdSplice : BaseWdLibrarySpecialComponent, IOccSplice
    {
        #region Properties

        /// <inheritdoc/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Delegates to the shared user-defined property helper with this wrapper.
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        /// <inheritdoc/>
        public LengthProperty EmbeddedLength
        {
            get
            {
                // No lookup or exception handling happens here; all of it is left to
                // GetEmbeddedLength.
                return this.GetEmbeddedLength();
            }
        }

        /// <inheritdoc/>
        public ApiSpliceType SpliceType
        {
            get 
            {
                // Likewise handed entirely to GetSpliceType.
                return this.GetSpliceType();
            }
        }
        #endregion

        #region Constructors

        internal OccWdSplice(string id) : base(id)
        {
        }

        #endregion

        #region Functions

        internal OccSplice HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // An object of another type under this ID becomes null and is reported as not
            // existing.
            var retVal = OccSplice.FindInstance(_ID) as OccSplice;
            if (retVal == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }
            // A splice its organizer no longer registers is reported as deleted.
            if (!retVal.ParentOrganizer.IsOccRegistered(retVal))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Ignores null; otherwise _ID takes the core object's current ID.
        /// </summary>
        internal void HpdAccessEnd(OccSplice hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }

        }

        #endregion
    }
}
