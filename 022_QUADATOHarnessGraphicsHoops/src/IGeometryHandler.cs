/*
 * Strategy for a geometry kind: creates, updates and deletes its HOOPS graphics for a scene node,
 * says whether quality, window-size or style changes require reprocessing, and supplies rendering
 * options, heuristics and visibility strings.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops
{
   internal interface IGeometryHandler
   {
      Matrix4? Create( HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry );

      Matrix4? Update( HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry );

      void Delete( HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry );

      bool ReflectQualityChange { get; }

      bool ReflectWindowSizeChange { get; }

      bool ReflectStyleChange { get; }

      string RenderingOptions { get; }

      string Heuristics { get; }

      string Visibility { get; }
   }
}
