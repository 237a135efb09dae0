/*
 * Wraps a native 3D context-property instance handle as a ContextPropertyPlacement. The protected
 * constructor casts that handle to the base's ContextPropertyInstanceHandle type, and setHandle
 * re-types a generic handle to the 3D instance type. Properties builds a
 * ContextPropertyPlacement3DPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class ContextPropertyPlacement3D :
    ContextPropertyPlacement
{
  private protected unsafe ContextPropertyPlacement3D(DMContextPropertyInstance3DHandle* handle) : base((ContextPropertyInstanceHandle*) handle)
  {
  }

  /// <summary>Initializes a new instance.</summary>
  public ContextPropertyPlacement3D()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public ContextPropertyPlacement3DPropertyList Properties => (ContextPropertyPlacement3DPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMContextPropertyInstance3DHandle>());

  /// <summary>
  /// This method is static, so the id is chosen by the class named at the call, not by an
  /// instance's runtime type.
  /// </summary>
  internal static ushort getStaticTypeId() => DMContextPropertyInstance3DHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMContextPropertyInstance3DHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new ContextPropertyPlacement3DPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // The finally block keeps base.Dispose running with the same flag even when the release step
    // throws.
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
    InternalTypeId = 167, // 0x000000A7
  }
    }
