/*
 * Wraps a native routing-hose handle as a RoutingAccessory. The typed constructor casts the hose
 * handle to the routing-accessory handle type so it passes through RoutingAccessory to Function3D.
 * setHandle re-types a generic handle to the hose type, and Properties builds a
 * RoutingHosePropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a routing hose.</summary>
public class RoutingHose :
    RoutingAccessory
{
  private protected unsafe RoutingHose(DMCabRoutingHoseHandle* handle) : base((DMCabRoutingAccessoryHandle*) handle)
  {
  }

  public unsafe RoutingHose() : base()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public RoutingHosePropertyList Properties => (RoutingHosePropertyList) (this.properties ?? this.createPropertyList());

  /// <summary>
  /// This overrides RoutingAccessory's override, so a RoutingHose re-types handles to the hose type
  /// even when it is called through a RoutingAccessory reference.
  /// </summary>
  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabRoutingHoseHandle>());

  internal static ushort getStaticTypeId() => DMCabRoutingHoseHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabRoutingHoseHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new RoutingHosePropertyList(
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
  /// Because it is nested here, it hides RoutingAccessory.DMClassId for code inside RoutingHose.
  /// </summary>
  protected internal enum DMClassId
  {
    InternalTypeId = 240, // 0x000000F0
  }
    }
