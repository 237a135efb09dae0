/*
 * Adds a persisted P8 description, gender and type to ItemID, with gender and type defaulting to 1
 * and 103; none of them has a property.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems
{
    [SerializedClass("import_p8itemID")]
    public class Obsolete_P8ItemID : ItemID
    {
        [Serialized("p8itemID_p8description")]
        protected string _p8Description;

        [Serialized("p8gend")]
        private int _p8Gender = 1;

        [Serialized("p8type")]
        private int _p8Type = 103;
    }
}
