using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class PointMate : Mate
{
  /// <summary>
  /// Wraps a native mate that belongs to the source placement.
  /// </summary>
  internal unsafe PointMate(InternalMatePointer* pMate, Placement3D pSource) : base(pMate, pSource)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.E3D.PointMate" /> class.
  /// </summary>
  public PointMate()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <summary>
  /// Snaps this mate to the target mate using the specified rotation angle (if applicable).
  /// </summary>
  /// <param name="pTargetMate">The target mate.</param>
  /// <param name="dRotationAngle">The rotation angle.</param>
  public void SnapTo(PointMate pTargetMate, double dRotationAngle) => this.SnapTo((Mate) pTargetMate, dRotationAngle);

  /// <summary>
  /// Snaps this mate to target mate using the rotation angle if applicable.
  /// </summary>
  /// <param name="pTargetMate">The target mate.</param>
  public void SnapTo(Mate pTargetMate)
  {
    // Picks the SnapTo overload by target kind, each with zero angles or offsets; a null target or
    // any other kind does nothing.
    if (pTargetMate as PointMate != null)
    {
      this.SnapTo(pTargetMate, 0.0);
    }
    else if (pTargetMate as PlaneMate != null)
    {
      // A plane target takes three values, all passed as zero.
      this.SnapTo(pTargetMate, 0.0, 0.0, 0.0);
    }
    else if (pTargetMate as LineMate != null)
    {
      this.SnapTo(pTargetMate, 0.0);
    }
  }

  /// <summary>
  /// Base Dispose runs in finally, so it always runs.
  /// </summary>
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
    }
