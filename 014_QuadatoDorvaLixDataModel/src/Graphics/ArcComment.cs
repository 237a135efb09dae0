// The native graphic functions of arcs and comments, and the arc's ellipse.
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>The native graphic functions: the type id of a class, the cast of a handle to it, the creation of an object.</summary>
    internal static unsafe class Graphic
    {
        internal static BaseHandle* Graphic_NewArcHandle(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        internal static ushort Graphic_GetNmcArcId() => (ushort)InternalTypeIds.TypeIds.Arc;

        internal static void Graphic_CreateArc(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Arc, nId);

        internal static BaseHandle* Graphic_NewCommentHandle(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        internal static ushort Graphic_GetNmcCommentId() => (ushort)InternalTypeIds.TypeIds.Comment;

        internal static void Graphic_CreateComment(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Comment, nId);
    }

    public partial class Arc
    {
        /// <summary>Makes the arc an ellipse: the corner of its bounding rectangle, its radii and its tilt (degrees, clockwise).</summary>
        public unsafe void SetEllipse(PointD pntLocation, double crdRadiusX, double crdRadiusY, double nAngle)
        {
            this.Location = pntLocation;
            Module1.SetAttribute(this.getHandle(), "RadiusX", crdRadiusX);
            Module1.SetAttribute(this.getHandle(), "RadiusY", crdRadiusY);
            Module1.SetAttribute(this.getHandle(), "Angle", nAngle);
        }
    }
}
