/*
 * Exposes a cavity plug occurrence to API callers by holding only its ID and fetching the live
 * core object on each property read. CavitySize calls HpdAccessBegin, which checks the API state,
 * looks the object up by _ID and confirms it is still registered with its organizer. It then wraps
 * the core value and calls HpdAccessEnd, which writes the object's ID back to _ID. Any failure is
 * passed through the exception resolver before being rethrown.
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
    /// Class represents a 'Cavity plug accessory' accessory in the workspace of QUADATO.
    /// </summary>
	public class OccWsCavityPlugAccessory : BaseWsAccessoryOccurrence, IOccCavityPlugAccessory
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

                try
                {
                    // If HpdAccessBegin throws, neither the value nor HpdAccessEnd is reached, and
                    // the catch below throws whatever the resolver returns for that exception.
                    HPD.OccCavityPlugEC hpdObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new LengthProperty(hpdObj.CavitySize);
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

		internal OccWsCavityPlugAccessory(string id) : base(id) { }
		#endregion

		#region Hpd Object access

		internal HPD.OccCavityPlugEC HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
		{
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
				throw new QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
			}

			// The as cast yields null both when no occurrence has this ID and when the found
			// occurrence is not a cavity plug, so both cases end in ObjectInvalidException.
			var hpdObj = JALTEVIA.SelfControler<JALTEVIA.Occurrences.BaseOccurrence>.FindInstance(_ID) as HPD.OccCavityPlugEC;
			if (hpdObj == null)
			{
				throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
			}

			// A found object that is no longer registered with its parent organizer is reported as
			// deleted rather than returned.
			if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
			{
				throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
			}
			return hpdObj;
		}

		internal void HpdAccessEnd(HPD.OccCavityPlugEC hpdObject)
		{
			// Re-reads the ID from the core object so _ID follows it; a null argument leaves _ID
			// unchanged.
			if(hpdObject != null)
			_ID = hpdObject.ID;
		}
		#endregion
	}
}
