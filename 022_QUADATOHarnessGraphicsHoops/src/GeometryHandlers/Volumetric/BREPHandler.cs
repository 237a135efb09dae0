/*
 * Implements the geometry handler interface with no effect at all. Create, Update and Delete do
 * nothing, and Create and Update return no transform. Every change-reflection flag is false, and
 * no rendering options, heuristics or visibility string is given, so geometries routed here add
 * nothing to the scene.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class BREPHandler : IGeometryHandler
	{
	    public Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
	    {
            return null;
        }

	    public Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
	    {
	        return null;
	    }

	    public void Delete(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
	    {
	    }

	    public bool ReflectQualityChange => false;
        public bool ReflectStyleChange => false;
	    public string RenderingOptions => null;
        public string Heuristics => null;
	    public string Visibility => null;
	    public bool ReflectWindowSizeChange => false;
	}
}
