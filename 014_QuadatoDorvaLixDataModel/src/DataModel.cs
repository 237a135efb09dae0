/*
 * Managed data-model classes wrap native objects reached through pointers and calls into Module1.
 * ProcessDefinition, PCTLoopPlacement and PCTFunctionPlacement each pair with a property-list
 * class. Each builds that list lazily on the first Properties read and caches it in the shared
 * properties field. setHandle and createStorableObject pass native handles and ids straight to
 * Module1 functions. Every class with a Dispose override follows the same two-path pattern and
 * always ends in base.Dispose. The sized structs give managed code blocks of native size, and
 * ProjectSchemeSetting runs Set during construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
	/// <summary>
	/// Declares no members, so a User carries nothing beyond what object provides.
	/// </summary>
	public class User
	{
	}
}

namespace Quadato.DorvaLix.DataModel
{
	/// <summary>
	/// Property list created by PCTLoopPlacement.createPropertyList and the base of the
	/// function-placement list.
	/// </summary>
	public class PCTLoopPlacementPropertyList : SymbolReferencePropertyList
	{
		/// <summary>
		/// Hands the owning object to the base list; PCTLoopPlacement.createPropertyList calls this
		/// form with itself.
		/// </summary>
		public PCTLoopPlacementPropertyList(StorableObject obj) : base(obj)
		{
		}

		public PCTLoopPlacementPropertyList()
		{
		}

		/// <summary>
		/// Both release hooks are empty here; Dispose still calls them, so the class keeps the same
		/// two-path shape as the rest.
		/// </summary>
		private void ReleaseManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// disposing is true for an explicit Dispose call and false when called from a finalizer; the
			// two paths release different sets of resources.
			if (disposing)
			{
				// The finally makes base.Dispose(true) run even when ReleaseManaged throws, so
				// base cleanup is not skipped; the exception still propagates after it.
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			// Finalizer path (disposing false): only ReleaseNative runs, since other managed objects may
			// already be finalized and must not be touched here.
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// List returned by ProcessDefinition.Properties; its Dispose repeats the loop-placement list's
	/// pattern step for step.
	/// </summary>
	public class ProcessDefinitionPropertyList : PotentialDefinitionPropertyList
	{
		public ProcessDefinitionPropertyList(StorableObject obj) : base(obj)
		{
		}

		public ProcessDefinitionPropertyList()
		{
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// Derives from the loop-placement list, so an instance can be used wherever a
	/// PCTLoopPlacementPropertyList is expected.
	/// </summary>
	public class PCTFunctionPlacementPropertyList : PCTLoopPlacementPropertyList
	{
		public PCTFunctionPlacementPropertyList(StorableObject obj) : base(obj)
		{
		}

		public PCTFunctionPlacementPropertyList()
		{
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseNative()
		{
		}

		/// <summary>
		/// Adds nothing of its own: the attached-property set holds exactly what the base class
		/// puts into array.
		/// </summary>
		private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
		{
			base.addAttachedProperties(array);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}

	public class ProcessDefinition : PotentialDefinition
	{
		/// <summary>
		/// The cast keeps the same address and only changes the pointer's static type; no
		/// conversion takes place.
		/// </summary>
		private protected unsafe ProcessDefinition(ProcessDefinitionHandle* handle) : base((PotentialDefinitionHandle*)handle)
		{
		}

		/// <summary>
		/// Passes a null handle to the base constructor instead of an existing one.
		/// </summary>
		public unsafe ProcessDefinition() : base(null)
		{
		}

		private void ReleaseManaged()
		{
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		/// <summary>
		/// Lazy and cached: the first read finds properties null and calls createPropertyList,
		/// which builds a list bound to this object and stores it. A second read returns that same
		/// instance.
		/// </summary>
		public ProcessDefinitionPropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = this.properties;
				// The cast throws InvalidCastException if properties holds a list of another
				// UniversalPropertyList type.
				return (ProcessDefinitionPropertyList)((universalPropertyList == null) ? this.createPropertyList() : universalPropertyList);
			}
		}

		internal unsafe override void setHandle(BaseHandle* handle)
		{
			// Passes the incoming handle and the constant 144 to Module1.rea and gives the result
			// to useHandle. The placement classes do the same with their own Module1 function and
			// the same constant.
			this.useHandle(Module1.rea(handle, 144u));
		}

		private protected unsafe override void createStorableObject(BaseHandle* result, ushort nId)
		{
			// result and nId go straight to Module1.vik with no check here, so every nId value is
			// passed through unchanged.
			Module1.vik(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			// Storing the list in properties before returning is what lets Properties reuse it;
			// without the store, each read would build a new list.
			ProcessDefinitionPropertyList processDefinitionPropertyList = new ProcessDefinitionPropertyList(this);
			this.properties = processDefinitionPropertyList;
			return processDefinitionPropertyList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Each class nests its own DMClassId: 234 here, 143 in PCTLoopPlacement and 145 in
		/// PCTFunctionPlacement.
		/// </summary>
		protected internal enum DMClassId
		{
			InternalTypeId = 234
		}
	}

	public class PCTLoopPlacement : SymbolReference
	{
		private protected unsafe PCTLoopPlacement(DMPltHandle* handle) : base((SymbolReferenceHandle*)handle)
		{
		}

		/// <summary>
		/// Unlike the other public constructors here, this one calls the base's parameterless
		/// constructor rather than passing null.
		/// </summary>
		public PCTLoopPlacement()
		{
		}

		private void ReleaseManaged()
		{
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		public PCTLoopPlacementPropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = this.properties;
				return (PCTLoopPlacementPropertyList)((universalPropertyList == null) ? this.createPropertyList() : universalPropertyList);
			}
		}

		internal unsafe override void setHandle(BaseHandle* handle)
		{
			this.useHandle(Module1.rrz(handle, 144u));
		}

		private protected unsafe override void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.xvd(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			PCTLoopPlacementPropertyList pctloopPlacementPropertyList = new PCTLoopPlacementPropertyList(this);
			this.properties = pctloopPlacementPropertyList;
			return pctloopPlacementPropertyList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 143
		}
	}

	/// <summary>
	/// Overrides setHandle, createStorableObject and createPropertyList, so each of those steps
	/// uses the function-specific Module1 call or list type.
	/// </summary>
	public class PCTFunctionPlacement : PCTLoopPlacement
	{
		private protected unsafe PCTFunctionPlacement(DMPltFunctionHandle* handle) : base((DMPltHandle*)handle)
		{
		}

		public unsafe PCTFunctionPlacement() : base(null)
		{
		}

		private void ReleaseManaged()
		{
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		/// <summary>
		/// This property hides the base one rather than overriding it. Through a PCTLoopPlacement
		/// reference, the base getter runs and casts to PCTLoopPlacementPropertyList, which still
		/// succeeds because the function list derives from it.
		/// </summary>
		public PCTFunctionPlacementPropertyList Properties
		{
			get
			{
				UniversalPropertyList universalPropertyList = this.properties;
				return (PCTFunctionPlacementPropertyList)((universalPropertyList == null) ? this.createPropertyList() : universalPropertyList);
			}
		}

		internal unsafe override void setHandle(BaseHandle* handle)
		{
			this.useHandle(Module1.rrx(handle, 144u));
		}

		private protected unsafe override void createStorableObject(BaseHandle* result, ushort nId)
		{
			Module1.xva(result, nId);
		}

		private protected override UniversalPropertyList createPropertyList()
		{
			PCTFunctionPlacementPropertyList pctfunctionPlacementPropertyList = new PCTFunctionPlacementPropertyList(this);
			this.properties = pctfunctionPlacementPropertyList;
			return pctfunctionPlacementPropertyList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}

		protected internal enum DMClassId
		{
			InternalTypeId = 145
		}
	}
}

/// <summary>
/// Each struct gets the byte count in Size, whatever its one private field covers. Here 32 bytes
/// are reserved while the long fills only the first 8, and managed code cannot name the rest.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct AfEvParEPrivateSettings
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct DMAllTablesQuery
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DMOpcItemHandle
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 176)]
[NativeCppClass]
internal struct DMSettingNodeHandle
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct DbPtManager
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 296)]
[NativeCppClass]
internal struct DbPtServiceData
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 264)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DmgLineSet
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DmgLineSetHandle
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct ELanguageString
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[NativeCppClass]
internal struct EPrivateSettings
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EPropertyDefTable
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct ERegExpression
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[CLSCompliant(false)]
public struct ESNodeHandle
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct ESettings
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct EsDevTag
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[CLSCompliant(false)]
public struct EsMacroDevice
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[CLSCompliant(false)]
public struct EsMacroDeviceList
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[CLSCompliant(false)]
public struct EsModuleHandlingTools
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct EsVariantValancy
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IEPathMapInterpreter
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IXSettingsExtChangeObserver
{
	private long data;
}

/// <summary>
/// The field is an int of 4 bytes, so 8 of the 12 reserved bytes lie past it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct PmSameDbObjectId
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct PmSameObject
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct PmTempPageLessOrder
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 128)]
[NativeCppClass]
internal struct XPamePart
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct XPameParts
{
	private long data;
}

/// <summary>
/// Explicit layout puts the field at offset 0; Size 16 reserves the 8 bytes that follow it as well.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
[NativeCppClass]
internal struct _Dconst
{
	[FieldOffset(0)]
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct _TP_CALLBACK_ENVIRON_V1
{
	private long data;
}

[StructLayout(LayoutKind.Explicit, Size = 16)]
[NativeCppClass]
internal struct __m128
{
	[FieldOffset(0)]
	private long data;
}

/// <summary>
/// Size 8 equals the long at offset 0, so the field covers the whole struct.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
[NativeCppClass]
internal struct __m64
{
	[FieldOffset(0)]
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct localeinfo_struct
{
	private long data;
}

namespace std
{
	/// <summary>
	/// Declared inside namespace std; its Size of 8 matches the single long exactly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct type_index
	{
		private long data;
	}
}

namespace Quadato.DorvaLix.DataModel
{
	public partial class ProjectSchemeSetting : Quadato.DorvaLix.Base.SchemeSetting
	{
		/// <summary>
		/// If Set throws, succeeded stays false and the finally disposes the partly built object so its
		/// base resources are not left for the finalizer.
		/// </summary>
		internal ProjectSchemeSetting(ushort dbID)
		{
			// m_DbID is assigned before Set so it is already in place when Set runs.
			this.m_DbID = dbID;
			bool succeeded = false;
			try
			{
				this.Set();
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}

		public ProjectSchemeSetting()
		{
			// 65535 is held here until Init(string, Project) replaces it with the value
			// Module1.sca returns for the project's handle.
			this.m_DbID = ushort.MaxValue;
			bool succeeded = false;
			try
			{
				this.Set();
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Here and in the entity classes, ReleaseManaged also calls ReleaseNative. So an explicit
		/// Dispose runs both hooks, while the finalizer path runs only the native one; in the
		/// property lists the two stay separate.
		/// </summary>
		private void ReleaseManaged()
		{
			this.ReleaseNative();
		}

		private void ReleaseNative()
		{
		}

		public unsafe virtual void Init(string strScheme, Project oProj)
		{
			// The project's value is stored before the one-argument Init is called, so that call
			// runs with it already in place.
			this.m_DbID = Module1.sca(oProj.getHandle());
			this.Init(strScheme);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.ReleaseNative();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
