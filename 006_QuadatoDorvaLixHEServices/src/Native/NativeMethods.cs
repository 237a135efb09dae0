// The native functions of this assembly's native types (copy constructors and destructors), as this assembly sees
// them: each forwards to the native-core stand-in, where such a value holds only a handle to its state. The native
// library's functions (schnittstelle_cpp_impl) are declared global here: the stand-in declares a global NativeMethods
// too, and a global type would win over the files' "using schnittstelle_cpp_impl;" at their global scope.
internal static unsafe partial class NativeMethods
{
    internal static void external_r_schnittstelle_cpp_DMFunction3DHandle_cctor_DMFunction3DHandle_0(DMFunction3DHandle* lhs, DMFunction3DHandle* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_DMFunction3DHandle_dtor(DMFunction3DHandle* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_DMFunctionHandle_cctor_DMFunctionHandle_0(DMFunctionHandle* lhs, DMFunctionHandle* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_DMFunctionHandle_dtor(DMFunctionHandle* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_DMPlaObjectHandle_cctor_DMPlaObjectHandle_0(DMPlaObjectHandle* lhs, DMPlaObjectHandle* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_DMPlaObjectHandle_dtor(DMPlaObjectHandle* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_DbPtFilterPredicate_cctor_DbPtFilterPredicate_0(DbPtFilterPredicate* lhs, DbPtFilterPredicate* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_DbPtFilterPredicate_dtor(DbPtFilterPredicate* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_EString_cctor_EString_0(EString* lhs, EString* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_EString_dtor(EString* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_PageHandle_cctor_PageHandle_0(PageHandle* lhs, PageHandle* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_PageHandle_dtor(PageHandle* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_ProjectHandle_cctor_ProjectHandle_0(ProjectHandle* lhs, ProjectHandle* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_ProjectHandle_dtor(ProjectHandle* ptr) => NativeMasterData.ReleaseState(ptr);

    internal static void external_r_schnittstelle_cpp_std___cctor_std___0(NativeLayouts.NativeFrame* lhs, NativeLayouts.NativeFrame* rhs) => NativeMasterData.CopyState(lhs, rhs);

    internal static void external_r_schnittstelle_cpp_std___dtor(NativeLayouts.NativeFrame* ptr) => NativeMasterData.ReleaseState(ptr);
}
