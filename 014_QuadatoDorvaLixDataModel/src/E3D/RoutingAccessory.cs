/*
 * Wraps a native routing-accessory handle as a Function3D item that RoutingHose builds on. The
 * typed constructor casts the handle to the base handle type, and setHandle re-types a generic
 * handle to the accessory type. createStorableObject builds a new native accessory, and Properties
 * builds a RoutingAccessoryPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a routing accessory.</summary>
public class RoutingAccessory :
    Function3D
{
  private protected unsafe RoutingAccessory(DMCabRoutingAccessoryHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  /// <summary>
  /// Passes a null handle to Function3D. RoutingHose reaches this constructor through base().
  /// </summary>
  public unsafe RoutingAccessory() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public RoutingAccessoryPropertyList Properties => (RoutingAccessoryPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabRoutingAccessoryHandle>());

  internal static ushort getStaticTypeId() => DMCabRoutingAccessoryHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabRoutingAccessoryHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new RoutingAccessoryPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // An explicit Dispose takes the true branch and finalization takes the false one. In either
    // case finally runs base.Dispose even if the release step throws.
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
    InternalTypeId = 239, // 0x000000EF
  }
    }
