/*
 * Holds a 40-byte native value as an opaque block, its long field covering only 8 bytes; CopyFrom
 * and Destroy pass their pointers to Module1.rrq and Module1.rsb.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
namespace Quadato.DorvaLix.DataModel {

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct EString
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EString* destination, EString* source)
	{
		Module1.rrq(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(EString* value)
	{
		Module1.rsb(value);
	}
}
}
