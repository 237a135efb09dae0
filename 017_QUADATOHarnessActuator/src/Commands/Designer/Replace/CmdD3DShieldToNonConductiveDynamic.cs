/*
 * Converts a conductive cable shield into a non-conductive one as an undoable command. The
 * constructor records the shield wire's ID and its node IDs before anything changes, because the
 * conversion removes them from the designer. After the first swap it runs point-conversion
 * commands obtained for the new shield and keeps them, so Undo and Redo can replay them around the
 * shield conversion.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DShieldToNonConductiveDynamic : CmdD3DShieldSwapConductiveDynamicBase
    {
        #region Constructors

        public CmdD3DShieldToNonConductiveDynamic(FlexDesigner designer,
            OccCablesShieldGraphCond shieldCond,
            IRenderable parent = null) : base(designer, parent) {
            ShieldCond = shieldCond;
            // Captured at construction, while the wire and its nodes still exist, so
            // ToNonConductive can remove them and ToConductive can add them back.
            ShieldWireId = shieldCond.ShieldWire?.ID;
            ShieldWire?.GetNodes().ForEach(n => ShieldWireNodesIds.Add(n.ID));
            ParentCableId = shieldCond.GetTopCable() is OccCableForked cable ? cable.ID : null;

            _UndoName = "CmdD3DShieldToNonConductiveDynamic " + shieldCond.Name;
            _UndoDescription = "Swaps conductive shield with a non-conductive one to keep consistent with place" +
                               " behaviour.";
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Filled only by UpdateMultiLayerEndPoints, which runs only on the first Execute. Redo
        /// replays these commands instead of generating new ones.
        /// </summary>
        private readonly HashSet<IUndoable> _convertCommands = new HashSet<IUndoable>();

        #endregion Fields

        #region Properties

        public override BaseOccurrence Occurrence {
            get => _unDone ? ShieldCond : ShieldNonCond;
            set { }
        }

        public override BaseOccurrence CreatedOccurrence => ShieldNonCond;

        protected override BaseOccurrence OriginalOccurrence => ShieldCond;

        #endregion Properties

        #region Methods

        protected override void SwapConductivity() {
            ToNonConductive();
            UpdateMultiLayerEndPoints();
        }

        public override void Undo() {
            // The convert commands are undone before the shield is converted back, which is the
            // reverse of the order Redo uses.
            _convertCommands.ForEach(cmd => cmd.Undo());
            ToConductive();

            base.Undo();
        }

        public override void Redo() {
            // Redo calls ToNonConductive directly rather than SwapConductivity, so no second set
            // of convert commands is created.
            ToNonConductive();
            _convertCommands.ForEach(cmd => cmd.Redo());
            
            base.Redo();
        }

        public override void Dispose() {
            if (!_unDone) {
                // When not undone, the conductive shield, its wire and its nodes are no longer in
                // the model, so they are disposed; after an undo, the unused non-conductive shield
                // is disposed instead.
                ShieldWire?.Dispose();
                ShieldWireNodesIds.Select(GetOcc<OccNode>).WhereNotNull().ForEach(n => n.Dispose());
                ShieldCond?.Dispose();
            } else {
                ShieldNonCond?.Dispose();
            }

            // The stored convert commands are disposed in both states.
            _convertCommands.ForEach(cmd => cmd.Dispose());

            base.Dispose();
        }

        private void UpdateMultiLayerEndPoints() {
            // Requested for the freshly created non-conductive shield; the commands are stored
            // before they are executed.
            var commands = CmdD3DPlaceCableForked.GetConvertPointCommandsForNonConductive(ShieldNonCond);
            _convertCommands.AddRange(commands);
            commands.ForEach(cmd => cmd.Execute());
        }

        #endregion Methods
    }
}
