namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using API.ApiProperties;
    using API.Common;
    using API.Common.Enums;
    using API.Exceptions;
    using API.LibraryParts;
    using API.Occurrences.Interfaces;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// "Rapid" splice on instance level.
    /// </summary>
    public class OccWdRapidSplice : BaseWdRapidSpecialComponent, IOccRapidSplice
    {
        /// <summary>
        /// Creates new instance
        /// </summary>
        /// <param name="id">ID of the occurrence</param>
        internal OccWdRapidSplice(String id) : base(id)
        {
        }

        #region Internal Methods

        /// <summary>
        /// Subroutine for resolving HPD object.
        /// </summary>
        /// <param name="dataRequest">Request for specified data</param>
        /// <returns>Resolved HPD object.</returns>
        internal OccSplice HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized) {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The wrapper holds only the ID and looks up the splice again on every access. If the
            // ID now belongs to a different occurrence type, the cast gives null and is reported
            // as a missing object.
            OccSplice ret = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSplice;
            if (ret == null) {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A deleted splice can still be found by ID, so registration is what separates
            // "deleted" from "not found".
            if (!ret.ParentOrganizer.IsOccRegistered(ret)) {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }
            return ret;
        } // HpdAccessBegin() method.

        /// <summary>
        /// Subroutine for releasing HPD object.
        /// </summary>
        /// <param name="hpdObject">HPD object that resolves current object.</param>
        internal void HpdAccessEnd(OccSplice hpdObject)
        {
            // The ID is refreshed from the resolved object after a successful access, and null
            // leaves it as it was.
            if (hpdObject != null) {
                _ID = hpdObject.ID;
            }
        } // HpdAccessEnd() method.

        #endregion

        #region IOccWdSplice

        /// <summary>
        /// Gets list of User defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties {
            get {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// Gets type of the splice.
        /// </summary>
        /// <exception cref="API.Exceptions.ReadHarnessException">Occurs when data is unable to be read from the harness.</exception>
        public ApiSpliceType SpliceType {
            get {
                // The splice type is read by the shared extension, which keeps the conversion of
                // splice kinds in one place for all special components.
                return OccSpecialComponentExtension.GetSpliceType(this);
            }
        } // SpliceType property.

        #endregion

    } // OccWdRapidSplice class.
} // QUADATO.Harness.API.Occurrences.Workdesk namespace.
