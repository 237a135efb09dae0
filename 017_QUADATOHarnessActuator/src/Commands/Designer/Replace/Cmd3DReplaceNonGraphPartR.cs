/*
 * Replaces an encapsulated part by reusing the attached-parts replace flow, limited to every
 * non-graphical category type. The new part is placed by a non-graphical place command that skips
 * placing validation.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Extensions;


namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    [CommandRecord("ReplaceEncapsulatedPart")]
    public class Cmd3DReplaceNonGraphPartR : CmdD3DReplaceAttachedPartsBaseR
    {
        public Cmd3DReplaceNonGraphPartR() { }

        public Cmd3DReplaceNonGraphPartR(FlexBaseOrganizer org, BookmarkList bmk) :
            base(org, bmk, CategoryTypeExtension.GetAllNonGraphicalTypes().ToArray())
        { }

        protected override BaseRecordableCommand CreateReplaceCommand()
        {
            // The place command skips the placing validation (as the other replace commands do) so it places the new part in place of
            // the old one.
            return new CmdD3DPlaceNonGraphPartR(_org, _bookmarks, ignorePlacingValidation: true);
        }
    
        /// <summary>
        /// Only the old occurrence's type decides the result. newPart is not checked, so any part
        /// passes as long as the occurrence is a BaseEncapsulatedOcc.
        /// </summary>
        public override bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart)
        {
            return oldOccurrence is BaseEncapsulatedOcc;
        }

        /// <summary>
        /// This uses the same type test as IsReplaceble, so only encapsulated occurrences can be
        /// picked.
        /// </summary>
        public override bool CanSelect(BaseOccurrence occ)
        {
            return occ is BaseEncapsulatedOcc;
        }
    }
}
