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
    /// Class providing replace features for the labels.
    /// </summary>
    [CommandRecord("ReplaceLabels")]
    public class CmdD3DReplaceLabels : CmdD3DReplaceControlPointsR
    {
       
        /// <summary>
        /// Constructor of the replace command for the labels.
        /// </summary>
        /// <param name="org">currently used organizer</param>
        /// <param name="bmk">list of bookmarks of the selected components to be replaced</param>
        public CmdD3DReplaceLabels(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk, new CategoryType[] { CategoryType.Label }) { }

        /// <summary>
        /// Constructor of the label replace command.
        /// </summary>
        public CmdD3DReplaceLabels(){}

        /// <summary>
        /// Custom label text is carried over in the base batch, because this command places labels
        /// through CmdD3DPlaceLabelR.
        /// </summary>
        protected override BaseRecordableCommand CreateReplaceCommand()
        {
            return new CmdD3DPlaceLabelR(_org, _bookmarks)
            {
                HandleTreeviewUpdate = HandleTreeviewUpdate
            };
        }
        protected override IEnumerable<BaseOccurrence> GetCreatedOccurrences()
        {
            // Only finished label placements are reported as created occurrences.
            return _finishedCmds.OfType<CmdD3DPlaceLabelR>().Select(c => c.CreatedOccurrence);
        }

        /// <summary>
        /// Method to check wether a bookmark to be selected for replace is allowed or not.
        /// </summary>
        /// <param name="oldOccurrence">occurrence to be replaced</param>
        /// <param name="newPart">occurrenct to be used as replace part</param>
        /// <returns>true if replacement allowed</returns>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            // Only LABEL occurrences qualify, and newPart is ignored. Library choice is limited by
            // the LABEL category.
            if (oldOccurrence.Type == OCC_TYPE.wLABEL)
            {
                return true;
            }
            return false;
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The LABEL category is restored by the two-argument constructor, so the clone keeps
            // the same filter.
            return new CmdD3DReplaceLabels(_org, _bookmarks);
        }

        protected override string CsdGuidVer
        {
            get
            {
                return "csdGuidReplaceLabel";
            }
        }
    }
}
