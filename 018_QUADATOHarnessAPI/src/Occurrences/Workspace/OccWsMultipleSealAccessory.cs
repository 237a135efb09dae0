/*
 * Represents a multiple pin seal accessory occurrence by ID and declares no public member besides
 * the user defined properties, so its core access pair serves internal callers. HpdAccessBegin
 * maps _ID to an OccMultiplePinSealEC after confirming the API is initialized. It fails if the ID
 * is unknown, belongs to another type, or the object is no longer registered. HpdAccessEnd writes
 * the object's ID back to _ID.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using JALTEVIA = QUADATO.Harness.ProjectCore;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class represents a 'Multiple pin seal' accessory in the workspace of QUADATO.
    /// </summary>
	public class OccWsMultipleSealAccessory : BaseWsAccessoryOccurrence, IOccMultipleSealAccessory
    {
        #region Properties

        /// <summary>
        /// Gets and sets the user defined properties on this object
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}
		#endregion

		#region Constructor

		internal OccWsMultipleSealAccessory(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		internal HPD.OccMultiplePinSealEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The cast target decides the accepted type: an occurrence of any other kind found
			// under this ID is treated as not existing.
			var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccMultiplePinSealEC;
			if (hpdObj == null)
			{
				throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
			{
				throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObj;
		}

		internal void HpdAccessEnd(HPD.OccMultiplePinSealEC hpdObject)
		{
			if(hpdObject != null)
			_ID = hpdObject.ID;
		}
		#endregion
	}
}
