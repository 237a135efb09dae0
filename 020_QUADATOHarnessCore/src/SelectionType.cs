namespace QUADATO.Harness.Core
{
    [System.Flags]
    public enum SelectionType //Has to correspond to VECTORTYPE in the engine, 1X-Renderable, 2X-virtual entities
    {
        Renderable = 0x0001, //tr_obj_traversal 
        Plane = 0x0002, //tv_plane_traversal
        Edge = 0x0004, //te_line_traversal
        Vertex = 0x0008, //tp_point_traversal
        /// <summary>
        /// 0x000F is the OR of the four traversal bits above.
        /// </summary>
        All = 0x000F
    }
}
