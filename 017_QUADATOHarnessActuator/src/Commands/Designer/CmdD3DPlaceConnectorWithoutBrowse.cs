/*
 * Places a connector from an already built SortedOccsConnector. CreateOccurrences hands back that
 * same object instead of making new occurrences, and the part id and version come from its
 * occurrence. The command also describes itself as the start or end connector of a forked cable.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;

using OccsC = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesSubpartGraph;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    [CommandRecord("placeMappedConn")]
    public class CmdD3DPlaceConnectorWithoutBrowse : CmdD3DPlaceConnectorR, CmdD3DPlaceCableBase.ICableSubcmdDescription
    {
        public CmdD3DPlaceConnectorWithoutBrowse(FlexBaseOrganizer organizer, SortedOccsConnector sortedConn)
            : base(organizer, null)
        {
            _occs = sortedConn;
            // The part identity is read from the supplied occurrence's library id and version, so
            // no part needs to be chosen.
            PartGuidVer = new GUIDVer(_occs.Occurrence.LibID, _occs.Occurrence.LibVersion);
        }

        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// With skipOccDispose true, _occs is cleared while base.Break runs, so the base finds no
        /// occurrences. It is then restored, so the command still holds them afterwards.
        /// </summary>
        public void Break(bool skipOccDispose)
        {
            SortedOccurrences oldOccs = _occs;
            if (skipOccDispose)
                _occs = null;
            base.Break();
            if (skipOccDispose)
                _occs = oldOccs;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            return _occs;
        }
        
        public string GetDescription(OccsC.SIDE side)
        {
            string res;
            // The Right side picks the connector-end text and any other side the start text. The
            // connector's name fills {0} in either.
            if (side == OccsC.SIDE.Right)
                res = LRS.Instance["Commands", "csdForkedConnEnd", "ConnE{0}"];
            else
                res = LRS.Instance["Commands", "csdForkedConnStart", "ConnS{0}"];

            return string.Format(res, Connector.Name);
        }
    }
}
