/*
 * Wraps a native routing-spline handle as a RoutingSegment. The typed constructor casts the spline
 * handle to the routing-segment handle type so it passes through RoutingSegment to Function3D.
 * setHandle re-types a generic handle to the spline type, and Properties builds a
 * RoutingSplinePropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a RoutingSpline.</summary>
public class RoutingSpline :
    RoutingSegment
{
  private protected unsafe RoutingSpline(DMCabRoutingSplineHandle* handle) : base((DMCabRoutingSegmentHandle*) handle)
  {
  }

  public unsafe RoutingSpline() : base()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public RoutingSplinePropertyList Properties => (RoutingSplinePropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabRoutingSplineHandle>());

  internal static ushort getStaticTypeId() => DMCabRoutingSplineHandle.getStaticTypeId();

  /// <summary>
  /// This overrides RoutingSegment's version, so creating a RoutingSpline builds a native spline
  /// object rather than a plain segment.
  /// </summary>
  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabRoutingSplineHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new RoutingSplinePropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // The finally block keeps base.Dispose running with the same flag if the release step throws.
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
    InternalTypeId = 238, // 0x000000EE
  }
    }
