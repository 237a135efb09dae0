/*
 * Marks a control-path node as the start node. Both constructors run the OccCNode setup and then
 * overwrite the occurrence type with the start-node type. The class adds nothing else.
 */
using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [SerializedClass("occcnodestart")]
    public class OccCNodeStart :
        OccCNode
    {
        public OccCNodeStart()
            : base()
        {
            _type = OCC_TYPE.cNODE_START;
        }

        public OccCNodeStart(
            FlexCableDrawing organizer)
            : base(organizer)
        {
            _type = OCC_TYPE.cNODE_START;
        }
    }
}
