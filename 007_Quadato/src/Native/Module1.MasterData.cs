// The native functions of the master data that the managed API calls, as this assembly sees them: each forwards to
// the native-core stand-in (NativeMasterData), casting the native types this assembly declares.
using Quadato.DorvaLix.MasterData;

internal static unsafe partial class Module1
{
    /// <summary>The handle as a handle to a parts-database item (the same native handle).</summary>
    internal static DMPartHandle* ily(BaseHandle* handle) => (DMPartHandle*)handle;

    internal static SymbolLibraryHandle* ToSymbolLibraryHandle(BaseHandle* handle) => (SymbolLibraryHandle*)handle;

    internal static SymbolHandle* ToSymbolHandle(BaseHandle* handle) => (SymbolHandle*)handle;

    internal static SymbolVariantHandle* ToSymbolVariantHandle(BaseHandle* handle) => (SymbolVariantHandle*)handle;

    /// <summary>Copy constructor of the native string.</summary>
    internal static void irr(EString* destination, EString* source) => NativeMasterData.CopyState(destination, source);

    /// <summary>Destructor of the native string.</summary>
    internal static void irt(EString* value) => NativeMasterData.ReleaseState(value);

    internal static void ivq(DbPtFilterPredicate* destination, DbPtFilterPredicate* source) => NativeMasterData.CopyState(destination, source);

    internal static void ivr(DbPtFilterPredicate* value) => NativeMasterData.ReleaseState(value);

    internal static void ity(NativeLayouts.NativeBuffer* destination, NativeLayouts.NativeBuffer* source) => NativeMasterData.CopyState(destination, source);

    internal static void iru(NativeLayouts.NativeBuffer* value) => NativeMasterData.ReleaseState(value);

    internal static BaseHandle* CopyHandle(BaseHandle* handle) => NativeMasterData.CopyHandle(handle);

    internal static void DeleteHandle(BaseHandle* handle) => NativeMasterData.DeleteHandle(handle);
}

internal static unsafe partial class Module1
{
    internal static void AssignContourElement(XINVContourElement* destination, XINVContourElement* source) => NativeMasterData.CopyState(destination, source);

    internal static void AssignFileName(EFileName* destination, EFileName* source) => NativeMasterData.CopyState(destination, source);

    internal static void DestroyFileName(EFileName* value) => NativeMasterData.ReleaseState(value);
}
