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

    /// <summary>A scheme setting of no scheme yet.</summary>
    public static ESchemeSetting* CreateSchemeSetting()
    {
        return NativeHandle.New<ESchemeSetting>(new string[1]);
    }

    /// <summary>Binds the scheme setting to the scheme of the name.</summary>
    public static void InitSchemeSetting(ESchemeSetting* p, string strScheme)
    {
        NativeHandle.Get<string[]>(p)[0] = strScheme;
    }

    /// <summary>
    /// A node of the settings tree: a dotted path ("USER.Group"); the settings below it are "path.Name", its
    /// sub-nodes "path.Sub". Project settings nodes start with the project's database id ("7.PROJECT.Group").
    /// </summary>
    public static void* CreateSettingNode(string strPath)
    {
        return NativeHandle.New<long>(strPath ?? "");
    }

    public static void* CreateProjectSettingNode(ushort nDbId, string strPath)
    {
        return Module1.CreateSettingNode(nDbId.ToString(System.Globalization.CultureInfo.InvariantCulture) + "." + strPath);
    }

    public static string GetSettingNodePath(void* p)
    {
        return NativeHandle.Get<string>(p);
    }

    /// <summary>The node's path with a closing dot, so a setting's name can follow.</summary>
    public static string GetSettingNodePathDot(void* p)
    {
        return NativeHandle.Get<string>(p) + ".";
    }

    public static void* GetSettingSubNode(void* p, string strName)
    {
        return Module1.CreateSettingNode(Module1.GetSettingNodePathDot(p) + strName);
    }

    /// <summary>
    /// The names of the node's sub-nodes (nodes that hold settings below them), in order; recursive: all nodes
    /// below it, as dotted paths relative to it.
    /// </summary>
    public static List<string> GetSettingSubNodes(void* p, bool bRecursive)
    {
        string strPrefix = Module1.GetSettingNodePathDot(p);
        List<string> nodes = new List<string>();
        foreach (string strSetting in NativeCoreHost.SettingPaths())
        {
            if (!strSetting.StartsWith(strPrefix, System.StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            string[] segments = strSetting.Substring(strPrefix.Length).Split('.');
            int nCount = bRecursive ? segments.Length - 1 : System.Math.Min(1, segments.Length - 1);
            for (int i = 1; i <= nCount; i++)
            {
                string strNode = string.Join(".", segments, 0, i);
                if (!nodes.Contains(strNode))
                {
                    nodes.Add(strNode);
                }
            }
        }
        nodes.Sort(System.StringComparer.OrdinalIgnoreCase);
        return nodes;
    }

    public static void DestroySettingNode(void* p)
    {
        NativeHandle.Delete(p);
    }
}
