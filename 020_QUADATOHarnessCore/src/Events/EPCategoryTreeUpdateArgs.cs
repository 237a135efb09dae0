/*
 * Event argument pairing a category with part information for a category tree update; Data stays
 * empty because the parameterless base constructor is used.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Events
{
    public class EPCategoryTreeUpdateArgs : EPEventArg
    {
        public Category Category{ get; set; }
        public PartNameGuidVerCat PartInfo{ get; set; }
        
        public EPCategoryTreeUpdateArgs(Category category, PartNameGuidVerCat partInfo): base()
        {
            PartInfo = partInfo;
            Category = category ;
        }
    }
}
