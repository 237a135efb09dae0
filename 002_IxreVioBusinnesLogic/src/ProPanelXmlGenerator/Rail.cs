/*
 * A rail with its name, origin name, the functions to place on it and a structure filter; the
 * constructor starts with an empty filter, so it is non-null unless replaced later.
 */
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class Rail
    {
        public string Name { get; private set; }
        public string OriginName { get; set; }
        public List<PlacableFunction> PlacableFunctions { get; private set; }
        public StructureCriteriaFilter FilteringCriteria { get; set; }

        public Rail(string name, string originName, List<PlacableFunction> placableFunctions)
        {
            Name = name;
            OriginName = originName;
            PlacableFunctions = placableFunctions;
            FilteringCriteria = new StructureCriteriaFilter();
        }
    }
}
