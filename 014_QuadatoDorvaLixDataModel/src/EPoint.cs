/*
 * Reserves 16 bytes, twice its one 8-byte double field, as an opaque native value; CopyFrom hands
 * both pointers straight to Module1.sba.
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
public struct EPoint
{
	private double _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EPoint* destination, EPoint* source)
	{
		Module1.sba(destination, source);
	}
}
}
