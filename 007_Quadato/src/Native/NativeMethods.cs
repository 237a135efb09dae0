// The native functions of the master data that the managed API calls through NativeMethods, as this assembly sees
// them: each forwards to the native-core stand-in (NativeMasterData).
using Quadato.DorvaLix.MasterData;

internal static unsafe class NativeMethods
{
    internal static void* @new(ulong nSize) => NativeMasterData.Allocate(nSize);

    internal static void delete(void* p, ulong nSize) => NativeMasterData.Free(p);

    internal static EPropertyValue* ConstructPropertyValue(EPropertyValue* p) => NativeMasterData.ConstructPropertyValue(p);

    internal static void BeginDatabaseTransaction(DbAdoDatabase* p) => NativeMasterData.BeginTransaction(p);
}
