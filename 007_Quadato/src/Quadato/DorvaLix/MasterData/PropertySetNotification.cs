// The notification a property list sends its object before and after a property is set.
namespace Quadato.DorvaLix.MasterData
{
    public delegate void PropertySetNotification();
}
