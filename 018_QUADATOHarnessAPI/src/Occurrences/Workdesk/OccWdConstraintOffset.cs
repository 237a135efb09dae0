using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using CreationHelper = QUADATO.Harness.API.Occurrences.Workdesk.OccWdConstraintOffset;
using IApiObject = QUADATO.Harness.API.Interfaces.IApiObject;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>Implementation class for the IOccConstraintOffset interface.</summary>
	public class OccWdConstraintOffset : BaseWdConstraint, IOccConstraintOffset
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
		internal OccWdConstraintOffset(string id)
		: base(id)
		{
		}
		
		/// <summary>Returns the corresponding HPD object. Must be called in stay of all function to get the HPD object.</summary>
		/// <returns>The HPD object.</returns>
		internal OccConstraintPointOnFace HpdAccessBegin(QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest dataRequest)
		{
			// Check if the API is in the initialized state
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				// Every access fails here unless the API singleton reports the initialized state.
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			
			// The offset constraint is backed by an OccConstraintPointOnFace; an occurrence of any
			// other type with this ID is treated as missing.
			OccConstraintPointOnFace hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConstraintPointOnFace;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			
			// A constraint that is no longer registered with its organizer counts as deleted, even
			// if the lookup still finds it.
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObject;
		}
		
		/// <summary>Finishes the hpd access stay. Must be called to be able to call HpdAccessBegin again.</summary>
		/// <param name="hpdObject">The HPD object.</param>
		internal void HpdAccessEnd(OccConstraintPointOnFace hpdObject)
		{
			// The ID is copied back from the object so that the wrapper follows ID changes from
			// undo or redo.
			if (hpdObject != null)
			{
				// Assign the potential new ID to the API instance.
				// New ID is needed if the created modification command is undone or redone.
				_ID = hpdObject.ID;
			}
		}
	}
}
