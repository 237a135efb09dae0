/*
 * Grommet-category leading part that is counted, since IsNotCountable returns false.
 */
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Grommet_LD : LeadingPart
    {
        public override CategoryType CategoryType
        {
            get { return CategoryType.Grommet; }
        }

        public override bool IsNotCountable()
        {
            return false;
        }
    }
}
