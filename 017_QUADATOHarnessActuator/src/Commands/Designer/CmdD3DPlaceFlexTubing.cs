/*
 * Places flex tubing. The constructor forwards its arguments to CmdD3DPlaceSFPBase with
 * CategoryType.FlexTube, and the class overrides one base flag.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Drawing.Drawing2D;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    /// Flex tubing 3D command
    /// </summary>
    public class CmdD3DPlaceFlexTubing : CmdD3DPlaceSFPBase {

        /// <summary>
        /// Instantiates a new command
        /// </summary>
        /// <param name="org"></param>
        /// <param name="bookmarks"></param>
        /// <param name="part"></param>
        public CmdD3DPlaceFlexTubing(FlexBaseOrganizer org,
                                        BookmarkList bookmarks, GUIDVer part, CmdRunEnv environment)
            : base(org, bookmarks, CategoryType.FlexTube, part, environment) {
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            // Builds a fresh command from the base's Designer, bookmarks, part and environment, so
            // a repeat places the same part without this run's state.
            return new CmdD3DPlaceFlexTubing(Designer,
                            _bookmarks, PartGuidVer, RuntimeEnvironment);
        }


        /// <summary>
        /// Sets the base's ShowPathRadiusAction flag to false for this category; the other
        /// placement commands in this document keep the base's value.
        /// </summary>
        protected override bool ShowPathRadiusAction => false;
    }
}
