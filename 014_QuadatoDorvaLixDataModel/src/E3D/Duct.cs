/*
 * Wraps a native duct handle as a BarBase item. The typed constructor casts the duct handle to the
 * bar-base handle type so it passes through BarBase to Function3D. setHandle re-types a generic
 * handle to the duct type, and Properties builds a DuctPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a Duct.</summary>
public class Duct :
    BarBase
{
  private protected unsafe Duct(DMCabDuctHandle* handle) : base((DMCabBarBaseHandle*) handle)
  {
  }

  /// <summary>
  /// base() runs BarBase's parameterless constructor, which hands Function3D a null handle.
  /// </summary>
  public unsafe Duct() : base()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public DuctPropertyList Properties => (DuctPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabDuctHandle>());

  internal static ushort getStaticTypeId() => DMCabDuctHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabDuctHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new DuctPropertyList(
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

  /// <summary>
  /// Because it is nested in Duct, this DMClassId hides the one declared in BarBase for code inside
  /// Duct.
  /// </summary>
  protected internal enum DMClassId
  {
    InternalTypeId = 173, // 0x000000AD
  }
    }
