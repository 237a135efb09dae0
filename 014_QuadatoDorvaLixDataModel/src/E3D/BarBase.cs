/*
 * Wraps a native bar-base handle as a Function3D item that BusBar, Duct and MountingRail build on.
 * The protected constructor narrows a typed handle to the base handle type, setHandle re-types a
 * generic handle, and Properties builds a BarBasePropertyList on first use and then returns the
 * cached one.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents the base of bar-shaped cabinet items such as busbars, ducts and mounting rails.</summary>
public class BarBase :
    Function3D
{
  /// <summary>
  /// Derived classes pass their own handle type here, and the cast turns it into the handle type
  /// Function3D takes.
  /// </summary>
  private protected unsafe BarBase(DMCabBarBaseHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  /// <summary>
  /// Passes a null handle. BusBar, Duct and MountingRail reach this constructor through base().
  /// </summary>
  public unsafe BarBase() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public BarBasePropertyList Properties => (BarBasePropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabBarBaseHandle>());

  internal static ushort getStaticTypeId() => DMCabBarBaseHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabBarBaseHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new BarBasePropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // This is true on an explicit Dispose and false on the finalizer path. The finally blocks make
    // base.Dispose run even if the release step throws.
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
    InternalTypeId = 171, // 0x000000AB
  }
    }
