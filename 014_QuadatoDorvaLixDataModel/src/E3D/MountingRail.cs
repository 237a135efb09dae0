/*
 * Wraps a native mounting-rail handle as a BarBase item. The typed constructor casts the rail
 * handle to the bar-base handle type for BarBase, and setHandle re-types a generic handle to the
 * rail type. createStorableObject builds a new native rail, and Properties builds a
 * MountingRailPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a MountingRail.</summary>
public class MountingRail :
    BarBase
{
  private protected unsafe MountingRail(DMCabMountingRailHandle* handle) : base((DMCabBarBaseHandle*) handle)
  {
  }

  /// <summary>
  /// Chains through BarBase's parameterless constructor, which passes a null handle down to
  /// Function3D.
  /// </summary>
  public unsafe MountingRail() : base()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public MountingRailPropertyList Properties => (MountingRailPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabMountingRailHandle>());

  internal static ushort getStaticTypeId() => DMCabMountingRailHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabMountingRailHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new MountingRailPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // The finally block keeps base.Dispose running with the same flag when the release step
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
    InternalTypeId = 178, // 0x000000B2
  }
    }
