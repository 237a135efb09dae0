// Stand-in for the platform's native core: the functions of the master data (parts databases, their items and
// transactions, property lists and values) that the managed MasterData API calls. Native objects are blocks whose
// first slot holds a handle to their state (see NativeHandle and MasterDataState.cs).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.MasterData;
using Quadato.NativeCore.MasterData;

public static unsafe class NativeMasterData
{
    private static readonly Dictionary<string, MDDatabaseState> s_databases = new Dictionary<string, MDDatabaseState>(StringComparer.OrdinalIgnoreCase);

    public static void* Allocate(ulong nSize)
    {
        void* p = Marshal.AllocHGlobal((IntPtr)(long)Math.Max(nSize, 8UL)).ToPointer();
        *(long*)p = 0L;
        return p;
    }

    public static void Free(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    /// <summary>Copy of a native value that holds only a handle to its state: the target then holds the same state.</summary>
    public static void CopyState(void* target, void* source)
    {
        NativeHandle.Detach(target);
        object state = NativeHandle.Get<object>(source);
        if (state != null)
        {
            NativeHandle.Attach(target, state);
        }
    }

    /// <summary>Destruction of such a value: its handle is released, the block stays with its owner.</summary>
    public static void ReleaseState(void* p)
    {
        NativeHandle.Detach(p);
    }

    // --- parts databases ---

    /// <summary>
    /// The host's part: puts an empty item of that type and name into the parts database of that name (kept by the core
    /// for its run) and gives its data-model identifier ("database|type|name").
    /// </summary>
    public static string AddItem(string strDatabase, int nType, string strName)
    {
        MDDatabaseState db;
        lock (s_databases)
        {
            if (!s_databases.TryGetValue(strDatabase, out db))
            {
                db = new MDDatabaseState { Name = strDatabase };
                s_databases[strDatabase] = db;
            }
        }
        string strKey = MDDatabaseState.Key(nType, strName);
        if (!db.Items.ContainsKey(strKey))
        {
            db.Items[strKey] = new MDItemState { Type = nType, Name = strName, Database = db };
        }
        return strDatabase + "|" + nType + "|" + strName;
    }

    public static void CloseDatabase(DbAdoDatabase* p)
    {
        NativeHandle.Delete(p);
    }

    private static MDDatabaseState Database(DbAdoDatabase* p)
    {
        return NativeHandle.Get<MDDatabaseState>(p);
    }

    public static void BeginTransaction(DbAdoDatabase* p) => Database(p).Begin();

    public static void CommitTransaction(DbAdoDatabase* p) => Database(p).Commit();

    public static void RollbackTransaction(DbAdoDatabase* p) => Database(p).Rollback();

    public static bool ExistsItem(DbAdoDatabase* p, int nType, string strName)
    {
        return Database(p).Items.ContainsKey(MDDatabaseState.Key(nType, strName));
    }

    /// <summary>A new handle to the item of that type and name; null when the database holds none.</summary>
    public static BaseHandle* FindItem(DbAdoDatabase* p, int nType, string strName)
    {
        MDItemState item;
        return Database(p).Items.TryGetValue(MDDatabaseState.Key(nType, strName), out item) ? NativeHandle.New<BaseHandle>(item) : null;
    }

    /// <summary>New handles to the items of that type, ordered by name.</summary>
    public static IntPtr[] GetItems(DbAdoDatabase* p, int nType)
    {
        List<MDItemState> items = new List<MDItemState>();
        foreach (MDItemState item in Database(p).Items.Values)
        {
            if (item.Type == nType)
            {
                items.Add(item);
            }
        }
        items.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
        return items.ConvertAll(item => new IntPtr(NativeHandle.New<BaseHandle>(item))).ToArray();
    }

    /// <summary>
    /// The item a data-model identifier names ("database|type|name"); null when it names none or an item of another
    /// type (65535: any type).
    /// </summary>
    public static BaseHandle* ParseItemIdentifier(string strObject, ushort nType)
    {
        string[] parts = (strObject ?? "").Split('|');
        int nItemType;
        MDDatabaseState db;
        MDItemState item;
        if (parts.Length != 3 || !int.TryParse(parts[1], out nItemType) || (nType != 65535 && nType != nItemType))
        {
            return null;
        }
        lock (s_databases)
        {
            if (!s_databases.TryGetValue(parts[0], out db))
            {
                return null;
            }
        }
        return db.Items.TryGetValue(MDDatabaseState.Key(nItemType, parts[2]), out item) ? NativeHandle.New<BaseHandle>(item) : null;
    }

    // --- the host's parts management ---

    private static readonly List<MDItemState> s_selectedItems = new List<MDItemState>();

    /// <summary>The host's part: the user selects the items (data-model identifiers) in the parts management.</summary>
    public static void SelectItems(params string[] identifiers)
    {
        List<MDItemState> items = new List<MDItemState>();
        foreach (string strIdentifier in identifiers)
        {
            BaseHandle* handle = ParseItemIdentifier(strIdentifier, 65535);
            if (handle != null)
            {
                items.Add(Item(handle));
                DeleteHandle(handle);
            }
        }
        lock (s_selectedItems)
        {
            s_selectedItems.Clear();
            s_selectedItems.AddRange(items);
        }
    }

    /// <summary>New handles to the items selected in the parts management.</summary>
    public static IntPtr[] GetSelectedItems()
    {
        lock (s_selectedItems)
        {
            return s_selectedItems.ConvertAll(item => new IntPtr(NativeHandle.New<BaseHandle>(item))).ToArray();
        }
    }

    // --- symbol libraries ---

    private static readonly Dictionary<string, MDItemState> s_symbolLibraries = new Dictionary<string, MDItemState>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// A new handle to the symbol library in the file (its path variables substituted); null when there is no such
    /// file. A library opened twice is the same library.
    /// </summary>
    public static BaseHandle* OpenSymbolLibrary(string strPath, int nMode)
    {
        string strFile = Module1.SubstitutePath(strPath ?? "");
        if (!System.IO.File.Exists(strFile))
        {
            return null;
        }
        strFile = System.IO.Path.GetFullPath(strFile);
        MDItemState library;
        lock (s_symbolLibraries)
        {
            if (!s_symbolLibraries.TryGetValue(strFile, out library))
            {
                library = new MDItemState { Type = SymbolLibraryType, Name = strFile };
                s_symbolLibraries[strFile] = library;
            }
        }
        return NativeHandle.New<BaseHandle>(library);
    }

    /// <summary>The native class id of a symbol library.</summary>
    public const int SymbolLibraryType = 46;

    // --- handles to items ---

    private static MDItemState Item(BaseHandle* p)
    {
        return NativeHandle.Get<MDItemState>(p);
    }

    public static BaseHandle* CopyHandle(BaseHandle* p)
    {
        MDItemState item = Item(p);
        return item == null ? null : NativeHandle.New<BaseHandle>(item);
    }

    public static void DeleteHandle(BaseHandle* p)
    {
        NativeHandle.Delete(p);
    }

    public static bool IsValid(BaseHandle* p)
    {
        MDItemState item = Item(p);
        return item != null && item.Database.Items.ContainsKey(MDDatabaseState.Key(item.Type, item.Name));
    }

    public static int GetItemType(BaseHandle* p) => Item(p).Type;

    public static string GetItemName(BaseHandle* p) => Item(p).Name;

    public static string GetItemVariant(BaseHandle* p) => Item(p).Variant;

    /// <summary>A new block standing for the item's database.</summary>
    public static DbAdoDatabase* GetItemDatabase(BaseHandle* p)
    {
        return NativeHandle.New<DbAdoDatabase>(Item(p).Database);
    }

    /// <summary>Copies the item's stored values into the list.</summary>
    public static void LoadItemProperties(BaseHandle* p, EPropertyList* list)
    {
        Item(p).Properties.CopyTo(List(list));
    }

    /// <summary>Stores the list's values in the item (values the list does not hold stay as they are).</summary>
    public static void StoreItemProperties(BaseHandle* p, EPropertyList* list)
    {
        List(list).CopyTo(Item(p).Properties);
    }

    /// <summary>A token of a symbol position of the item; "" for one it does not hold.</summary>
    public static string GetSymbolPositionToken(BaseHandle* p, int nPosition, int nToken)
    {
        List<string> tokens;
        return Item(p).SymbolPositions.TryGetValue(nPosition, out tokens) && nToken >= 0 && nToken < tokens.Count ? tokens[nToken] : "";
    }

    public static void SetSymbolPositionToken(BaseHandle* p, int nPosition, int nToken, string strValue)
    {
        List<string> tokens;
        MDItemState item = Item(p);
        if (!item.SymbolPositions.TryGetValue(nPosition, out tokens))
        {
            tokens = new List<string>();
            item.SymbolPositions[nPosition] = tokens;
        }
        while (tokens.Count <= nToken)
        {
            tokens.Add("");
        }
        tokens[nToken] = strValue ?? "";
    }

    // --- property lists ---

    private static MDPropertyListState List(EPropertyList* p)
    {
        return NativeHandle.Get<MDPropertyListState>(p);
    }

    public static EPropertyList* NewPropertyList()
    {
        return NativeHandle.New<EPropertyList>(new MDPropertyListState());
    }

    public static void DeletePropertyList(EPropertyList* p)
    {
        NativeHandle.Delete(p);
    }

    public static void ClearPropertyList(EPropertyList* p)
    {
        List(p).Values.Clear();
    }

    public static bool HasPropertyValue(EPropertyList* p, ushort id)
    {
        MDValueState value;
        return List(p).Values.TryGetValue(id, out value) && value.Entries.Count > 0;
    }

    /// <summary>Reads the property's values into the value (all of them, or the one at index into index 0).</summary>
    public static void GetPropertyValue(EPropertyList* p, ushort id, int index, EPropertyValue* target)
    {
        MDValueState value;
        MDValueState result = Value(target);
        result.Entries.Clear();
        if (List(p).Values.TryGetValue(id, out value))
        {
            if (index < 0)
            {
                value.CopyTo(result);
            }
            else if (value.Entries.ContainsKey(index))
            {
                result.Entries[0] = value.Entries[index];
            }
        }
    }

    /// <summary>Writes the value's values as the property's (all of them, or its index 0 at index).</summary>
    public static void SetPropertyValue(EPropertyList* p, ushort id, int index, EPropertyValue* source)
    {
        MDPropertyListState list = List(p);
        MDValueState value = Value(source);
        if (index < 0)
        {
            list.Values[id] = value.Clone();
            return;
        }
        MDValueState stored;
        if (!list.Values.TryGetValue(id, out stored))
        {
            stored = new MDValueState();
            list.Values[id] = stored;
        }
        object entry;
        if (value.Entries.TryGetValue(0, out entry))
        {
            stored.Entries[index] = entry;
        }
        else
        {
            stored.Entries.Remove(index);
        }
    }

    // --- property values ---

    private static MDValueState Value(EPropertyValue* p)
    {
        return NativeHandle.Get<MDValueState>(p);
    }

    /// <summary>Constructs an empty value in the block the caller allocated.</summary>
    public static EPropertyValue* ConstructPropertyValue(EPropertyValue* p)
    {
        NativeHandle.Attach(p, new MDValueState());
        return p;
    }

    public static void DestroyPropertyValue(EPropertyValue* p)
    {
        NativeHandle.Detach(p);
    }

    public static object GetPropertyValueEntry(EPropertyValue* p, int index)
    {
        object entry;
        return Value(p).Entries.TryGetValue(index, out entry) ? entry : null;
    }

    public static void SetPropertyValueEntry(EPropertyValue* p, int index, object entry)
    {
        if (entry == null)
        {
            Value(p).Entries.Remove(index);
        }
        else
        {
            Value(p).Entries[index] = entry;
        }
    }

    /// <summary>The highest index holding a value; -1 for an empty value.</summary>
    public static int GetPropertyValueHighestIndex(EPropertyValue* p)
    {
        int nHighest = -1;
        foreach (int index in Value(p).Entries.Keys)
        {
            nHighest = Math.Max(nHighest, index);
        }
        return nHighest;
    }

    // --- positions of an item (its accessories, templates, drillings ...): each a record of values by property id ---

    public static void DeletePosition(void* p)
    {
        NativeHandle.Delete(p);
    }

    public static object GetPositionValue(void* p, ushort id)
    {
        MDValueState value;
        object entry = null;
        if (NativeHandle.Get<MDPropertyListState>(p).Values.TryGetValue(id, out value))
        {
            value.Entries.TryGetValue(0, out entry);
        }
        return entry;
    }

    public static void SetPositionValue(void* p, ushort id, object entry)
    {
        MDValueState value = new MDValueState();
        if (entry != null)
        {
            value.Entries[0] = entry;
        }
        NativeHandle.Get<MDPropertyListState>(p).Values[id] = value;
    }

    // --- property descriptions ---

    public static EPropDescr* NewPropDescr(ushort id)
    {
        return NativeHandle.New<EPropDescr>(new ushort[] { id });
    }

    public static void DeletePropDescr(EPropDescr* p)
    {
        NativeHandle.Delete(p);
    }

    public static ushort GetPropDescrId(EPropDescr* p)
    {
        return NativeHandle.Get<ushort[]>(p)[0];
    }
}
