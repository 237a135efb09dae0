/*
 * Auto-routes every OccWire occurrence in the organizer, with the base class filtering the
 * candidates and running the routing.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public class CmdD3DAutoRouteWires : CmdD3DAutoRouteBase
   {
      public CmdD3DAutoRouteWires(FlexBaseOrganizer org) : base(org)
      {
      }

      protected override IEnumerable<OccControlPath> GetPathsForRouting() => Designer.GetOrganizerOccurrences<OccWire, OccWire>();
   }
}
