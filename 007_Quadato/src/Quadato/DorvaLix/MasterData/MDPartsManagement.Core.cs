// The parts of MDPartsManagement that no file holds: the host's parts database, and the items selected in its parts
// management (the host stand-in shows no parts management, so none is selected).
namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartsManagement
    {
        /// <summary>Opens the parts database the host works with.</summary>
        public MDPartsDatabase OpenDatabase()
        {
            return MDPartsDatabase.Open();
        }

        public MDPartsDatabaseItem[] GetSelectedPartDatabaseItems(bool bIncludeSubItems)
        {
            return new MDPartsDatabaseItem[0];
        }
    }
}
