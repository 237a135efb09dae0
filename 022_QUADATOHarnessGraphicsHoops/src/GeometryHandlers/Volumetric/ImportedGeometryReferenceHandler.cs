/*
 * Shows imported shells as per-node references to one shared shell, so several nodes can display
 * the same mesh. On first use, Create activates the shared shell's readers, inserts the shell
 * inside the model object library segment and then disposes the readers. Each reference then gets
 * its own id that points at the shell's id. RegisterHoopsGeometry makes the same link for a shell
 * inserted elsewhere, after first moving it into the geometry library. Both paths install a
 * dispose routine on the shell, and Update does nothing.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class ImportedGeometryReferenceHandler : BaseHandler
	{
		public ImportedGeometryReferenceHandler() : base(false, false) { }

		public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
		{
			var gr = geometry as ImportedGeometryReference;
		    var shellGeometry = gr.GetSharedGeometry(node) as ImportedShellGeometry;

            // A reference whose shared geometry is not an imported shell is left without an id.
            if (null == shellGeometry) return null;
		    CreateSharedSegment(shellGeometry, gr, hoops3d, node);

		    return null;
        }

	   internal static void RegisterHoopsGeometry(ImportedShellGeometry i, ImportedGeometryReference ir, SceneNode node)
	    {
	        var gcImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;

	        gcImpl.Move(i.InternalId, Hoops3d.GetGeometryLibraryKey());
	        ir.InternalId = 0;
	        ir.InternalId = gcImpl.ReferenceGeometry(i.InternalId, node.InternalId);
	        i.DisposeImplementation = DisposeImportedGeomHSF;
	    }

	    private void CreateSharedSegment(ImportedShellGeometry i, ImportedGeometryReference ir, Hoops3d hoops3d, SceneNode node)
	    {
	        var gh = GeometryHandlerFactory.Instance.GeometryHandlerImpl;
	        var gcImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;

	        // HasNoVertices marks a shell already found to have no vertex data, so later
	        // references skip activation and insertion.
	        if (!i.IsCreated && !i.HasNoVertices) // if shell geom was not created
	        {
	            i.Activate(node);
	            if (i.VerticeR != null && i.IndicesR != null)
	            {
                    // Open and Close bracket the insert so that the shell is created inside the
                    // model object library segment.
                    gcImpl.Open(hoops3d.ModelObjectLibrary.KeyId);
                    i.InternalId = gh.InsertShellGeometry(i.VerticeR, i.IndicesR, i.NormalsR, i.TexCoordsR);
	                if (i.InternalId == -1) // if geometry not created
	                {
	                    Log.Write($"!!! Not created shared geom : {i.ID}");
	                }
                    gcImpl.Close();
	            }
	            else
	            {
	                i.HasNoVertices = true;
	            }
	            i.DisposeReaders();
            }
	        // Reached both for a shell inserted just above and for one inserted earlier through
	        // another reference.
	        if (i.IsCreated && !i.HasNoVertices) // if shell geom was created 
	        {                                  
	            ir.InternalId = gcImpl.ReferenceGeometry(i.InternalId, node.InternalId);
	            i.DisposeImplementation = DisposeImportedGeom;
            }
	    }

	    internal static string GetGeometrySegmentName(ImportedShellGeometry g)
	    {
	        return "geom_" + g.ID;
	    }

        /// <summary>
        /// Deletes the shell's entity through the node implementation and then clears its id;
        /// DisposeImportedGeom only clears the id.
        /// </summary>
        private static void DisposeImportedGeomHSF(object obj)
	    {
	        var geom = obj as Geometrics.Geometries.Base.Geometry1;

	        if (!geom.IsCreated)
	        {
	            return;
	        }

            var gcImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;
            gcImpl.Delete(geom.InternalId);
	        geom.InternalId = 0;
        }

	    private static void DisposeImportedGeom(object obj)
	    {
	        var geom = obj as Geometrics.Geometries.Base.Geometry1;

	        if (!geom.IsCreated)
	        {
	            return;
	        }
	        geom.InternalId = 0;
        }

		public override Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
		{
			return null;
        }
	}
}
