// The routed connection (006's topology service hands them out): a connection
// of its own type id (RoutedConnection), read and written through its property list.
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel.Topology
{
    /// <summary>A connection that a route of the topology carries.</summary>
    public class RoutedConnection : Connection
    {
        public RoutedConnection()
        {
        }

        public RoutedConnectionPropertyList Properties => (RoutedConnectionPropertyList)(this.properties ?? this.createPropertyList());

        internal static new ushort getStaticTypeId()
        {
            return (ushort)InternalTypeIds.TypeIds.RoutedConnection;
        }

        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutedConnection, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            RoutedConnectionPropertyList list = new RoutedConnectionPropertyList(this);
            this.properties = list;
            return list;
        }
    }
}
