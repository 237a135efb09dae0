/*
 * Four editor variants that differ only in the UVPEnvironment value their Environment property
 * returns: Workspace, Workdesk, Nailboard or CableDrawing. Any other behaviour comes from
 * TreeNamesEditorX.
 */
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.AppCore.Controls.TreeNamesEditor
{
    public class TreeNamesEditorWorkspace : TreeNamesEditorX
    {
        public override UVPEnvironment Environment { get { return UVPEnvironment.Workspace; } }
    }

    public class TreeNamesEditorWorkdesk : TreeNamesEditorX
    {
        public override UVPEnvironment Environment { get { return UVPEnvironment.Workdesk; } }
    }

    public class TreeNamesEditorNailboard : TreeNamesEditorX
    {
        public override UVPEnvironment Environment { get { return UVPEnvironment.Nailboard; } }
    }

    public class TreeNamesEditorCableDrawing : TreeNamesEditorX
    {
        public override UVPEnvironment Environment { get { return UVPEnvironment.CableDrawing; } }
    }
}
