/*
 * Gives Function a nested DMClassId enum whose InternalTypeId is 17.
 */
namespace Quadato.DorvaLix.DataModel
{
public partial class Function
{
    protected internal enum DMClassId
    {
        InternalTypeId = 17, // 0x00000011
    }
}
}
