using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    /// <summary>
    /// Contains methods practically for retrieving sub entities of a Cable
    /// </summary>
    public static class CableEntUtilities
    {
        /// <summary>
        /// Get all cable sub entities regarding with their IDs, taken from Cable
        /// </summary>
        /// <param name="cable">This cable</param>
        /// <returns>A map of L.ID and the sub entity</returns>
        public static Dictionary<string, CableEntity> GetCableSubEntities(this Cable cable)
        {
            // Keys are the sub entity IDs; the map is empty when the cable has no children.
            var subCableEntitiesMap = new Dictionary<string, CableEntity>();
            // Duplicate IDs among the flattened children make Add throw, so IDs are expected to be
            // unique within one cable.
            var subCableEntities = cable.ChildrenEntitiesFlattened().ToList();
            foreach (CableEntity subCableEntity in subCableEntities)
                subCableEntitiesMap.Add(subCableEntity.ID, subCableEntity);
            return subCableEntitiesMap;
        }
    }
}
