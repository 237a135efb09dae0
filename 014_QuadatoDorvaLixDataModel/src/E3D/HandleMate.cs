namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>
/// A point mate for handles; it adds no members and uses PointMate's snapping.
/// </summary>
public class HandleMate : PointMate
{
  /// <summary>
  /// Passes the native mate and source through to PointMate unchanged.
  /// </summary>
  internal unsafe HandleMate(InternalMatePointer* pMate, Placement3D pSource) : base(pMate, pSource)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.E3D.HandleMate" /> class.
  /// </summary>
  public HandleMate()
  {
  }
    }
