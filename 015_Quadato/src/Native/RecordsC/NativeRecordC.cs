/*
 * Declares a 104-byte sequential native record whose static CopyFrom passes its target and source
 * pointers unchanged to Module1.inc.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native.RecordsC
{
  [StructLayout(LayoutKind.Sequential, Size = 104)]
  [NativeCppClass]
  internal struct NativeRecordC
  {
    [SpecialName]
    public static unsafe void CopyFrom(NativeRecordC* target, NativeRecordC* source)
    {
      Module1.inc(target, source);
    }

    private long instance;
  }
}
