/*
 * Places a loom by forwarding the organizer, bookmarks, part and run environment to
 * CmdD3DPlaceSFPBase with CategoryType.Loom.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Drawing.Drawing2D;
using QUADATO.Harness.Graphics.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    /// Creates a loom and allows to configure it
    /// </summary>
    public class CmdD3DPlaceLoom : CmdD3DPlaceSFPBase {
        /// <summary>
        /// Instantiates a new command
        /// </summary>
        /// <param name="org"></param>
        /// <param name="bookmarks"></param>
        /// <param name="part"></param>
        public CmdD3DPlaceLoom(FlexBaseOrganizer org,
                BookmarkList bookmarks, GUIDVer part, CmdRunEnv environment)
            : base(org, bookmarks, CategoryType.Loom, part, environment) {
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            // Clone rebuilds the command from the base's Designer, bookmarks, part and
            // environment, so a repeat places the same loom part from a clean state; the category
            // is fixed by the constructor.
            return new CmdD3DPlaceLoom(Designer, _bookmarks, PartGuidVer, RuntimeEnvironment);
        }

    }
}
