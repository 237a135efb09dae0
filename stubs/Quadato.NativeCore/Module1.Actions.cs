// Stand-in for the platform's native core: calling contexts and the host's action manager with its
// command-line interpreter. Actions are those the host stand-in registered in NativeCoreHost.
using System;
using System.Collections.Generic;
using System.Text;

public static unsafe partial class Module1
{
    public static AfActionCallingContext* CreateCallingContext()
    {
        return NativeHandle.New<AfActionCallingContext>(new CallingContextState());
    }

    public static void DestroyCallingContext(AfActionCallingContext* p)
    {
        NativeHandle.Delete(p);
    }

    public static void SetCallingContextParameter(AfActionCallingContext* p, string strName, string strValue)
    {
        CallingContextState state = NativeHandle.Get<CallingContextState>(p);
        if (!state.Values.ContainsKey(strName))
        {
            state.Names.Add(strName);
        }
        state.Values[strName] = strValue ?? "";
    }

    /// <summary>The parameter's value; null when it is not set.</summary>
    public static string GetCallingContextParameter(AfActionCallingContext* p, string strName)
    {
        string strValue;
        return NativeHandle.Get<CallingContextState>(p).Values.TryGetValue(strName, out strValue) ? strValue : null;
    }

    public static string[] GetCallingContextParameterNames(AfActionCallingContext* p)
    {
        return NativeHandle.Get<CallingContextState>(p).Names.ToArray();
    }

    /// <summary>Hands the data-model object of the handle to the action through the calling context.</summary>
    public static void SetCallingContextObject(AfActionCallingContext* p, void* hObject)
    {
        NativeHandle.Get<CallingContextState>(p).Object = NativeDataModel.Object(hObject);
    }

    /// <summary>A new handle to the data-model object the calling context holds; null for none.</summary>
    public static void* GetCallingContextObject(AfActionCallingContext* p)
    {
        return NativeDataModel.NewHandle(NativeHandle.Get<CallingContextState>(p).Object);
    }

    public static bool IsActionRegistered(string strName)
    {
        return NativeCoreHost.FindAction(strName) != null;
    }

    /// <summary>The action name of a command line: its first word.</summary>
    public static string GetCommandLineActionName(string strCommandLine)
    {
        List<string> words = Module1.SplitCommandLine(strCommandLine);
        return words.Count > 0 ? words[0] : "";
    }

    /// <summary>
    /// Runs the action a command line names; its "/name:value" words become parameters of the context.
    /// </summary>
    public static bool ExecuteCommandLine(string strCommandLine, AfActionCallingContext* pContext)
    {
        List<string> words = Module1.SplitCommandLine(strCommandLine);
        if (words.Count == 0)
        {
            return false;
        }
        Func<IntPtr, bool> action = NativeCoreHost.FindAction(words[0]);
        if (action == null)
        {
            return false;
        }
        for (int i = 1; i < words.Count; i++)
        {
            string strWord = words[i].StartsWith("/") ? words[i].Substring(1) : words[i];
            int nColon = strWord.IndexOf(':');
            if (nColon < 0)
            {
                Module1.SetCallingContextParameter(pContext, strWord, "");
            }
            else
            {
                Module1.SetCallingContextParameter(pContext, strWord.Substring(0, nColon), strWord.Substring(nColon + 1));
            }
        }
        return action(new IntPtr(pContext));
    }

    /// <summary>Words separated by blanks; double quotes keep blanks inside a word and are dropped.</summary>
    private static List<string> SplitCommandLine(string strCommandLine)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool bQuoted = false;
        bool bInWord = false;
        foreach (char c in strCommandLine ?? "")
        {
            if (c == '"')
            {
                bQuoted = !bQuoted;
                bInWord = true;
            }
            else if (char.IsWhiteSpace(c) && !bQuoted)
            {
                if (bInWord)
                {
                    words.Add(word.ToString());
                    word.Clear();
                    bInWord = false;
                }
            }
            else
            {
                word.Append(c);
                bInWord = true;
            }
        }
        if (bInWord)
        {
            words.Add(word.ToString());
        }
        return words;
    }
}

internal sealed class CallingContextState
{
    public readonly List<string> Names = new List<string>();
    public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The data-model object handed to the action; none when not set.</summary>
    public Quadato.DorvaLix.DataModel.ObjectState Object;
}
