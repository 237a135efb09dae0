// Run-time stand-in for WPF's System.Windows.Window under Mono (which has no WPF): the sign-in
// library's plain classes only name the type (an owner window passed through, null here); nothing
// creates a window in the tests.
namespace System.Windows
{
    public class Window
    {
    }
}
