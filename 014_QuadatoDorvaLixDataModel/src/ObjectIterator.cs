/*
 * Holds the result of running a filter part for one type id. The constructor and the Condition
 * setter both call Process, which stores Part.Collection(id) in result. Count reads its value from
 * a native call on that result, and Position starts at 0 until Reset is called.
 */
using Quadato.DorvaLix.DataModel.Filters;
using NativeLayouts;

namespace Quadato.DorvaLix.DataModel;

internal class ObjectIterator
{
    private Part filter;

    private unsafe OpaqueBlock14* result;

    private int position;

    private ushort id;

    internal unsafe ObjectIterator(ushort id, Part filter)
    {
        this.filter = filter;
        result = null;
        this.id = id;
        // With a null filter, nothing runs and result stays null until Condition is set.
        if (filter != null)
        {
            Process();
        }
    }

    public Part Condition
    {
        set
        {
            filter = value;
            // Each new condition replaces result with a fresh collection; position is left
            // unchanged.
            Process();
        }
    }

    public unsafe int Count => (int)Module.tzz(result);

    public int Position => position;

    public void Reset()
    {
        position = 0;
    }

    private unsafe void Process()
    {
        result = filter.Collection(id);
    }
}
