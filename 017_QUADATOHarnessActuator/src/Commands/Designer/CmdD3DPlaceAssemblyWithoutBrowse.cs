/*
 * Places an assembly whose sorted occurrences already exist, so nothing is browsed. The
 * constructor stores the given set and derives PartGuidVer from its occurrence's library ID and
 * version. CreateOccurrences then returns that same set instead of building a new one from the
 * library. As a cable subcommand, it describes itself with a localized start or end text that
 * includes the assembly name.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.Constants;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    [CommandRecord("placeMappedAsm")]
    public class CmdD3DPlaceAssemblyWithoutBrowse : CmdD3DPlaceAssemblyR, CmdD3DPlaceCableBase.ICableSubcmdDescription
    {
        #region Constructors
        /// <summary>
        /// Bookmarks are passed as null.
        /// </summary>
        public CmdD3DPlaceAssemblyWithoutBrowse(FlexBaseOrganizer org, SortedOccsAssembly sortedAssembly)
            : base(org, null)
        {
            _occs = sortedAssembly;
            PartGuidVer = new GUIDVer(_occs.Occurrence.LibID, _occs.Occurrence.LibVersion);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Clone returns null for this command.
        /// </summary>
        public override object Clone() { return null; }
        protected override SortedOccurrences CreateOccurrences() => _occs;
        public string GetDescription(OccCablesSubpartGraph.SIDE side)
        {
            // Right selects the end text, and any other side the start text.
            var idxStr = side == OccCablesSubpartGraph.SIDE.Right
                ? Singleton<LRS>.Instance["Commands", "csdForkedConnEnd", "ConnE{0}"]
                : Singleton<LRS>.Instance["Commands", "csdForkedConnStart", "ConnS{0}"];
            // The assembly name fills the {0} placeholder.
            return string.Format(idxStr, Assembly.Name);
        }
        #endregion
    }//class
}//namespace
