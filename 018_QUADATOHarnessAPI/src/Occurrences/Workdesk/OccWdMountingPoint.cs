using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CreationHelper = QUADATO.Harness.API.Occurrences.Workdesk.OccWdMountingPoint;
using IApiObject = QUADATO.Harness.API.Interfaces.IApiObject;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>Implementation class for the IOccMountingPoint interface.</summary>
	public class OccWdMountingPoint : BaseWdHandle, IOccMountingPoint
	{
		/// <inheritdoc />
		public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				return this.GetUserDefinedProperties();
			}
			set
			{
				this.SetUserDefinedProperties(value);
			}
		}
		/// <summary>Basic constructor.</summary>
		/// <param name="id">ID of the corresponding HPD object.</param>
		internal OccWdMountingPoint(string id)
		: base(id)
		{
		}
		
		/// <summary>Returns the corresponding HPD object. Must be called in stay of all function to get the HPD object.</summary>
		/// <returns>The HPD object.</returns>
		internal OccMountingPoint HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
		{
			// Check if the API is in the initialized state
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				// Every access fails here unless the API singleton reports the initialized state.
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			
			// The cached ID must resolve to an OccMountingPoint; any other occurrence type with
			// that ID is treated as missing.
			OccMountingPoint hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccMountingPoint;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			
			// A point that is still found by ID but is no longer registered with its organizer
			// counts as deleted.
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}
		
		/// <summary>Finishes the hpd access stay. Must be called to be able to call HpdAccessBegin again.</summary>
		/// <param name="hpdObject">The HPD object.</param>
		internal void HpdAccessEnd(OccMountingPoint hpdObject)
		{
			// The ID is copied back from the object so that this wrapper keeps working after a
			// modification command is undone or redone.
			if (hpdObject != null)
			{
				// Assign the potential new ID to the API instance.
				// New ID is needed if the created modification command is undone or redone.
				_ID = hpdObject.ID;
			}
		}
	}
}
