/*
 * Gives Placement3D a nested DMClassId enum whose InternalTypeId is 160.
 */
namespace Quadato.DorvaLix.DataModel.E3D
{
public partial class Placement3D
{
    protected internal enum DMClassId
    {
        InternalTypeId = 160, // 0x000000A0
    }
}
}
