/*
 * Gives a device assembly an API handle built from its ID, with user defined properties routed
 * through shared helpers. HpdAccessBegin and HpdAccessEnd are the pair for reaching the core
 * OccDevice object. HpdAccessBegin refuses access unless the API is initialized, the ID resolves
 * to an OccDevice, and that object is still registered with its parent organizer. HpdAccessEnd
 * then copies the object's ID back into _ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using HPD = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Class represents a 'Device' assembly in the workspace of QUADATO.
	/// </summary>
	public class OccWsDevice : BaseWsAssembly, IOccDevice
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

		internal OccWsDevice(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		internal HPD.Occurrences.Designer.OccDevice HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// A missing ID and an occurrence of another type both give null here, and so both lead
			// to ObjectInvalidException.
			var hpdObj = HPD.SelfControler<HPD.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.Occurrences.Designer.OccDevice;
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

		internal void HpdAccessEnd(HPD.Occurrences.Designer.OccDevice hpdObject)
		{
			// Null is ignored, so _ID keeps its previous value.
			if(hpdObject != null)
			_ID = hpdObject.ID;
		}
		#endregion
	}
}
