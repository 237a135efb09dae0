/*
 * Wraps a core assembly accessory occurrence for the API, keeping only its ID and looking up the
 * core object again on every access. A property read goes through HpdAccessBegin, reads the core
 * value, then calls HpdAccessEnd. Any failure along the way is rethrown as whatever
 * ExceptionResolver.ResolveAllExceptions returns. User-defined properties are delegated to the
 * shared extension.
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
	/// Assembly <see cref="BaseWdAccessoryOccurrence">accessory</see> occurrence in the workdesk.
	/// </summary>
	public class OccWdAssemblyAccessory : BaseWdAccessoryOccurrence, IOccAssemblyAccessory
	{
		/// <summary>
		/// Implementation of <see cref="IUserDefinedProperties.UserDefinedProperties"/>.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
			set { UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
		}

		/// <summary>
		/// Gets information of a <see cref="ExpandPartNr">BreakUpInBillOfMaterials</see>
		/// </summary>
		public BooleanProperty BreakUpInBillOfMaterials
		{
			get
			{
				BooleanProperty result;
				try
				{
					// BreakUpInBillOfMaterials is read from the core ExpandPartNr flag. If
					// HpdAccessBegin throws, HpdAccessEnd is never reached.
					var hpdOcc = HpdAccessBegin(ApiDataReaderRequest.Common);
					result = new BooleanProperty(hpdOcc.ExpandPartNr);

					HpdAccessEnd(hpdOcc);
				}
				catch (System.Exception ex)
				{
					throw QUADATO.Harness.API.Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
				}
				return result;
			}
		}

		internal OccWdAssemblyAccessory(string id)
			: base(id)
		{ }

		internal OccAssemblyEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			// Checks run in a fixed order: API state, then lookup by ID and core type, then
			// registration in the parent organizer, so each failure raises its own exception type.
			// A found object of another core type becomes null through the as cast and is reported
			// as not existing.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			OccAssemblyEC hpdOcc = SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccAssemblyEC;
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

		internal void HpdAccessEnd(OccAssemblyEC hpdObject)
		{
			if (hpdObject != null)
			{
				// Copies the core object's current ID back into the wrapper so later lookups use
				// it. A null argument leaves the stored ID unchanged.
				this._ID = hpdObject.ID;
			}
		}
	}
}
