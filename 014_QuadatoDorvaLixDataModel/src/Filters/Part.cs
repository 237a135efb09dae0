/*
 * Base for the filter parts. The & and | operators combine two parts into PartsConnection nodes,
 * building a tree. By default a part reports no collection of its own, and Collection(id) routes
 * to Filter(id, null). The base Filter raises a native exception instead of returning a block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel.Filters;

internal class Part : IDisposable
{
    public Part()
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public static Part operator &(Part f, Part s)
    {
        // C# gives & higher precedence than |, so a & b | c builds OR(AND(a, b), c).
        return new PartsConnection(f, s, PartsConnection.Operator.AND);
    }

    public static Part operator |(Part f, Part s)
    {
        return new PartsConnection(f, s, PartsConnection.Operator.OR);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal virtual bool HasCollection()
    {
        return false;
    }

    internal virtual unsafe OpaqueBlock14* Collection(ushort id)
    {
        // Collection is Filter called with a null source block.
        return Filter(id, null);
    }

    internal virtual unsafe OpaqueBlock14* Filter(ushort id, OpaqueBlock14* source)
    {
        Module._CxxThrowException(null, null);
        return null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        // The managed branch runs, and the object is then excluded from finalization.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
