#region Initialization

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workdesk;
using QUADATO.Harness.API.DataStructures;

using HPD = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;

#endregion

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Device accessory occurrence in a workdesk.
    /// </summary>
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Workdesk.BaseWdAccessoryOccurrence" />
    /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccDeviceAccessory" />
    public class OccWdDeviceAccessory : BaseWdAccessoryOccurrence, IOccDeviceAccessory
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

        #region IOccDeviceAccessory Members

        /// <summary>
        /// Gets a value indicating whether this instance is a part of a BOM.
        /// </summary>
        public BooleanProperty BreakUpInBillOfMaterials
        {
            // Read-only; exposes the HPD flag ExpandPartNr.
            get
            {
                BooleanProperty result;

                try
                {
                    HPD.Occurrences.Designer.OccDeviceEC itsHpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The access is ended only on success; on failure the exception is translated
                    // below.
                    result = new BooleanProperty(itsHpdObj.ExpandPartNr);

                    HpdAccessEnd(itsHpdObj);
                }
                catch (Exception ex)
                {
                    // Access and lookup failures are converted to API exceptions.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

        #endregion

        #region Constructor

        internal OccWdDeviceAccessory(string id)
            : base(id)
        {

        }

        #endregion

        #region HPD Adapters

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
        internal HPD.Occurrences.Designer.OccDeviceEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException(
                    string.Format("API is not in the 'initialized' state."));
            }

            // The cast rejects occurrences of any other type by yielding null.
            HPD.Occurrences.Designer.OccDeviceEC itsHpdObj = HPD.SelfControler
                <HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccDeviceEC;

            if (null == itsHpdObj)
            {
                throw new ObjectInvalidException(string.Format("Occurrence with this ID ({0}) does not exist.",
                                                               _ID));
            }

            // Occurrences that were unregistered from their organizer count as deleted.
            if (false == itsHpdObj.ParentOrganizer.IsOccRegistered(itsHpdObj))
            {
                throw new OccurrenceDeletedException(string.Format(
                    "Occurrence ({0}) is deleted from this document. It is no more valid.", _ID));
            }

            return itsHpdObj;
        }

        internal void HpdAccessEnd(HPD.Occurrences.Designer.OccDeviceEC hpdObject)
        {
            if (null != hpdObject)
            {
                // Refreshes the cached ID from the HPD object after each access.
                _ID = hpdObject.ID;
            }
        }

        #endregion
    }
}
