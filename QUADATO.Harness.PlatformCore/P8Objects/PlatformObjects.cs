// What a platform project yields when it is read (021 PlatformProjectLoader): its
// functions and connections.
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    public class PlatformObjects
    {
        public List<Function> Functions { get; } = new List<Function>();

        public List<Connection> Connections { get; } = new List<Connection>();

        /// <summary>
        /// The functions that carry a function definition (the kinds this program can place), then every
        /// connection.
        /// </summary>
        public IEnumerable<P8ObjectBase> GetAllObjects() => Functions.Cast<P8ObjectBase>().Concat(Connections);

        public P8ObjectBaseList GetAllSupportedFunctionsAndConnections() =>
            new P8ObjectBaseList(Functions.Where(f => f.FunctionDefinition != null).Cast<P8ObjectBase>().Concat(Connections));
    }
}
