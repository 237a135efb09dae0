/*
 * Places the forked cable with latent wires, using the RP cable entity set in the project settings
 * instead of one the user browses for.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceRPCableForkedAH : CmdD3DPlaceCableForkedAH
    {
        public CmdD3DPlaceRPCableForkedAH(FlexDesigner wsp, BookmarkList bookmarks, IfrmConnectWires connectForm, IForkedCableControl actionPanelControl, CmdRunEnv environment) :
            base(wsp, bookmarks, connectForm, actionPanelControl, environment)
        {
            _browseForPart = false;
            // The part version comes from the library entity that Settings.RPCableDefinition
            // names, so changing that setting changes which cable gets placed.
            _partGuidVer = _organizer.FlexLibraryPool.GetEntityRPCable(_organizer.Project.Settings.RPCableDefinition).GuidVer;
        }
    }
}
