using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
namespace Quadato.DorvaLix.DataModel {

/// <summary>
/// Opaque 24-byte native handle. The declared size must match the native layout, because instances
/// are copied and released only through native routines.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct BaseHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(BaseHandle* A_0, BaseHandle* A_1)
	{
		Module1.rvo(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(BaseHandle* A_0)
	{
		Module1.rvn(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It follows the same copy-and-destroy rule as BaseHandle.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct PropertyUserHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(PropertyUserHandle* A_0, PropertyUserHandle* A_1)
	{
		Module1.afky(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(PropertyUserHandle* A_0)
	{
		Module1.rvl(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ArticleHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ArticleHandle* A_0, ArticleHandle* A_1)
	{
		Module1.rry(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(ArticleHandle* A_0)
	{
		Module1.rrx(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native project handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ProjectHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ProjectHandle* A_0, ProjectHandle* A_1)
	{
		Module1.rqb(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(ProjectHandle* A_0)
	{
		Module1.rrd(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DmgInstanceHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DmgInstanceHandle* A_0, DmgInstanceHandle* A_1)
	{
		Module1.scf(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DmgInstanceHandle* A_0)
	{
		Module1.sch(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DmgPropertyInstanceHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DmgPropertyInstanceHandle* A_0, DmgPropertyInstanceHandle* A_1)
	{
		Module1.aflh(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DmgPropertyInstanceHandle* A_0)
	{
		Module1.uew(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct Dmg3DContainerHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(Dmg3DContainerHandle* A_0, Dmg3DContainerHandle* A_1)
	{
		Module1.yjo(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(Dmg3DContainerHandle* A_0)
	{
		Module1.wcq(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct SymbolReferenceHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(SymbolReferenceHandle* A_0, SymbolReferenceHandle* A_1)
	{
		Module1.sre(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(SymbolReferenceHandle* A_0)
	{
		Module1.sbk(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct LocationHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(LocationHandle* A_0, LocationHandle* A_1)
	{
		Module1.uhh(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(LocationHandle* A_0)
	{
		Module1.ubx(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct FunctionDefinitionLibraryHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(FunctionDefinitionLibraryHandle* A_0, FunctionDefinitionLibraryHandle* A_1)
	{
		Module1.vps(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(FunctionDefinitionLibraryHandle* A_0)
	{
		Module1.ubn(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native page handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct PageHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(PageHandle* A_0, PageHandle* A_1)
	{
		Module1.sbg(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(PageHandle* A_0)
	{
		Module1.sbf(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMFunctionHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMFunctionHandle* A_0, DMFunctionHandle* A_1)
	{
		Module1.rto(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DMFunctionHandle* A_0)
	{
		Module1.ruq(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMPlaObjectHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMPlaObjectHandle* A_0, DMPlaObjectHandle* A_1)
	{
		Module1.uwe(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DMPlaObjectHandle* A_0)
	{
		Module1.txk(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DMFunction3DHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMFunction3DHandle* A_0, DMFunction3DHandle* A_1)
	{
		Module1.sae(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DMFunction3DHandle* A_0)
	{
		Module1.saf(A_0);
	}
}
/// <summary>
/// Opaque 104-byte native record, larger than the 24-byte handles. Its size must match the native
/// layout exactly.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 104)]
public struct EsAssemblyInfo
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(EsAssemblyInfo* A_0, EsAssemblyInfo* A_1)
	{
		Module1.sgx(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(EsAssemblyInfo* A_0)
	{
		Module1.sgw(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native filter object. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct DbPtFilterPredicate
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DbPtFilterPredicate* A_0, DbPtFilterPredicate* A_1)
	{
		Module1.umt(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DbPtFilterPredicate* A_0)
	{
		Module1.umu(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ConnectionHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ConnectionHandle* A_0, ConnectionHandle* A_1)
	{
		Module1.sro(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(ConnectionHandle* A_0)
	{
		Module1.rtr(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct ConnectionDefinitionPointHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(ConnectionDefinitionPointHandle* A_0, ConnectionDefinitionPointHandle* A_1)
	{
		Module1.rtp(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(ConnectionDefinitionPointHandle* A_0)
	{
		Module1.rur(A_0);
	}
}
/// <summary>
/// Opaque 24-byte native handle. It is copied and released only through the routines below.
/// </summary>
[CLSCompliant(false)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct DMCabRoutingSegmentHandle
{
	private long _storage;
	[SpecialName]
	public unsafe static void CopyFrom(DMCabRoutingSegmentHandle* A_0, DMCabRoutingSegmentHandle* A_1)
	{
		Module1.wbu(A_0, A_1);
	}
	[SpecialName]
	public unsafe static void Destroy(DMCabRoutingSegmentHandle* A_0)
	{
		Module1.uei(A_0);
	}
}
}
