using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Wraps a housing accessory occurrence and reaches it by ID on every access, so the wrapper
    /// goes stale once the occurrence is deleted.
    /// </summary>
    public class OccWdHousingAccessory : BaseWdAccessoryOccurrence, IOccHousingAccessory
    {
        #region Public members

        public override IList<API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #endregion

        #region Other

        /// <summary>
        /// Internal constructor is called from OccurrenceFactory.
        /// </summary>
        /// <param name="id">Unique occurrence id</param>
        internal OccWdHousingAccessory(String id)
          : base(id)
        {
        }

        /// <summary>
        /// This method must be used to obtain instance of ProjectCore.Occurrences.Designer.OccHousingEC object (HousingAccessory) in member methods.
        /// If successful, instance of HousingAccessory object is returned. Otherwise exception will be thrown.
        /// </summary>
        /// <param name="dataRequest">determines, how much of context should be initialized.</param>
        /// <returns>HpdObject instance on success</returns>
        /// <exception cref="HpdApiNotInitializedException">API of Harness API is not in initialized state</exception>
        /// <exception cref="ObjectInvalidException">Occurrence with given ID does not exist</exception>
        /// <exception cref="OccurrenceDeletedException">Occurrence is not valid anymore</exception>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHousingEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // check state of API
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new API.Exceptions.HpdApiNotInitializedException(@"API is not in the 'initialized' state.");

            // get instance of ProjectCore occurrence
            var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID)
                            as QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHousingEC;
            // Null here means either an unknown ID or an occurrence that is not an OccHousingEC.
            if (hpdObject == null)
                throw new API.Exceptions.ObjectInvalidException(@"Occurrence with this ID (" + _ID + ") does not exist.");

            // Being found is not enough: the occurrence must still be registered in its organizer,
            // or it counts as deleted.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new API.Exceptions.OccurrenceDeletedException(@"Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            return hpdObject;
        }

        /// <summary>
        /// Reads the ID back after access so later calls look up the current object; a null
        /// argument changes nothing.
        /// </summary>
        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHousingEC hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }

        #endregion
    }
}
