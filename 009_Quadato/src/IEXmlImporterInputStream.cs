/*
 * Fixed 8-byte native-marked value; its one long covers the whole block.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEXmlImporterInputStream
{
    private long storage;
}
