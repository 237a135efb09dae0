/*
 * Auto-routes cables: the candidates are the organizer's OccCable and OccCableAH occurrences, each
 * viewed as an OccControlPath and concatenated, and the base class does the filtering and routing.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
   public class CmdD3DAutoRouteCables : CmdD3DAutoRouteBase
   {
      public CmdD3DAutoRouteCables(FlexBaseOrganizer org) : base(org)
      {
      }

      protected override IEnumerable<OccControlPath> GetPathsForRouting() 
         => Designer.GetOrganizerOccurrencesIs<OccCable, OccControlPath>()
            .Concat(Designer.GetOrganizerOccurrencesIs<OccCableAH, OccControlPath>());
   }
}
