/*
 * Declares fixed-size opaque blocks through which managed code holds native values by pointer.
 * Each struct names only one 8-byte field and relies on StructLayout Size to reserve the rest: 24
 * bytes for most, 104 for EsAssemblyInfo. Its static CopyFrom and Destroy pass the caller's
 * pointers unchanged to a helper on Module1, so the struct adds no logic and keeps no state of its
 * own.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
namespace Quadato.DorvaLix.DataModel {

[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct BaseHandle
{
	/// <summary>
	/// Only the first 8 of the 24 reserved bytes are named; the other 16 have no managed field.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(BaseHandle* destination, BaseHandle* source)
	{
		// No null check here: destination and source reach rvo exactly as given, so each must
		// address a full 24-byte BaseHandle.
		Module1.rvo(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(BaseHandle* value)
	{
		Module1.rvn(value);
	}
}
/// <summary>
/// CLSCompliant(false) is needed because the public members take pointer parameters, which the
/// Common Language Specification excludes.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct PropertyUserHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(PropertyUserHandle* destination, PropertyUserHandle* source)
	{
		Module1.afky(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(PropertyUserHandle* value)
	{
		// Destroy gets a single pointer; whatever release of the native contents takes place
		// happens inside rvl, not in this struct.
		Module1.rvl(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ArticleHandle
{
	/// <summary>
	/// With Size = 24, ArticleHandle* + 1 advances 24 bytes, so arrays of these handles use a
	/// 24-byte stride.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ArticleHandle* destination, ArticleHandle* source)
	{
		Module1.rry(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(ArticleHandle* value)
	{
		Module1.rrx(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ProjectHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ProjectHandle* destination, ProjectHandle* source)
	{
		// Destination comes first and source second, the order every CopyFrom in this file uses;
		// swapping them would still compile.
		Module1.rqb(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(ProjectHandle* value)
	{
		Module1.rrd(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DmgInstanceHandle
{
	/// <summary>
	/// The long field gives the block 8-byte alignment, and sequential layout places it at offset
	/// 0.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DmgInstanceHandle* destination, DmgInstanceHandle* source)
	{
		Module1.scf(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DmgInstanceHandle* value)
	{
		Module1.sch(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DmgPropertyInstanceHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DmgPropertyInstanceHandle* destination, DmgPropertyInstanceHandle* source)
	{
		Module1.aflh(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DmgPropertyInstanceHandle* value)
	{
		Module1.uew(value);
	}
}
/// <summary>
/// NativeCppClass marks this as a native C++ type held by value, which is why managed code sees
/// only an opaque block.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct Dmg3DContainerHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(Dmg3DContainerHandle* destination, Dmg3DContainerHandle* source)
	{
		Module1.yjo(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(Dmg3DContainerHandle* value)
	{
		Module1.wcq(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct SymbolReferenceHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(SymbolReferenceHandle* destination, SymbolReferenceHandle* source)
	{
		Module1.sre(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(SymbolReferenceHandle* value)
	{
		Module1.sbk(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct LocationHandle
{
	/// <summary>
	/// A default LocationHandle is 24 zero bytes, since the struct has no constructor or field
	/// initializer.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(LocationHandle* destination, LocationHandle* source)
	{
		Module1.uhh(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(LocationHandle* value)
	{
		Module1.ubx(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct FunctionDefinitionLibraryHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(FunctionDefinitionLibraryHandle* destination, FunctionDefinitionLibraryHandle* source)
	{
		// Both pointers go to vps unchecked, so a null or undersized buffer reaches the helper
		// unchanged.
		Module1.vps(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(FunctionDefinitionLibraryHandle* value)
	{
		Module1.ubn(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct PageHandle
{
	/// <summary>
	/// sizeof(PageHandle) is 24 even though only one long is declared, matching the other handles.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(PageHandle* destination, PageHandle* source)
	{
		Module1.sbg(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(PageHandle* value)
	{
		Module1.sbf(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMFunctionHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMFunctionHandle* destination, DMFunctionHandle* source)
	{
		// Returns void, so a failure inside rto can surface only as an exception, never as a
		// status value.
		Module1.rto(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DMFunctionHandle* value)
	{
		Module1.ruq(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMPlaObjectHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMPlaObjectHandle* destination, DMPlaObjectHandle* source)
	{
		Module1.uwe(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DMPlaObjectHandle* value)
	{
		// Being static with pointer parameters, these methods need an unsafe context and a stable
		// address for the value.
		Module1.txk(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMFunction3DHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMFunction3DHandle* destination, DMFunction3DHandle* source)
	{
		Module1.sae(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DMFunction3DHandle* value)
	{
		Module1.saf(value);
	}
}
/// <summary>
/// Unlike the handles, this block is 104 bytes, the 8-byte long plus 96 unnamed bytes, so
/// EsAssemblyInfo* + 1 moves 104 bytes.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 104)]
public struct EsAssemblyInfo
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EsAssemblyInfo* destination, EsAssemblyInfo* source)
	{
		Module1.sgx(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(EsAssemblyInfo* value)
	{
		Module1.sgw(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DbPtFilterPredicate
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DbPtFilterPredicate* destination, DbPtFilterPredicate* source)
	{
		// The struct holds no managed references, so it can live on the stack or in unmanaged
		// memory before its pointer is passed to umt.
		Module1.umt(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DbPtFilterPredicate* value)
	{
		Module1.umu(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ConnectionHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ConnectionHandle* destination, ConnectionHandle* source)
	{
		Module1.sro(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(ConnectionHandle* value)
	{
		Module1.rtr(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ConnectionDefinitionPointHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ConnectionDefinitionPointHandle* destination, ConnectionDefinitionPointHandle* source)
	{
		Module1.rtp(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(ConnectionDefinitionPointHandle* value)
	{
		Module1.rur(value);
	}
}
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct DMCabRoutingSegmentHandle
{
	/// <summary>
	/// Last of the 24-byte handles; like the rest it forwards CopyFrom to wbu and Destroy to uei
	/// without adding logic.
	/// </summary>
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMCabRoutingSegmentHandle* destination, DMCabRoutingSegmentHandle* source)
	{
		Module1.wbu(destination, source);
	}
	[SpecialName]
	public unsafe static void Destroy(DMCabRoutingSegmentHandle* value)
	{
		Module1.uei(value);
	}
}
}
