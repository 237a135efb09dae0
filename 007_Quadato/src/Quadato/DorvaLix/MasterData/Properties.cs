// The property ids of the master data's objects, one enum per object class, all in one id space
// (MDAnyPropertyId holds any of them). No file names a member, so none is listed; an id is given by its number.
namespace Quadato.DorvaLix.MasterData
{
    public class Properties
    {
        public enum MDPartsDatabaseItem
        {
        }

        public enum MDSymbolLibrary
        {
        }

        public enum MDSymbol
        {
        }

        public enum MDSymbolVariant
        {
        }
    }
}
