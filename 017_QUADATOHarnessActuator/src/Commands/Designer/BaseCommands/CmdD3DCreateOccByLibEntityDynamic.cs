/*
 * Creates an occurrence through the designer's occurrence factory from a library part. The part is
 * given by GUID and version, either directly or taken from a library entity, together with a link
 * type.
 */
using System;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public class CmdD3DCreateOccByLibEntityDynamic : CmdD3DBaseCreateOccDynamic
    {
        GUIDVer _gv;
        LinkType _lType;
        /// <summary>
        /// Never set in this class, so it stays false unless a descendant assigns it.
        /// </summary>
        protected bool _showPartsDialog;

        public CmdD3DCreateOccByLibEntityDynamic(FlexDesigner designer, LibEntity libEnt, LinkType linkType)
            : this(designer, libEnt.GuidVer, linkType)
        {
        }

        public CmdD3DCreateOccByLibEntityDynamic(FlexDesigner designer, GUIDVer guidver, LinkType linkType)
            : base(designer)
        {
            _gv = guidver;
            _lType = linkType;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            return CreateOccurrenceFromLibrary();
        }

        protected SortedOccurrences CreateOccurrenceFromLibrary()
        {
            // Passes the flag as the dialog argument and false for encapsulation, so the part is
            // never created encapsulated by this call.
            return Designer.OccurrenceFactory.CreateOccurrenceFromLibrary(_gv.GUID, _gv.Version, Designer, _showPartsDialog, _lType, false);
        }
    }
}
