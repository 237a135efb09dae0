/*
 * A line-type Mate. The internal constructor passes the native mate pointer and source Placement3D
 * to Mate, and Dispose runs the empty release methods before base.Dispose.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class LineMate : Mate
{
  internal unsafe LineMate(InternalMatePointer* pMate, Placement3D pSource) : base(pMate, pSource)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.E3D.LineMate" /> class.
  /// </summary>
  public LineMate()
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <summary>
  /// The finally block makes base.Dispose run with the same flag even if a release method throws.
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
