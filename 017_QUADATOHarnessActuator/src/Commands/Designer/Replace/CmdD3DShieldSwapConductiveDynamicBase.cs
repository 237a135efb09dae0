/*
 * Provides the shared machinery for undoable commands that replace a cable shield occurrence with
 * its conductive or non-conductive counterpart. Execute records the original occurrence's
 * relations three levels deep, calls the subclass's SwapConductivity, then calls Finish; Undo
 * restores that record. ToConductive and ToNonConductive share the same state: both shield
 * occurrences, the shield wire and its node IDs, and the parent cable ID. Each direction converts
 * the shield, adds or removes the shield wire and its nodes, refreshes the forked parent cable,
 * moves the selection to the new shield, and finally removes the old shield from the designer.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public abstract class CmdD3DShieldSwapConductiveDynamicBase : CmdD3DBaseDynamic, ICreateOccCommand
    {
        #region Fields

        protected OccCablesShieldGraphCond ShieldCond;
        protected OccCablesShieldGraph ShieldNonCond;

        /// <summary>
        /// Held as an ID and resolved through GetOcc each time ShieldWire is read, rather than kept
        /// as a reference.
        /// </summary>
        protected string ShieldWireId;
        protected string ParentCableId;
        /// <summary>
        /// IDs of the shield wire's nodes, removed and re-added together with the wire; set to null
        /// in Dispose, so the swap methods must not run after disposal.
        /// </summary>
        protected HashSet<string> ShieldWireNodesIds = new HashSet<string>();

        /// <summary>
        /// Relation snapshot of OriginalOccurrence taken in Execute; Undo hands it back to the
        /// designer.
        /// </summary>
        private Dictionary<BaseOccurrence, RelSnapshot> _startRelSnapshot;

        #endregion Fields

        #region Properties

        public abstract BaseOccurrence CreatedOccurrence { get; }

        /// <summary>
        /// Explicit cast, so it throws InvalidCastException when CreatedOccurrence is not a
        /// SortedOccurrences.
        /// </summary>
        public SortedOccurrences CreatedOccurrenceSorted => (SortedOccurrences) CreatedOccurrence;

        protected OccShieldWire ShieldWire => GetOcc<OccShieldWire>(ShieldWireId);

        protected OccCableForked ParentCable => GetOcc<OccCableForked>(ParentCableId);

        protected abstract BaseOccurrence OriginalOccurrence { get; }

        #endregion Properties

        #region Constructors

        protected CmdD3DShieldSwapConductiveDynamicBase(FlexDesigner designer,
            IRenderable parent = null) : base(designer, parent) {
            _render = true;
        }

        #endregion Constructors

        #region Methods

        public override void Execute() {
            base.Execute();
            // Taken after base.Execute but before SwapConductivity, so the snapshot holds the
            // relations as they were before the swap.
            _startRelSnapshot = Designer.CreateRelationSnaphotOccNLevel(OriginalOccurrence, 3);
            SwapConductivity();
            Finish();
        }

        public override void Undo() {
            // Runs after a subclass Undo has already converted the shield back, so the restored
            // relations apply to the original occurrence again.
            Designer.RestoreRelationSnapshotOcc(_startRelSnapshot);
            base.Undo();
        }

        public override void Dispose() {
            _startRelSnapshot = null;
            ShieldWireNodesIds = null;
            base.Dispose();
        }

        protected abstract void SwapConductivity();

        protected void ToNonConductive() {
            // The existing non-conductive counterpart, which may be null, is passed in and the
            // returned occurrence replaces it.
            ShieldNonCond = ShieldCond.ToNonConductive(false, ShieldNonCond);
            if (ShieldWire != null) {
                ShieldWire.DetachGraphics();
                Designer.RemoveOccurrence(ShieldWire);
                // Nodes are looked up by their stored IDs, and IDs that no longer resolve are
                // skipped by WhereNotNull.
                ShieldWireNodesIds.Select(GetOcc<OccNode>).WhereNotNull().ForEach(Designer.RemoveOccurrence);
            }

            // The parent cable is refreshed while the old shield is still in the designer; it is
            // removed only at the end.
            UpdateAfterReplace();

            // Selection is carried over only when the replaced shield was selected.
            if (Designer.SelectSet.Contains(ShieldCond)) {
                Designer.SelectSet.Remove(ShieldCond);
                Designer.SelectSet.Add(ShieldNonCond);
            }

            Designer.RemoveOccurrence(ShieldCond);
        }

        protected void ToConductive() {
            ShieldCond = ShieldNonCond.ToConductive(false, ShieldCond);
            if (ShieldWire != null) {
                // The wire gets its graphics back before it is returned to the designer, the
                // reverse of the detach order in ToNonConductive.
                ShieldWire.AttachGraphics(null);
                Designer.TryAddOccurrence(ShieldWire);
                ShieldWireNodesIds.Select(GetOcc<OccNode>).WhereNotNull().ForEach(Designer.TryAddOccurrence);
            }

            UpdateAfterReplace();

            if (Designer.SelectSet.Contains(ShieldNonCond)) {
                Designer.SelectSet.Remove(ShieldNonCond);
                Designer.SelectSet.Add(ShieldCond);
            }

            Designer.RemoveOccurrence(ShieldNonCond);
        }

        /// <summary>
        /// Refreshes the parent cable structure and tree view after either direction of the swap.
        /// Does nothing when there is no forked parent cable.
        /// </summary>
        private void UpdateAfterReplace() {
            if (ParentCable == null) {
                return;
            }
            // The structure is cast with "as", so a structure that is not a SortedOccsCable
            // reaches the update as null.
            CmdD3DPlaceCableForked.UpdateOccurrenceAfterReplaceConductive(ParentCable, Designer, ParentRenderable,
                ParentCable.GetStructure() as SortedOccsCable, HandleTreeviewUpdate);
        }

        #endregion Methods
    }
}
