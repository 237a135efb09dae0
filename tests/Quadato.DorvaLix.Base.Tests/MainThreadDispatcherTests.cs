using System.Reflection;
using System.Threading;
using Quadato.DorvaLix.Base.Internal;
using Xunit;

namespace Quadato.DorvaLix.Base.Tests
{
    /// <summary>
    /// Work that an add-in hands to the host's main thread through 013's QuadatoMainThreadDispatcher, which 009's
    /// EMainThreadDispatcher carries out: refused while the host has set no main thread; asked on the main thread
    /// itself, it runs there at once and the caller gets its result.
    /// </summary>
    public class MainThreadDispatcherTests
    {
        // The host's setter; its parameter is WindowsBase's Dispatcher, which this test project does not reference.
        private static readonly MethodInfo SetMain = typeof(QuadatoMainThreadDispatcher).GetMethod("SetMainThreadDispatcher");

        [Fact]
        public void WorkIsRefusedWithoutAMainThreadAndRunAtOnceOnIt()
        {
            var dispatcher = new QuadatoMainThreadDispatcher();
            SetMain.Invoke(null, new object[] { null });
            var refused = Assert.Throws<BaseException>(() => dispatcher.ExecuteInMainThreadSync(x => x, 1));
            Assert.Equal("MainThreadDispatcher", refused.Message);

            // The host sets its own (this) thread as the main thread.
            SetMain.Invoke(null, new[] { SetMain.GetParameters()[0].ParameterType.GetProperty("CurrentDispatcher").GetValue(null) });
            try
            {
                Assert.True(QuadatoMainThreadDispatcher.CanAccessMainThread());
                int ranOn = 0;
                object result = dispatcher.ExecuteInMainThreadSync(x => { ranOn = Thread.CurrentThread.ManagedThreadId; return (int)x + 1; }, 1);
                Assert.Equal(2, result);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
            }
            finally
            {
                SetMain.Invoke(null, new object[] { null });
            }
        }
    }
}
