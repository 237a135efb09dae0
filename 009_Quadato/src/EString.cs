// This part's copy of the native string layout (C++/CLI parts each hold their own copy),
// as ENetUtility hands it to the native core's string functions.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[CLSCompliant(false)]
internal struct EString
{
    private long nativeData;
}
