using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Class providing replace features for the AttachedParts.
    /// </summary>
    [CommandRecord("ReplaceAttachedParts")]
    public class CmdD3DReplaceAttachedPartsR : CmdD3DReplaceAttachedPartsBaseR
    {
        /// <summary>
        /// Constructor of the replace command for the AttachedParts.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        public CmdD3DReplaceAttachedPartsR(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk, new CategoryType[] { CategoryType.CustomAttached })
        {
        }
        /// <summary>
        /// Method to check wether a bookmark to be selected for replace is allowed or not.
        /// </summary>
        /// <param name="oldOccurrence">occurrence to be replaced</param>
        /// <param name="newPart">occurrenct to be used as replace part</param>
        /// <returns>true if replacement allowed</returns>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Only custom attached parts pass; newPart is not examined, so any chosen
            // library part may replace one. The CustomAttached category passed in the constructor
            // limits which library parts are offered.
            if (oldOccurrence.Type == OCC_TYPE.wCUSTOM_ATTACHED) return true;
            return false;
        }

        /// <summary>
        /// Constructor of the replace command for the AttachedParts.
        /// </summary>
        public CmdD3DReplaceAttachedPartsR()
        {

        }
    }
}
