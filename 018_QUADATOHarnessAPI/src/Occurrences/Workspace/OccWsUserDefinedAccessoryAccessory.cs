/*
 * Represents a user defined accessory occurrence by ID, backed in the core by
 * OccCustomAttachedPartEC, and declares no public member besides the user defined property list
 * handled by shared helpers. HpdAccessBegin resolves _ID to the core object. It throws
 * HpdApiNotInitializedException, ObjectInvalidException or OccurrenceDeletedException when the API
 * is not initialized, the ID does not resolve to that type, or the object is unregistered, checked
 * in that order.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using JALTEVIA = QUADATO.Harness.ProjectCore;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Class represents a 'User defined accessory accessory' accessory in the workspace of QUADATO.
	/// </summary>
	public class OccWsUserDefinedAccessoryAccessory : BaseWsAccessoryOccurrence, IOccUserDefinedAccessoryAccessory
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

		internal OccWsUserDefinedAccessoryAccessory(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		internal HPD.OccCustomAttachedPartEC HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			// The lookup is typed to BaseOccurrence and the as cast narrows it, so an ID held by
			// another kind of occurrence yields null and the not-exists error.
			var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccCustomAttachedPartEC;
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
		#endregion
	}
}
