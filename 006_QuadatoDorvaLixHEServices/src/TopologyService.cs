/*
 * Provides a disposable topology service with an empty disposal hook and a deprecated
 * GetConnecions, which returns the CollectConnections result for the same project and objects
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Topology;

namespace Quadato.DorvaLix.HEServices
{
    public partial class TopologyService : IDisposable
    {
        public TopologyService()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        [Obsolete("This method has been deprecated. Please use TopologyService::CollectConnections instead.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public RoutedConnection[] GetConnecions(Project pProject, System.Collections.Generic.ICollection<StorableObject> colObjects)
        {
            // Both arguments pass straight through, so the results match CollectConnections
            // exactly.
            return CollectConnections(pProject, colObjects);
        }
    }
}
