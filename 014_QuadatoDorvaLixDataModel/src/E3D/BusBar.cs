/*
 * Wraps a native busbar handle as a BarBase item. The constructor chain passes the busbar handle
 * up through BarBase to Function3D. setHandle re-types a generic handle to the busbar type, and
 * Properties builds a BusBarPropertyList on first use and then returns the cached one.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a BusBar.</summary>
public class BusBar :
    BarBase
{
  private protected unsafe BusBar(DMCabBusBarHandle* handle) : base((DMCabBarBaseHandle*) handle)
  {
  }

  public unsafe BusBar() : base()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public BusBarPropertyList Properties => (BusBarPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabBusBarHandle>());

  /// <summary>
  /// This method is static, so it hides BarBase.getStaticTypeId instead of overriding it. Callers
  /// get the busbar id only when they name BusBar.
  /// </summary>
  internal static ushort getStaticTypeId() => DMCabBusBarHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabBusBarHandle.construct(result, nId);

  /// <summary>
  /// The assignment stores the new list in properties and also returns it, which is what lets
  /// Properties cache it.
  /// </summary>
  private protected override UniversalPropertyList createPropertyList() => this.properties = new BusBarPropertyList(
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
    InternalTypeId = 174, // 0x000000AE
  }
    }
