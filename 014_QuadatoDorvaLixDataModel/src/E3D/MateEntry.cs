/*
 * Wraps a native streamable-object handle as a Placement3D. The typed constructor casts that
 * handle to DMFunction3DHandle for the base, and setHandle re-types a generic handle to the
 * streamable-object type. createStorableObject builds a new object of that type, and Properties
 * builds a MateEntryPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class MateEntry :
    Placement3D
{
  private protected unsafe MateEntry(DMStreamableObjectHandle* handle) : base((DMFunction3DHandle*) handle)
  {
  }

  public unsafe MateEntry() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public MateEntryPropertyList Properties => (MateEntryPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMStreamableObjectHandle>());

  /// <summary>
  /// This method is static, so it returns the streamable-object type's id. The class named at the
  /// call picks it, not an instance's runtime type.
  /// </summary>
  internal static ushort getStaticTypeId() => DMStreamableObjectHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMStreamableObjectHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new MateEntryPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    if (bDisposing)
    {
      try
      {
        this.releaseManaged();
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      try
      {
        this.releaseUnmanaged();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }

  protected internal enum DMClassId
  {
    InternalTypeId = 222, // 0x000000DE
  }
    }
