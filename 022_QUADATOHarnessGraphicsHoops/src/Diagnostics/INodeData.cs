/*
 * Contract for a node that carries a HOOPS Key as its data.
 */
using QUADATO.Harness.Hoops;

namespace QUADATO.Harness.Graphics.Hoops.Diagnostics
{
   internal interface INodeData
   {
      Key Data { get; }
   }
}
