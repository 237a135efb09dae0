// Stand-in for the platform's native core: its licence manager. It grants nothing: every module lock is refused
// and no licence module is reported as granted.
public static unsafe partial class Module1
{
    /// <summary>The licence manager.</summary>
    public static void* inl()
    {
        return null;
    }

    /// <summary>The licence handle of a licence manager.</summary>
    public static void* imx(void* pLicenceManager)
    {
        return pLicenceManager;
    }

    /// <summary>Locks a licence module; 1 when granted. Refused here.</summary>
    public static int imw(void* pLicenceHandle, long nReserved1, int nFlags, long nModule, long nReserved2, long nReserved3)
    {
        return 0;
    }

    /// <summary>Whether the licence module of this number is granted. None is.</summary>
    public static bool IsLicenseModuleGranted(int nModule)
    {
        return false;
    }
}
