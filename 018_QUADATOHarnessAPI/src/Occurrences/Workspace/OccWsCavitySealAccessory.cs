using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;
using JALTEVIA = QUADATO.Harness.ProjectCore;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Class represents a 'Cavity seal' accessory in the workspace of QUADATO.
	/// </summary>
	public class OccWsCavitySealAccessory : BaseWsAccessoryOccurrence, IOccCavitySealAccessory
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

		/// <summary>
		/// Gets the cavity diameter of a cavity plug or the size of a child cavity seal.
		/// </summary>
		public LengthProperty CavitySize
		{
			get
			{
				LengthProperty returnValue;

				// Any failure, including the access checks, is rethrown through the resolver so
				// callers see the API's own exception types.
				try
				{
					HPD.OccCavitySealEC hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					returnValue = new LengthProperty(hpdObj.CavitySize);
					// HpdAccessEnd runs only on success; if reading throws, the stored ID is left
					// as it was.
					HpdAccessEnd(hpdObj);
				}
				catch (Exception e)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}

				return returnValue;
			}
		}

		/// <summary>
		/// Gets the diameter of the associated cavity seal (cavity diameter +- lip size)
		/// </summary>
		public LengthProperty Diameter
		{
			get
			{
				LengthProperty returnValue;

				try
				{
					HPD.OccCavitySealEC hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
					// Reads the diameter interval of the seal rather than the cavity size, so this
					// value can differ from CavitySize by the lip size.
					returnValue = new LengthProperty(hpdObj.DiameterInterval);
					HpdAccessEnd(hpdObj);
				}
				catch (Exception e)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}

				return returnValue;
			}
		}
		#endregion

		#region Constructor

		internal OccWsCavitySealAccessory(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		/// <summary>
		/// Resolves the ID to a live cavity seal; throws if the API is not initialized, if the ID
		/// is unknown or belongs to another type, or if the occurrence was deleted from its
		/// document.
		/// </summary>
		internal HPD.OccCavitySealEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccCavitySealEC;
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

		/// <summary>
		/// Refreshes the stored ID from the designer object after a successful access; does nothing
		/// on null.
		/// </summary>
		internal void HpdAccessEnd(HPD.OccCavitySealEC hpdObject)
		{
			if(hpdObject != null)
			_ID = hpdObject.ID;
		}
		#endregion
	}
}
