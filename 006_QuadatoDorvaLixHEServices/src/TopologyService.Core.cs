// The worker of the topology service: collecting the project's routed connections over the
// topology's routes and segments is done by the host, whose routing the native-core stand-in does not hold: it refuses.
using System;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Topology;

namespace Quadato.DorvaLix.HEServices
{
  public partial class TopologyService
  {
    /// <summary>The routed connections of the objects in the project: the stand-in holds no routing and refuses.</summary>
    public RoutedConnection[] CollectConnections(Project pProject, ICollection<StorableObject> colObjects)
    {
      throw new NotSupportedException("The host's routing of connections is not available.");
    }
  }
}
