using System;
using System.Runtime.InteropServices;

using System.Diagnostics.CodeAnalysis;

namespace Quadato.DorvaLix.DataModel.Internal
{
/// <summary>
///  <para>Represent a handle for position of the placements.</para>
///  <para>This handle will be used for setting and retrieving information of the array position of the placements in the layout space.</para>
///  <para>See also ArrayOptions.</para>
///  <para>See also ArrayWizard.</para>
///  <para>See also PlacementArray3DFunctions.</para>
///  <para>See also ArrayPlacements.</para>
/// </summary>
class ArrayPositionHandle : IDisposable 
{
  /// <summary>
  /// The position is stored unsigned and narrowed to int when read, so values above int.MaxValue do
  /// not survive the round trip.
  /// </summary>
  ulong m_iIndex;
  bool m_bRemoved;

/// <summary>
///  <para>Initializes a new instance of the Internal.ArrayPositionHandle class.</para>
/// </summary>
  public ArrayPositionHandle( ulong iIndex )
  {
      m_iIndex = iIndex;
      m_bRemoved = false;
  }

  private void cleanup()
  {
  }

  private void cleanupUnmanaged()
  {
  }

  public bool IsRemoved
  {
    get
    {
      return m_bRemoved;
    }
  }

  public int Index
  {
    get
    {
      // Once Removed has been called the position is invalid, and reading it throws instead of
      // returning a stale index.
      if ( m_bRemoved )
        throw new InvalidHandleException();
        
      return (int)m_iIndex;
    }
    // A negative value is stored as its two's-complement ulong and reads back as the same int.
    set { m_iIndex = (ulong)value; }
  }

  /// <summary>
  /// There is no way to clear the flag again; a removed handle stays removed.
  /// </summary>
  public void Removed()
  {
    m_bRemoved = true;
  }


	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    if (bDisposing)
    {
      cleanup();
    }
    else
    {
      cleanupUnmanaged();
    }
  }

/// <summary>
/// <para>See <see langword="IDisposable"/>.Dispose for details.</para>
/// </summary>
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}


}//namespace
