namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System.Collections.Generic;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using HpdCommon = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using ID = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;    
    using QUADATO.Harness.API.Exceptions;
    using Hpd = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using Enums = QUADATO.Harness.API.Common.Enums;

    /// <summary>
    /// Represents a mounting point that allows providing location and number of connection points.
    /// </summary>
    public class OccWsMountingPoint : BaseWsHandle, IOccMountingPoint
    {
        /// <summary>
        /// Gets a list of UserDefinedProperty.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Initializes a new instance of the OccWsMountingPoint class with a specific id.
        /// </summary>
        /// <param name="id">The specific ID.</param>
        internal OccWsMountingPoint(string id)
            : base(id)
        {

        }

        /// <summary>
        /// Returns the instance of OccMountingPoint class.
        /// </summary>
        /// <param name="dataRequest">Data request of the context.</param>
        /// <returns>The instance of OccMountingPoint.</returns>
        internal Hpd.OccMountingPoint HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            // Lookups are refused until the API is initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The live object is found again by the cached ID on every access.
            Hpd.OccMountingPoint hpdEntity = HpdCommon.OccMountingPoint.FindInstance(this._ID) as Hpd.OccMountingPoint;
            if (hpdEntity == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An object still found by ID but dropped from its organizer is refused as deleted.
            if (!hpdEntity.ParentOrganizer.IsOccRegistered(hpdEntity))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdEntity;
        }

        /// <summary>
        /// Updates the ID from the instance of OccMountingPoint class.
        /// </summary>
        /// <param name="hpdObject">Hpd object of type QUADATO.Harness.ProjectCore.Occurrences.Designer.OccMountingPoint.</param>
        internal void HpdAccessEnd(Hpd.OccMountingPoint hpdObject)
        {
            // A null argument leaves the cached ID unchanged; otherwise the object's current ID
            // replaces it.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
