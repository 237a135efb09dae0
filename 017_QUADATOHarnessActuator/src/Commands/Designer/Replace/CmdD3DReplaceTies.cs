using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// Class providing replace features for the ties.
    /// </summary>
    [CommandRecord("ReplaceTies")]
    public class CmdD3DReplaceTies : CmdD3DReplaceControlPointsR
    {
        /// <summary>
        /// Constructor of the replace command for the ties.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        public CmdD3DReplaceTies(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk, new CategoryType[] { CategoryType.Tie }) { }

        /// <summary>
        /// Constructor of the ties replace command.
        /// </summary>
        public CmdD3DReplaceTies()
        {
        }

        /// <summary>
        /// Ties keep the tree view handling of this command, but no link dialog setting is passed
        /// on.
        /// </summary>
        protected override BaseRecordableCommand CreateReplaceCommand()
        {
            // The new tie is placed with the original bookmarks, so the recorded selection is
            // reused.
            return new CmdD3DPlaceTieR(_org, _bookmarks)
            {
                HandleTreeviewUpdate = HandleTreeviewUpdate
            };
        }

        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Created ties are collected only from finished tie placement subcommands.
            return _finishedCmds.OfType<CmdD3DPlaceTieR>().Select(c => c.CreatedOccurrence);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The categories are fixed by the constructor to PLUGGABLE_CP, so cloning does not
            // need to pass them.
            return new CmdD3DReplaceTies(_org, _bookmarks);
        }

        /// <summary>
        /// Method to check wether a bookmark to be selected for replace is allowed or not.
        /// </summary>
        /// <param name="oldOccurrence">occurrence to be replaced</param>
        /// <param name="newPart">occurrenct to be used as replace part</param>
        /// <returns>true if replacement allowed</returns>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // A tie passes (the factories give this command the ties, OccTie), and newPart is
            // ignored. Library choice is limited only by the Tie category.
            if (oldOccurrence.Type == OCC_TYPE.wTIE)
            {
                return true;
            }
            return false;
        }

        protected override string CsdGuidVer
        {
            get
            {
                return "csdGuidReplaceTie";
            }
        }
    }
}
