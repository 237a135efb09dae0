/*
 * Pairs a list of project structures with a map from each structure to its filter property. Both
 * are the caller's instances, stored by reference, and only the class itself can replace them.
 */
namespace IxreVio.Common.QuadatoService
{
    using System.Collections.Generic;
    using Connector.ProPanelFilter;

    public class ProPanelFilterData
    {
        public ProPanelFilterData(List<IProjectStructure> structures, Dictionary<ProjectStructure, IStructurefFilterProperty> structureValues)
        {
            this.Structures = structures;
            this.StructureValues = structureValues;
        }

        public List<IProjectStructure> Structures { get; private set; } 
        public Dictionary<ProjectStructure, IStructurefFilterProperty> StructureValues { get; private set; }        
    }
}
