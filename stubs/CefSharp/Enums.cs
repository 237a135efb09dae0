// Stand-in for CefSharp (Chromium embedded browser), which no registry serves: the enums that the
// sign-in library's browser handlers use. Values are the ones those handlers compare against.
namespace CefSharp
{
    public enum CefMenuCommand
    {
        NotFound = -1,
        Print = 131,
        ViewSource = 132,
    }

    [System.Flags]
    public enum CefEventFlags
    {
        None = 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3,
        IsKeyPad = 1 << 9,
    }

    public enum KeyType
    {
        RawKeyDown = 0,
        KeyDown = 1,
        KeyUp = 2,
        Char = 3,
    }

    public enum WindowOpenDisposition
    {
        Unknown = 0,
        CurrentTab,
        SingletonTab,
        NewForegroundTab,
        NewBackgroundTab,
        NewPopup,
        NewWindow,
        SaveToDisk,
        OffTheRecord,
        IgnoreAction,
    }

    public enum CefReturnValue
    {
        Cancel = 0,
        Continue = 1,
        ContinueAsync = 2,
    }

    public enum CefErrorCode
    {
        None = 0,
        Aborted = -3,
        CertInvalid = -207,
    }

    public enum CefTerminationStatus
    {
        AbnormalTermination = 0,
        ProcessWasKilled,
        ProcessCrashed,
        OutOfMemory,
    }

    public enum UrlRequestStatus
    {
        Unknown = 0,
        Success,
        IoPending,
        Canceled,
        Failed,
    }
}
