namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>
/// A point mate for mounting points; it adds no members and uses PointMate's snapping.
/// </summary>
public class MountingPointMate : PointMate
{
  /// <summary>
  /// Passes the native mate and source through to PointMate unchanged.
  /// </summary>
  internal unsafe MountingPointMate(InternalMatePointer* pMate, Placement3D pSource) : base(pMate, pSource)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.E3D.MountingPointMate" /> class.
  /// </summary>
  public MountingPointMate()
  {
  }
    }
