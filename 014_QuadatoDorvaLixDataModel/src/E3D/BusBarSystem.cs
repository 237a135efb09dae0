/*
 * Wraps a native busbar-system handle as a Function3D item, deriving straight from Function3D
 * rather than BarBase. setHandle re-types a generic handle to the busbar-system type, and
 * createStorableObject constructs a new native object of that type. Properties builds a
 * BusBarSystemPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a BusBarSystem.</summary>
public class BusBarSystem :
    Function3D
{
  private protected unsafe BusBarSystem(DMCabBusBarSystemHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  public unsafe BusBarSystem() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public BusBarSystemPropertyList Properties => (BusBarSystemPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabBusBarSystemHandle>());

  internal static ushort getStaticTypeId() => DMCabBusBarSystemHandle.getStaticTypeId();

  /// <summary>
  /// Builds the native busbar-system object into the caller's result slot under the given id.
  /// </summary>
  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabBusBarSystemHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new BusBarSystemPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // Either branch runs base.Dispose from a finally block, so the base cleanup is not skipped
    // when the release method throws.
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
    InternalTypeId = 188, // 0x000000BC
  }
    }
