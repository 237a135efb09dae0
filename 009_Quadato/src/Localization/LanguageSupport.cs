/*
 * Reserves an 8-byte sequential block, in full, through one private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Localization
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long storage;
    }
}
