/*
 * Filter part that matches by a numeric type id in tid. FindTypeId derives that id from a
 * DataModel class by reflection. The part reports its own collection, and managed release forwards
 * to the unmanaged one.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel.Filters;

internal partial class Type : Part
{
    private unsafe cr* bq;

    private ushort tid;

    private void ReleaseManaged()
    {
        // Both dispose paths end in ReleaseUnmanaged.
        ReleaseUnmanaged();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasCollection()
    {
        return true;
    }

    private static ushort FindTypeId(System.Type DMClass)
    {
        // Builds a nested-type name such as Quadato.DorvaLix.DataModel.E3D.Cabinet+DMClassId,
        // because + is the separator Type.GetType expects for nested types. For Cabinet this
        // resolves to 179.
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(DMClass.FullName);
        stringBuilder.Append("+");
        stringBuilder.Append("DMClassId");
        System.Type type = System.Type.GetType(stringBuilder.ToString());
        // Type.GetType without an assembly qualifier returns null on a miss, so a class lacking a
        // nested DMClassId gets the ArgumentException.
        if (type == null)
        {
            throw new ArgumentException($"This is not a DataModel class.");
        }

        // Enum.Parse throws if the enum has no InternalTypeId member. The D format gives the
        // decimal text, which is parsed back and narrowed to ushort.
        object value = Enum.Parse(type, $"InternalTypeId");
        return (ushort)Convert.ToInt32(Enum.Format(type, value, $"D"), 10);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                ReleaseManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                ReleaseUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
