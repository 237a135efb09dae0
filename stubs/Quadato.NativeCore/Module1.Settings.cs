// Stand-in for the platform's native core: settings, path variables, languages, scheme settings and setting
// nodes, read from what the host stand-in set in NativeCoreHost.
using System.Collections.Generic;

public static unsafe partial class Module1
{
    public static bool ExistSetting(string strPath)
    {
        List<string> values;
        return NativeCoreHost.TryGetSetting(strPath, out values);
    }

    public static string GetStringSetting(string strPath, int nIndex)
    {
        List<string> values;
        if (NativeCoreHost.TryGetSetting(strPath, out values) && nIndex >= 0 && nIndex < values.Count)
        {
            return values[nIndex];
        }
        return "";
    }

    public static string SubstitutePath(string strPath)
    {
        return NativeCoreHost.SubstitutePath(strPath);
    }

    /// <summary>The host's language settings: none are set up, so there are none.</summary>
    public static ELanguage* GetLanguageSetting()
    {
        return null;
    }

    public static int GetGuiLanguage(ELanguage* p)
    {
        return NativeHandle.Get<int[]>(p)[0];
    }

    public static int GetAlternativeLanguage(ELanguage* p)
    {
        return NativeHandle.Get<int[]>(p)[1];
    }

    public static void DestroySchemeSetting(ESchemeSetting* p)
    {
        NativeHandle.Delete(p);
    }

    public static void DestroySettingNode(void* p)
    {
        NativeHandle.Delete(p);
    }
}
