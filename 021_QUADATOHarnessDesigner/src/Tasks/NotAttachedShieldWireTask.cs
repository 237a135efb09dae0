/*
 * A not-attached single wire task for shield wires that is never reported. IsActual returns false
 * regardless of the wire and node it was built from, and it makes no registration or connection
 * check. The base class still receives both arguments unchanged.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Designer.Tasks
{
    class NotAttachedShieldWireTask : NotAttachedSingleWireBaseTask
    {
        public NotAttachedShieldWireTask(BaseOccurrence wire, OccNode node) : base(wire, node)
        {
        }

        /// <summary>
        /// Task for not attached wire must not be actual if it is just ShieldWire
        /// </summary>
        public override bool IsActual()
        {
            return false;
        }
    }
}
