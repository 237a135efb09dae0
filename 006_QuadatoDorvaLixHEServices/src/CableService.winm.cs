using System;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.HEServices
{
  /// <summary>
  /// Service for cables.
  /// </summary>
  public class CableService : IDisposable
  {
    /// <summary>
    /// Creates a cable service with no state.
    /// </summary>
    public CableService()
    {
    }

    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    /// <param name="disposing"><c>true</c> means explicit call; <c>false</c> means called by Finalize().</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Releases the allocated ressources.
    /// </summary>
    public void Dispose()
    {
      // Dispose(bool) is empty; this only keeps the standard pattern.
      Dispose(true);
      // Prevents a finalizer from running if a subclass adds one.
      System.GC.SuppressFinalize(this);
    }
  }
}
