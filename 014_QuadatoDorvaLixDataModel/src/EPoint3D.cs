/*
 * Lays out a 32-byte opaque native value of which only the first 8 bytes are named, and forwards
 * CopyFrom to Module1.rzx and Destroy to Module1.saa.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
namespace Quadato.DorvaLix.DataModel {

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct EPoint3D
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EPoint3D* destination, EPoint3D* source)
	{
		Module1.rzx(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(EPoint3D* value)
	{
		Module1.saa(value);
	}
}
}
