// Stand-in for the platform's native core: the services of the host that the HEServices API calls (its texts, and the
// backup and restore of projects).
using System.Collections.Generic;

public static unsafe partial class NativeHEServices
{
    private static readonly Dictionary<int, string> s_texts = new Dictionary<int, string>();

    /// <summary>The host's part: sets the text of that number in the host's language.</summary>
    public static void SetText(int nText, string strText)
    {
        lock (s_texts)
        {
            s_texts[nText] = strText;
        }
    }

    /// <summary>The text of that number; null when the host holds none.</summary>
    public static string GetText(int nText)
    {
        lock (s_texts)
        {
            string strText;
            return s_texts.TryGetValue(nText, out strText) ? strText : null;
        }
    }
}

public static unsafe partial class NativeHEServices
{
    /// <summary>The host's change-information operation mode.</summary>
    public static int ChangeInfoMode;

    /// <summary>Sets the change-information operation mode back to the one the helper kept (its state: the mode).</summary>
    public static void RestoreChangeInfoMode(void* pHelper)
    {
        object mode = NativeHandle.Get<object>(pHelper);
        if (mode != null)
        {
            ChangeInfoMode = (int)mode;
        }
    }
}
