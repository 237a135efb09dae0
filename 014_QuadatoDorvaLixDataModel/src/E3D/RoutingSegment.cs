/*
 * Wraps a native routing-segment handle as a Function3D item that RoutingSpline builds on. The
 * typed constructor casts the handle to the base handle type, and setHandle re-types a generic
 * handle to the segment type. createStorableObject builds a new native segment, and Properties
 * builds a RoutingSegmentPropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a RoutingSegment.</summary>
public class RoutingSegment :
    Function3D
{
  private protected unsafe RoutingSegment(DMCabRoutingSegmentHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  /// <summary>
  /// Passes a null handle to Function3D. RoutingSpline reaches this constructor through base().
  /// </summary>
  public unsafe RoutingSegment() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public RoutingSegmentPropertyList Properties => (RoutingSegmentPropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabRoutingSegmentHandle>());

  internal static ushort getStaticTypeId() => DMCabRoutingSegmentHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabRoutingSegmentHandle.construct(result, nId);

  /// <summary>
  /// The assignment caches the new list in properties and returns it, which Properties relies on to
  /// build the list only once.
  /// </summary>
  private protected override UniversalPropertyList createPropertyList() => this.properties = new RoutingSegmentPropertyList(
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
    InternalTypeId = 185, // 0x000000B9
  }
    }
