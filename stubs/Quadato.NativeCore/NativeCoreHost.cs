// Stand-in for the platform's native core: the state the host program keeps for the managed API (settings, path
// variables, system messages, trace, registered actions, batch mode). The host stand-in fills it; nothing grants a
// licence here.
using System;
using System.Collections.Generic;

public static class NativeCoreHost
{
    private static readonly object s_lock = new object();
    private static readonly Dictionary<string, List<string>> s_settings = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<string, string> s_pathVariables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<string, Func<IntPtr, bool>> s_actions = new Dictionary<string, Func<IntPtr, bool>>(StringComparer.OrdinalIgnoreCase);
    internal static readonly List<MessageState> Messages = new List<MessageState>();
    internal static readonly List<string> TraceLines = new List<string>();

    /// <summary>In batch mode decisions are answered with their batch answer, nobody is asked.</summary>
    public static bool BatchMode { get; set; }

    /// <summary>Sets the values of a setting (path as "USER.Group@Name").</summary>
    public static void SetSetting(string strPath, params string[] values)
    {
        lock (s_lock)
        {
            s_settings[strPath] = new List<string>(values);
        }
    }

    internal static bool TryGetSetting(string strPath, out List<string> values)
    {
        lock (s_lock)
        {
            return s_settings.TryGetValue(strPath, out values);
        }
    }

    /// <summary>The paths of all settings set.</summary>
    internal static List<string> SettingPaths()
    {
        lock (s_lock)
        {
            return new List<string>(s_settings.Keys);
        }
    }

    /// <summary>Sets a path variable, written $(NAME) in paths.</summary>
    public static void SetPathVariable(string strName, string strValue)
    {
        lock (s_lock)
        {
            s_pathVariables[strName] = strValue;
        }
    }

    internal static string SubstitutePath(string strPath)
    {
        if (string.IsNullOrEmpty(strPath))
        {
            return strPath;
        }
        lock (s_lock)
        {
            foreach (KeyValuePair<string, string> variable in s_pathVariables)
            {
                strPath = strPath.Replace("$(" + variable.Key + ")", variable.Value);
            }
        }
        return strPath;
    }

    /// <summary>
    /// Registers an action under its name; it runs with the native calling context (Module1.ExecuteAction).
    /// </summary>
    public static void RegisterAction(string strName, Func<IntPtr, bool> action)
    {
        lock (s_lock)
        {
            s_actions[strName] = action;
        }
    }

    public static void UnregisterAction(string strName)
    {
        lock (s_lock)
        {
            s_actions.Remove(strName);
        }
    }

    internal static Func<IntPtr, bool> FindAction(string strName)
    {
        lock (s_lock)
        {
            Func<IntPtr, bool> action;
            s_actions.TryGetValue(strName ?? "", out action);
            return action;
        }
    }

    /// <summary>Texts of the system messages so far, oldest first.</summary>
    public static string[] GetMessageTexts()
    {
        lock (Messages)
        {
            return Messages.ConvertAll(m => m.Text).ToArray();
        }
    }

    /// <summary>Lines written to the host's trace so far.</summary>
    public static string[] GetTraceLines()
    {
        lock (TraceLines)
        {
            return TraceLines.ToArray();
        }
    }
}

/// <summary>State of a native exception/system message.</summary>
internal sealed class MessageState
{
    public string Text;
    public int Level;
}
