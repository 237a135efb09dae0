/*
 * Creates one Storage<string> on the first read of Instance and hands that same object to every
 * later caller; Reset drops it, so the next read creates a new one.
 */
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.AppCore.StudioCommon.Binders
{
    internal static class CustomPropNames
    {
        private static Storage<string> _inst = null;
        public static Storage<string> Instance
        {
            get
            {
                if (_inst == null)
                    _inst = new Storage<string>();
                return _inst;
            }
        }

        public static void Reset()
        {
            _inst = null;
        }
    }
}
