// The API's place commands for attached parts whose
// "Dynamic" form 017 lacks, made as 017's CmdD3DPlaceCavityPlugDynamic is: the part, the parent occurrence
// and the link type come from the caller, so no bookmarks and no link dialog.
namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands.AttachedParts
{
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.LibEntities.Enums;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;

    /// <summary>
    /// Places wire terminals of the given library part on the parent occurrence.
    /// </summary>
    public class CmdD3DPlaceWireTerminalDynamic : CmdD3DPlaceWireTerminalR
    {
        public CmdD3DPlaceWireTerminalDynamic(FlexBaseOrganizer organizer, GUIDVer partGuidVer, BaseOccurrence parentOcc, LinkType linkType)
            : base(organizer, null, false)
        {
            this.PartGuidVer = partGuidVer;
            this.OccToReplace = parentOcc;
            this._linkType = linkType;
            this._showLinkDialog = false;
        }
    }

    /// <summary>
    /// Places cavity seals of the given library part on the parent occurrence.
    /// </summary>
    public class CmdD3DPlaceCavitySealDynamic : CmdD3DPlaceCavitySealR
    {
        public CmdD3DPlaceCavitySealDynamic(FlexBaseOrganizer organizer, GUIDVer partGuidVer, BaseOccurrence parentOcc, LinkType linkType)
            : base(organizer, null, false)
        {
            this.PartGuidVer = partGuidVer;
            this.OccToReplace = parentOcc;
            this._linkType = linkType;
            this._showLinkDialog = false;
        }
    }

    /// <summary>
    /// Places custom attached parts of the given library part on the parent occurrence.
    /// </summary>
    public class CmdD3DPlaceCustomAttachedPartDynamic : CmdD3DPlaceCustomAttachedR
    {
        public CmdD3DPlaceCustomAttachedPartDynamic(FlexBaseOrganizer organizer, GUIDVer partGuidVer, BaseOccurrence parentOcc, LinkType linkType)
            : base(organizer, null, false)
        {
            this.PartGuidVer = partGuidVer;
            this.OccToReplace = parentOcc;
            this._linkType = linkType;
            this._showLinkDialog = false;
        }
    }

    /// <summary>
    /// Places multiple-pin seals of the given library part on the parent occurrence.
    /// </summary>
    public class CmdD3DPlaceMultipleSealDynamic : CmdD3DPlaceMultiplePinSealR
    {
        public CmdD3DPlaceMultipleSealDynamic(FlexBaseOrganizer organizer, GUIDVer partGuidVer, BaseOccurrence parentOcc, LinkType linkType)
            : base(organizer, null, false)
        {
            this.PartGuidVer = partGuidVer;
            this.OccToReplace = parentOcc;
            this._linkType = linkType;
            this._showLinkDialog = false;
        }
    }
}
