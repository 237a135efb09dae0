// The native functions of the native types that the backup and restore layouts declare (NativeLayouts/Backup.win.cs),
// as this assembly sees them: each forwards to the native-core stand-in.
internal static unsafe partial class NativeMethods
{
    internal static void external_r_schnittstelle_cpp_EFileName_cctor_EFileName_0(EFileName* lhs, EFileName* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_EFileName_dtor(EFileName* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_std____pairT_EFileName_std__wstring_t__cctor_std____pairT_EFileName_std__wstring_t__0(NativeLayouts.NativeIterator* lhs, NativeLayouts.NativeIterator* rhs)

        => NativeMasterData.CopyState(lhs, rhs);
}
