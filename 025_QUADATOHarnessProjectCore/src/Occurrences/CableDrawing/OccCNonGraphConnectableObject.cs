/*
 * Models a connectable object in a cable drawing that has no graphics of its own and is tied to an
 * assembly member by a serialized id. It takes no part in relation signals, and during snapshot
 * creation it stops hierarchy traversal unless it was reached from a control path end symbol or a
 * pin.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using CODEGEN = QUADATO.Harness.CodeGenAttributes;

#pragma warning disable 1591
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	[SerializedClass("occcnongraphconnobj")]
    public class OccCNonGraphConnectableObject : OccCNonGraphDerrivedBase, ICableDrawingLibEntity, IDrawingLibraryPart, IAssemblyMemberOccurrence
	{
		#region     =============	Constructors	=============

		/// <summary>
		/// Parameterless constructor for serialization only
		/// </summary>
        public OccCNonGraphConnectableObject()
		{
			// The type is set in both constructors because the parameterless one does not chain to
			// the other one.
			_type = OCC_TYPE.cNON_GRAPH_CONNECTOR;
        }

		/// <summary>
		/// Constructor
		/// </summary>
        public OccCNonGraphConnectableObject(FlexCableDrawing cableDrawing, string assemblyMemberId)
            : base(cableDrawing)
        {
            _type = OCC_TYPE.cNON_GRAPH_CONNECTOR;

            // This is the only place the id is assigned in code; the parameterless constructor
            // leaves it null unless the serialized field supplies a value.
            _assemblyMemberID = assemblyMemberId;
		}

		#endregion	// Constructors

        /// <summary>
        /// Read-only, so the id cannot change after construction or loading.
        /// </summary>
        public string AssemblyMemberID
        {
            get { return _assemblyMemberID; }
        }

		#region	 =============	Relations management  =============

		/// <inheritdoc/>
        public override List<DynamicCommandItem> SendSignal(
            object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, 
            RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
			// Always stops propagation and returns null rather than an empty list, so callers get
			// no command items from this object.
			outContinue = false;
			outAction = RelationAction.Nothing;
			outData = null;
			outForcedInvoker = null;
			return null;
        }

        /// <inheritdoc/>
		public override void InternalSnaphotCreate(
			object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, 
			Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			// Data and action pass through unchanged, and continuation defaults to false, so any
			// action other than Hierarchy ends traversal here.
			outData = data;
			outAction = action;
			outForcedInvoker = null;
			outContinue = false;
			if (action == RelationAction.Hierarchy)
			{
				// A hierarchy walk started by a nailboard stops at this object.
				if (origInvoker is OccBaseNailboard)
					return;

				if (origInvoker is OccCControlPathEndSymbol)
					return;

				if (prevInvoker is OccCControlPathEndSymbol || origInvoker is OccCControlPathEndSymbol)
				{
					outContinue = true;
					return;
				}

				// Reached directly from a pin, the hierarchy walk continues past this object.
				if (prevInvoker is OccCPin)
				{
					outContinue = true;
					return;
				}
			}
		}
		#endregion	// Relations management

        #region Fields

        /// <summary>
        /// Gets and sets the value of the assembly member id
        /// </summary>
        [Serialized("assMemId")]
        private string _assemblyMemberID;
        #endregion  // Fields
	}
}
