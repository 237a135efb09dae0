using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Extensions
{
    public static class OccNodeExtensions
    {
        /// <summary>
        /// Util method to determine if given node has shielded edges connected
        /// </summary>
        public static bool HasShieldParent(this OccNode node)
        {
            return node.GetCableSubpart() is OccCablesShieldGraph occShieldedGraph ? occShieldedGraph.CanTransformToConductive() : false;
        }
    }
}
