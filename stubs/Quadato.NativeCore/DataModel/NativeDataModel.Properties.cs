// Stand-in for the platform's native core: property values, property descriptors and property lists of the data
// model. Handles are passed as plain pointers: the managed API casts its own native types.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeDataModel
{
    /// <summary>Allocates a zeroed native block.</summary>
    public static void* Allocate(ulong nSize)
    {
        IntPtr p = Marshal.AllocHGlobal((int)Math.Max(nSize, 8uL));
        byte* b = (byte*)p.ToPointer();
        for (ulong i = 0; i < Math.Max(nSize, 8uL); i++)
        {
            b[i] = 0;
        }
        return b;
    }

    public static void Free(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    // ---- property values ----

    /// <summary>Constructs an empty property value in the block.</summary>
    public static void* ConstructPropertyValue(void* p)
    {
        NativeHandle.Attach(p, new PropertyValueState());
        return p;
    }

    public static void DestroyPropertyValue(void* p)
    {
        NativeHandle.Detach(p);
    }

    public static PropertyValueState Value(void* p)
    {
        return NativeHandle.Get<PropertyValueState>(p);
    }

    public static void SetPropertyValueEntry(void* p, int index, object value)
    {
        Value(p).Entries[index] = value;
    }

    public static object GetPropertyValueEntry(void* p, int index)
    {
        object value;
        Value(p).Entries.TryGetValue(index, out value);
        return value;
    }

    public static int GetPropertyValueCount(void* p)
    {
        return Value(p).Entries.Count;
    }

    public static int GetPropertyValueHighestIndex(void* p)
    {
        int highest = 0;
        foreach (int index in Value(p).Entries.Keys)
        {
            highest = Math.Max(highest, index);
        }
        return highest;
    }

    public static void CopyPropertyValueEntry(void* from, int fromIndex, void* to, int toIndex)
    {
        object value;
        if (Value(from).Entries.TryGetValue(fromIndex, out value))
        {
            Value(to).Entries[toIndex] = value;
        }
        else
        {
            Value(to).Entries.Remove(toIndex);
        }
    }

    /// <summary>Copies all entries (bAll) or the plain value only.</summary>
    public static void CopyPropertyValue(void* from, void* to, bool bAll)
    {
        PropertyValueState target = Value(to);
        target.Entries.Clear();
        foreach (KeyValuePair<int, object> entry in Value(from).Entries)
        {
            if (bAll || entry.Key == 0)
            {
                target.Entries[entry.Key] = entry.Value;
            }
        }
    }

    // ---- property descriptors: the id a descriptor names ----

    public static EPropDescr* NewPropDescr(ushort id)
    {
        return NativeHandle.New<EPropDescr>(id);
    }

    public static void DeletePropDescr(void* p)
    {
        NativeHandle.Delete(p);
    }

    public static ushort GetPropDescrId(void* p)
    {
        return (ushort)NativeHandle.Get<object>(p);
    }

    // ---- property lists ----

    public static EPropertyList* NewPropertyList()
    {
        return NativeHandle.New<EPropertyList>(new PropertyListState());
    }

    public static void DeletePropertyList(void* p)
    {
        NativeHandle.Delete(p);
    }

    public static PropertyListState List(void* p)
    {
        return NativeHandle.Get<PropertyListState>(p);
    }

    /// <summary>
    /// Writes a property: index -1 replaces all its values with those of the value, another index replaces that
    /// entry with the value's plain value. An empty value removes what it replaces.
    /// </summary>
    public static void SetPropertyValue(void* list, ushort id, int index, void* value)
    {
        PropertyListState state = List(list);
        PropertyValueState before;
        state.Values.TryGetValue(id, out before);
        if (state.Project != null)
        {
            state.Project.Log(new UndoRecord { List = state, Id = id, Before = before == null ? null : before.Clone() });
        }
        PropertyValueState source = Value(value);
        if (index < 0)
        {
            state.Values[id] = source.Clone();
            return;
        }
        PropertyValueState target = before == null ? new PropertyValueState() : before.Clone();
        object plain;
        if (source.Entries.TryGetValue(0, out plain))
        {
            target.Entries[index] = plain;
        }
        else
        {
            target.Entries.Remove(index);
        }
        state.Values[id] = target;
    }

    /// <summary>Reads a property into the value: index -1 all its values, another index that entry as a plain value.</summary>
    public static void GetPropertyValue(void* list, ushort id, int index, void* value)
    {
        PropertyValueState target = Value(value);
        target.Entries.Clear();
        PropertyValueState stored;
        if (!List(list).Values.TryGetValue(id, out stored))
        {
            return;
        }
        if (index < 0)
        {
            foreach (KeyValuePair<int, object> entry in stored.Entries)
            {
                target.Entries[entry.Key] = entry.Value;
            }
            return;
        }
        object plain;
        if (stored.Entries.TryGetValue(index, out plain))
        {
            target.Entries[0] = plain;
        }
    }

    public static bool HasPropertyValue(void* list, ushort id)
    {
        PropertyValueState stored;
        return List(list).Values.TryGetValue(id, out stored) && stored.Entries.Count > 0;
    }

    public static void CopyPropertyList(void* from, void* to, bool bOverwrite)
    {
        PropertyListState target = List(to);
        foreach (KeyValuePair<ushort, PropertyValueState> entry in List(from).Values)
        {
            if (bOverwrite || !target.Values.ContainsKey(entry.Key))
            {
                target.Values[entry.Key] = entry.Value.Clone();
            }
        }
    }
}

public static unsafe partial class NativeDataModel
{
    /// <summary>Whether the list holds every value the wanted list holds (same property, same entries).</summary>
    public static bool ListContains(EPropertyList* list, EPropertyList* wanted)
    {
        PropertyListState have = List(list);
        foreach (System.Collections.Generic.KeyValuePair<ushort, PropertyValueState> entry in List(wanted).Values)
        {
            PropertyValueState value;
            if (have == null || !have.Values.TryGetValue(entry.Key, out value))
            {
                return false;
            }
            foreach (System.Collections.Generic.KeyValuePair<int, object> wantedEntry in entry.Value.Entries)
            {
                object haveEntry;
                if (!value.Entries.TryGetValue(wantedEntry.Key, out haveEntry) || !object.Equals(haveEntry, wantedEntry.Value))
                {
                    return false;
                }
            }
        }
        return true;
    }
}
