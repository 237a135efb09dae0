/*
 * Wraps a native drill handle as a Function3D item. The typed constructor casts the drill handle
 * to the base handle type, and setHandle re-types a generic handle with As<DMCabDrillHandle>().
 * createStorableObject builds a new native drill object, and Properties builds a
 * DrillingPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a drilling object.</summary>
public class Drilling :
    Function3D
{
  private protected unsafe Drilling(DMCabDrillHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  public unsafe Drilling() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public DrillingPropertyList Properties => (DrillingPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabDrillHandle>());

  internal static ushort getStaticTypeId() => DMCabDrillHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabDrillHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new DrillingPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // This is true from an explicit Dispose and false from finalization. In both cases finally
    // hands the same flag to base.Dispose, even if the release step throws.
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
    InternalTypeId = 176, // 0x000000B0
  }
    }
