namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands.AttachedParts
{
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;

    /// <summary>
    /// Class representing a command for replacing cavity plugs in multi cores.
    /// </summary>
    public class CmdD3DPlaceCavityPlugDynamic : CmdD3DPlaceCavityPlugR
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceCavityPlugDynamic"/> class.
        /// </summary>
        /// <param name="organizer">The organizer interface for designer.</param>
        /// <param name="partGuidVer">The GUIDVer legpart.</param>
        /// <param name="parentOcc">Parent Occurrence where this part shoulb be added.</param>
        /// <param name="linkType">Type of link which should be done.</param>
        public CmdD3DPlaceCavityPlugDynamic(FlexBaseOrganizer organizer, GUIDVer partGuidVer, BaseOccurrence parentOcc, LinkType linkType)
            : base(organizer, null, false)
        {
            // The part and the target come from the caller, so no bookmarks are needed and the
            // base gets null.
            this.PartGuidVer = partGuidVer;
            this.OccToReplace = parentOcc;
            this._linkType = linkType;
            // The caller supplies the link type, so the link dialog is switched off.
            this._showLinkDialog = false;
        }
    }
}
