/*
 * Reserves an opaque 16-byte native block and passes the caller's pointers unchanged to
 * Module1.uwi for CopyFrom and Module1.uho for Destroy.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
namespace Quadato.DorvaLix.DataModel {

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct EMacroVariant
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EMacroVariant* destination, EMacroVariant* source)
	{
		Module1.uwi(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(EMacroVariant* value)
	{
		Module1.uho(value);
	}
}
}
