/*
 * Declares a 104-byte sequential native record whose static CopyFrom passes its target and source
 * pointers unchanged to Module1.ikl.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native.RecordsB
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 104)]
  internal struct NativeRecordB
  {
    [SpecialName]
    public static unsafe void CopyFrom(NativeRecordB* target, NativeRecordB* source)
    {
      Module1.ikl(target, source);
    }

    private long instance;
  }
}
