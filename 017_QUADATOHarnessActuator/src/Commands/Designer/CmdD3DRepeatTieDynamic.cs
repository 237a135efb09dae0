/*
 * Runs the repeat-tie command once, directly, for a given tie and spacing, without an interactive
 * operator and without opening the command panel. Execute finds the bundle that owns the tie,
 * cancels through Break if there is none, builds the ties, stores the bundle's current active
 * dimensions for Undo, then calls Redo to apply everything and finishes.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DRepeatTieDynamic : CmdD3DRepeatTieBase
    {
        /// <summary>
        /// Flattens the created ties over all polycylinders; an entry that isn't an OccTie becomes
        /// null.
        /// </summary>
        public List<OccTie>             CreatedTies => _createdTies.Values
                                                                   .SelectMany(vals => vals.Values)
                                                                   .Select(so => so.Occurrence as OccTie)
                                                                   .ToList();
        public CmdD3DRepeatTieDynamic(FlexDesigner designer, OccTie tie, float distance) :base(designer)
        {
            _tie = tie;
            _dist = distance;

            SelectCommandPanelOnStart = false;
        }

        public override void Execute()
        {
            base.Execute();

            _bundle = _organizer.GetMasterOccsIs<OccBundle, OccBundle>(_tie).FirstOrDefault();
            if (_bundle == null)
            {
                Break();
                return;
            }

            _createdTies = CreateTies(_tie, _bundle, _dist);

            ADimHolder.AddOldAD(_bundle.GetActiveDimensions(), true);

            Redo();
            Finish();
        }
        protected override Base3DOper CreateOperator() => null;
    }
}
