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
        All = 0x000F,
        // Appended for 017's highlight modes that no traversal bit above means (OpD3DHighlightPathSegmentPointHelpers,
        // CmdD3DConnectShieldWire, CmdD3DCableConstructor): the connected group, extra selectable objects, a 3D shape.
        GroupConnected = 0x0010,
        ExtraSelectable = 0x0020,
        OC_3DShape = 0x0040
    }
}
