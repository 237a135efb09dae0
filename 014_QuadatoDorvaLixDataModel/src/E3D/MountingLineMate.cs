namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>
/// A line mate for mounting lines, with no extra members.
/// </summary>
public class MountingLineMate : LineMate
{
  /// <summary>
  /// Passes the native mate and source through to LineMate unchanged.
  /// </summary>
  internal unsafe MountingLineMate(InternalMatePointer* pMate, Placement3D pSource) : base(pMate, pSource)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.E3D.MountingLineMate" /> class.
  /// </summary>
  public MountingLineMate()
  {
  }
    }
