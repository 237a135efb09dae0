namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using System;
    using System.Collections.Generic;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using Enums = QUADATO.Harness.API.Common.Enums;
    using ID = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;
    using QUADATO.Harness.Core.Props;
    using HpdCommon = QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.API.Exceptions;
    using Hpd = QUADATO.Harness.ProjectCore.Occurrences.Designer;

    using System.Linq;
    using QUADATO.Harness.API.Occurrences.Interfaces;

    /// <summary>
    /// QUADATO.Harness.Api.Workspace.OccWsHandle is a class that represents a mounting rail element to which a workpiece 
    /// is attached on the real side. The main handle is used to determine the positioning of the mounting rails.
    /// </summary>
    public class OccWsHandle : BaseWsHandle, IOccHandle
    {
        /// <summary>
        /// Gets a list of UserDefinedProperty.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #region Properties of IOccHandle

        /// <summary>
        /// Defines the information about whether a handle is considered as a main handle of a <see cref="OccWsMountingRailLine" />
        /// occurrence. Only one handle can be main per <see cref="OccWsMountingRailLine" />.
        /// </summary>
        public BooleanProperty IsMainHandle
        {
            get
            {
                BooleanProperty hpdObject;
                try
                {
                    Hpd.OccHandle hpdInstance = HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest.Common);

                    // The underlying value is converted with a cast operator rather than through a
                    // BooleanProperty constructor.
                    hpdObject = (BooleanProperty)hpdInstance.IsMainHandle;
                    HpdAccessEnd(hpdInstance);
                }
                catch (Exception ex)
                {
                    //IsMainHandle property is not visible in Studio, the intended Exceptions include HpdApiNotInitializedException.
                    throw ExceptionResolver.ResolveAllExceptions(ex, typeof(HpdApiNotInitializedException));
                }

                // This property has no setter, so callers can read it but not change it through
                // this API.
                return hpdObject;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the OccWsHandle class with a specific id.
        /// </summary>
        /// <param name="id">The specific ID.</param>
        internal OccWsHandle(string id)
            : base(id)
        {

        }

        /// <summary>
        /// Returns the instance of OccHandle class.
        /// </summary>
        /// <param name="dataRequest">Data request of the context.</param>
        /// <returns>The instance of OccHandle.</returns>
        internal Hpd.OccHandle HpdAccessBegin(Enums.ApiDataReaderRequest dataRequest)
        {
            // The API state is checked before any lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            Hpd.OccHandle hpdEntity = HpdCommon.OccHandle.FindInstance(this._ID) as Hpd.OccHandle;
            if (hpdEntity == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An unregistered object is reported as deleted even though it can still be found by
            // ID.
            if (!hpdEntity.ParentOrganizer.IsOccRegistered(hpdEntity))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdEntity;
        }

        /// <summary>
        /// Updates the ID from the instance of OccHandle class.
        /// </summary>
        /// <param name="hpdObject">Hpd object of type QUADATO.Harness.ProjectCore.Occurrences.Designer.OccHandle.</param>
        internal void HpdAccessEnd(Hpd.OccHandle hpdObject)
        {
            // A null argument leaves the cached ID unchanged.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
