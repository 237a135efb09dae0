// Stand-in for CefSharp (Chromium embedded browser), which no registry serves: the files name the
// namespace CefSharp.Callback in a using directive; it holds this one callback shape.
namespace CefSharp.Callback
{
    public interface ICompletionCallback
    {
        void OnComplete();
    }
}
