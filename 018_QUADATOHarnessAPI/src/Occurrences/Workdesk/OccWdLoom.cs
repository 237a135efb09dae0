/*
 * Exposes a loom placed in a project through the API, with read-only wall thickness and maximal
 * diameter in mm. Each getter calls HpdAccessBegin to find the model loom by the stored ID, wraps
 * the value it needs, then calls HpdAccessEnd. Any exception on that path is rethrown through
 * ExceptionResolver.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QUADATO.Harness.API;
	using QUADATO.Harness.API.Common;
	using QUADATO.Harness.API.Common.Enums;
	using QUADATO.Harness.API.Exceptions;
	using QUADATO.Harness.API.Interfaces;
	using QUADATO.Harness.API.LibraryParts;
	using QUADATO.Harness.API.ApiProperties;
	using QUADATO.Harness.API.Occurrences.Workdesk;
	using QUADATO.Harness.API.Occurrences.Interfaces;
	using CoreProps = QUADATO.Harness.Core.Props;
	using ZW3D_Model = QUADATO.Harness.ProjectCore.Occurrences;

	/// <summary>
	/// API object for a loom inserted in a project.
	/// </summary>
	public class OccWdLoom : BaseWdSurfaceProtection, IOccLoom, IOccSurfaceProtection, ILibraryOccurrence, I3DOccurrence, IOccurrence, IApiObject, IUserDefinedProperties, IEquatable<IOccurrence>, IWireHarnessAddable, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<LibSurfaceProtection>
	{
		///<summary>
		///Gets or sets user defined properties.
		///</summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			get { return this.GetUserDefinedProperties(); }
			set { this.SetUserDefinedProperties(value); }
		}

		///<summary>
		///Gets wall thickness. In mm.
		///</summary>
		public LengthProperty Thickness
		{
			get
			{
				LengthProperty lengthProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					lengthProperty = new LengthProperty(hpdObject.Thickness_VH);
					// Reached only when the read succeeds, so after a throw _ID keeps its earlier
					// value.
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return lengthProperty;
			}
		}
		///<summary>
		///Gets wall max diameter. In mm.
		///</summary>
		public LengthProperty MaximalDiameter
		{
			get
			{
				LengthProperty lengthProperty;
				try
				{
					var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
					// MaxDiameter is passed straight to LengthProperty, unlike Thickness_VH.
					lengthProperty = new LengthProperty(hpdObject.MaxDiameter);
					HpdAccessEnd(hpdObject);
				}
				catch (Exception e) { throw ExceptionResolver.ResolveAllExceptions(e); }
				return lengthProperty;
			}
		}

		internal OccWdLoom(string id) : base(id)
		{
		}

		/// <summary>
		/// Checks in order: the API is initialized, the ID resolves to a model loom, and the loom
		/// is still registered with its parent organizer. An object under this ID that is not an
		/// OccLoom fails the cast and gives ObjectInvalidException, not a type error.
		/// </summary>
		internal ZW3D_Model.Designer.OccLoom HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
			}
			var hpdObject = QUADATO.Harness.ProjectCore.SelfControler<ZW3D_Model.BaseOccurrence>.FindInstance(_ID) as ZW3D_Model.Designer.OccLoom;
			if (hpdObject == null)
			{
				throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.", null);
			}
			if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
			{
				throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
			}
			return hpdObject;
		}

		internal void HpdAccessEnd(ZW3D_Model.Designer.OccLoom hpdObject)
		{
			if (hpdObject != null)
			{
				// Copies the model's ID back into _ID so the next lookup uses the ID the model now
				// reports.
				_ID = hpdObject.ID;
			}
		}
	}
}
