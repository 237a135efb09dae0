/*
 * Represents a device accessory occurrence by ID and reads its bill-of-materials breakup flag from
 * the live core OccDeviceEC object. BreakUpInBillOfMaterials opens access with HpdAccessBegin,
 * wraps the core ExpandPartNr value in a BooleanProperty, then calls HpdAccessEnd so _ID tracks
 * the core object's ID. Errors from lookup or reading go through the exception resolver before
 * reaching the caller.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using JALTEVIA = QUADATO.Harness.ProjectCore;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Class represents a 'Device accessory' accessory in the workspace of QUADATO.
	/// </summary>
	public class OccWsDeviceAccessory : BaseWsAccessoryOccurrence, IOccDeviceAccessory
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
		/// Gets whether the occurrence forms a breakup instead of a device entry in the bill of material.
		/// </summary>
		public BooleanProperty BreakUpInBillOfMaterials
		{
			get
			{
				BooleanProperty returnValue;
				try
				{
					HPD.OccDeviceEC hpdObj = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
					// The public name differs from the core member: the BooleanProperty is built
					// from ExpandPartNr, and with no setter the property is read only.
					returnValue = new BooleanProperty(hpdObj.ExpandPartNr);
					HpdAccessEnd(hpdObj);
				}
				catch (System.Exception e)
				{
					throw Exceptions.ExceptionResolver.ResolveAllExceptions(e);
				}
				return returnValue;
			}
		}
		#endregion

		#region Constructor

		internal OccWsDeviceAccessory(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		internal HPD.OccDeviceEC HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
		{
			// Checked first, so no lookup is attempted while the API is not initialized.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}
			var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccDeviceEC;
			if (hpdObj == null)
			{
				throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}
			// A found object that its parent organizer no longer registers counts as deleted,
			// giving OccurrenceDeletedException instead of ObjectInvalidException.
			if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
			{
				throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObj;
		}

		internal void HpdAccessEnd(HPD.OccDeviceEC hpdObject)
		{
			if(hpdObject != null)
			_ID = hpdObject.ID;
		}
		#endregion
	}
}
