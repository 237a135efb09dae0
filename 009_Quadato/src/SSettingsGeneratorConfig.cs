/*
 * Public 392-byte native-marked block, the largest here, with one long covering only its first
 * eight bytes.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 392)]
[NativeCppClass]
[CLSCompliant(false)]
public struct SSettingsGeneratorConfig
{
    private long storage;
}
