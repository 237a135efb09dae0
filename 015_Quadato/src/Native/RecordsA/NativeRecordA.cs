/*
 * Declares a 104-byte sequential native record whose static CopyFrom passes its target and source
 * pointers unchanged to Module1.iif.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native.RecordsA
{
  [NativeCppClass]
  [StructLayout(LayoutKind.Sequential, Size = 104)]
  internal struct NativeRecordA
  {
    [SpecialName]
    public static unsafe void CopyFrom(NativeRecordA* target, NativeRecordA* source)
    {
      Module1.iif(target, source);
    }

    private long instance;
  }
}
