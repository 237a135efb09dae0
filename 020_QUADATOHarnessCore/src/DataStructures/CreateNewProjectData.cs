/*
 * Mutable property bag for creating a project; the empty constructor sets nothing, so
 * ProjectVariants stays null until a list is assigned.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.DataStructures
{
    public class CreateNewProjectData
    {      
        public string ProjectName { get; set; }
        public string ProjectLocation { get; set; }
        public string LibraryConnection { get; set; }
        public List<string> ProjectVariants { get; set; }

        public CreateNewProjectData()
        {

        }

    }
}
