#region Initialization

using System.Collections.Generic;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;

using HPD = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;

#endregion

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Device occurrence in a workdesk.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Workdesk.BaseWdAssembly" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccDevice" />
    public class OccWdDevice : BaseWdAssembly, IOccDevice
    {
        #region IUserDefinedProperties Members

        /// <summary>
        /// Gets or sets the user-defined properties list of the corresponding object.
        /// </summary>
        /// <value>
        /// The user defined properties.
        /// </value>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }

        #endregion

        #region Constructor

        internal OccWdDevice(string id)
            : base(id)
        {

        }

        #endregion

        #region HPD Access

        /// <summary>
        /// Provides standard mechanism for restricted access to HPD objects.
        /// </summary>
        /// <param name="dataRequest">The request level information.</param>
        ///<remarks>
        ///This method does not support multithreaded execution.
        ///<para>
        /// <b> Note: Any call to this method must be paired with the call to method <see cref="HpdAccessEnd"/>.
        /// If this does not happen, the new instance of an object is not freed and will cause dirt in the memory.</b>
        /// </para>
        /// </remarks>
        internal HPD.Occurrences.Designer.OccDevice HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    string.Format("API is not in the 'initialized' state."));
            }

            // Returns null when the ID is unknown or belongs to an occurrence that is not a
            // device.
            HPD.Occurrences.Designer.OccDevice itsHpdObj = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>
                .FindInstance(_ID) as HPD.Occurrences.Designer.OccDevice;

            if (null == itsHpdObj)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.", _ID));
            }

            // Rejects devices that were deleted from the document but are still reachable by ID.
            if (false == itsHpdObj.ParentOrganizer.IsOccRegistered(itsHpdObj))
            {
                throw new OccurrenceDeletedException(string.Format(
                    "Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return itsHpdObj;
        }

        /// <summary>
        /// Pairs with HpdAccessBegin; a null argument leaves the cached ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccDevice hpdObject)
        {
            if (null != hpdObject)
            {
                // Copies the current HPD ID back so later lookups follow the same object.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
