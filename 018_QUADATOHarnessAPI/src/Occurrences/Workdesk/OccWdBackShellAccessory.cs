/*
 * Wraps a core backshell accessory occurrence for the API, keeping only its ID. User-defined
 * properties are delegated to the shared extension. HpdAccessBegin and HpdAccessEnd form the
 * lookup-and-refresh pair used to reach the core OccBackShellEC.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// Backshell <see cref="BaseWdAccessoryOccurrence">accessory</see> occurrence in the workdesk.
	/// </summary>
	public class OccWdBackShellAccessory : BaseWdAccessoryOccurrence, IOccBackShellAccessory
	{
		/// <summary>
		/// Implementation of <see cref="IUserDefinedProperties.UserDefinedProperties"/>.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
		}

		internal OccWdBackShellAccessory(string id)
			: base(id)
		{ }

		internal OccBackShellEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Checks run in order: the API is initialized, the object is found by ID with the
			// right core type, and it is still registered in its parent organizer. Each failure
			// raises a different exception, and a found object of another type counts as not
			// existing.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccBackShellEC hpdOcc = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccBackShellEC;
			if (hpdOcc == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
			}
			if (!hpdOcc.ParentOrganizer.IsOccRegistered(hpdOcc))
			{
				throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdOcc;
		}

		internal void HpdAccessEnd(OccBackShellEC hpdObject)
		{
			if (hpdObject != null)
			{
				// Copies the core object's ID back into the wrapper so the next lookup uses it.
				// Null leaves the ID unchanged.
				this._ID = hpdObject.ID;
			}
		}
	}
}
