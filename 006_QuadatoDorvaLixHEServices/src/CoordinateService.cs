using System;
using System.Runtime.ExceptionServices;

using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;


#pragma warning disable 1591
namespace Quadato.DorvaLix.HEServices
{
  /// <summary>
  /// A class providing methods for coordinate transformation between different coordinate systems.
  /// </summary>
  /// <example>
  /// for example,  transform the coordinate from calnezo coordinate system into the coordinate in the 7Layout.
  /// Note: All the coordinates in 7Layout starts with the reference symbol "*". 
  /// <code>
  /// 
  /// Page.PointFCollection points = new Page.PointFCollection();
  /// Page.PointF p1 = new Page.PointF();
  /// Page.PointF p2 = new Page.PointF();
  /// p1.x = 1000.0;
  /// p1.y = 2000.0;
  /// p2.x = 3000.0;
  /// p2.y = 4000.0;
  /// points.Add(p1);
  /// points.Add(p2);
  /// CoordinateService coordService = new CoordinateService();
  /// Page.PointFCollection transform = coordService.TransformPointsCS(points, Page.Presentation.EditMode.CoordinateSystem.Calnezo, Page.Presentation.EditMode.CoordinateSystem.Layout);
  /// </code>
  /// </example>
  public class CoordinateService : IDisposable
  {
    /// <summary>
    /// Creates a coordinate service with no state.
    /// </summary>
    public CoordinateService()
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
      // Dispose(bool) is empty, so nothing native is freed.
      Dispose(true);
      // Skips any finalizer from a derived class after disposal.
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Coordinate systems the CoordinateService can handled in.
    /// </summary>
    public enum CoordinateSystems
    {
      /// <summary>
      /// Redlining of drawn something in layout space (7 Layout "*").
      /// </summary>
      COORDSYSTEM_GRAPHIC,
      /// <summary>
      /// QUADATO graphical project data.
      /// </summary>
      COORDSYSTEM_CALNEZO,
      /// <summary>
      /// Structured text-based project data.
      /// </summary>
      COORDSYSTEM_FLUID,
      /// <summary>
      /// Process textual.
      /// </summary>
      COORDSYSTEM_PROCESS
    }
  }
}
#pragma warning restore 1591
