/*
 * Converts a non-conductive cable shield into a conductive one as an undoable command. The
 * constructor stores the shield and, when its top cable is forked, that cable's ID. Execute runs
 * ToConductive through SwapConductivity, Undo converts back before restoring the relation
 * snapshot, and Dispose frees whichever side is no longer part of the model.
 */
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
    public class CmdD3DShieldToConductiveDynamic : CmdD3DShieldSwapConductiveDynamicBase
    {
        #region Constructors

        public CmdD3DShieldToConductiveDynamic(FlexDesigner designer,
            OccCablesShieldGraph shieldNonCond,
            IRenderable parent = null) : base(designer, parent) {
            ShieldNonCond = shieldNonCond;
            // When the top cable is not an OccCableForked the ID stays null, and
            // UpdateAfterReplace then does nothing.
            ParentCableId = shieldNonCond.GetTopCable() is OccCableForked cable ? cable.ID : null;

            _UndoName = "CmdD3DShieldToConductiveDynamic " + shieldNonCond.Name;
            _UndoDescription =
                "Swaps non-conductive shield with a conductive one to keep " +
                "consistent with place behaviour and allow activating a shield wire";
        }

        #endregion Constructors

        #region Properties

        public override BaseOccurrence Occurrence {
            // Reports the shield that is currently live: the new conductive one normally, and the
            // original non-conductive one after an undo. Assignments are ignored.
            get => _unDone ? ShieldNonCond : ShieldCond;
            set { }
        }

        public override BaseOccurrence CreatedOccurrence => ShieldCond;

        protected override BaseOccurrence OriginalOccurrence => ShieldNonCond;

        #endregion Properties

        #region Methods

        protected override void SwapConductivity() {
            ToConductive();
        }

        /// <summary>
        /// ToNonConductive runs first; base.Undo then restores the relation snapshot onto the
        /// shield that is back in place.
        /// </summary>
        public override void Undo() {
            ToNonConductive();
            base.Undo();
        }

        /// <summary>
        /// Calls SwapConductivity again, and ToConductive passes the ShieldCond from the earlier
        /// run back into the conversion.
        /// </summary>
        public override void Redo() {
            SwapConductivity();
            base.Redo();
        }

        /// <summary>
        /// When not undone, the replaced non-conductive shield is out of the model. When undone,
        /// the conductive shield and any wire and nodes are out, so those are disposed instead.
        /// </summary>
        public override void Dispose() {
            if (!_unDone) {
                ShieldNonCond?.Dispose();
            } else {
                ShieldWire?.Dispose();
                ShieldWireNodesIds.Select(GetOcc<OccNode>).WhereNotNull().ForEach(n => n.Dispose());
                ShieldCond?.Dispose();
            }

            base.Dispose();
        }

        #endregion Methods
    }
}
