/*
 * Places a braided sleeve. The constructor only fixes the category to CategoryType.BraidedSleeve
 * and forwards the organizer, bookmarks, part and run environment to CmdD3DPlaceSFPBase, which
 * does the actual placement.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Drawing.Drawing2D;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    /// Braided sleeve 3D command
    /// </summary>
    public class CmdD3DPlaceBraidedSleeve : CmdD3DPlaceSFPBase {

        /// <summary>
        /// Instantiates a new command
        /// </summary>
        /// <param name="org"></param>
        /// <param name="bookmarks"></param>
        /// <param name="part"></param>
        public CmdD3DPlaceBraidedSleeve(FlexBaseOrganizer org,
                                        BookmarkList bookmarks, GUIDVer part, CmdRunEnv environment)
            : base(org, bookmarks, CategoryType.BraidedSleeve, part, environment) {
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            // Builds a fresh command from the base's Designer, bookmarks, part and environment. A
            // repeat therefore places the same part again, with none of this run's state carried
            // over.
            return new CmdD3DPlaceBraidedSleeve(Designer,
                            _bookmarks, PartGuidVer, RuntimeEnvironment);
        }
    }
}
