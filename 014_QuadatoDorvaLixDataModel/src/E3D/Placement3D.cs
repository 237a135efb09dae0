// Members of Placement3D: its box and transformation, and the function it
// shows (the members of a function forward to it).
using System.Windows.Media.Media3D;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3D
    {
        /// <summary>The bounding box of the placement in its own coordinates.</summary>
        public virtual unsafe Rect3D GetBoundingBoxRelative()
        {
            return Module1.GetAttribute(this.getHandle(), "BoundingBoxRelative", Rect3D.Empty);
        }

        /// <summary>The transformation from the placement's coordinates to the absolute ones.</summary>
        public virtual unsafe Matrix3D AbsoluteTransformation
        {
            get { return Module1.GetAttribute(this.getHandle(), "AbsoluteTransformation", Matrix3D.Identity); }
            set { Module1.SetAttribute(this.getHandle(), "AbsoluteTransformation", value); }
        }

        /// <summary>Makes the function the placement shows available.</summary>
        private unsafe void checkFunction()
        {
            if (this.m_pFunction == null)
            {
                this.m_pFunction = Function.Wrap(this.getHandle());
            }
        }

        private void ReleaseResources()
        {
            if (this.m_pFunction != null)
            {
                this.m_pFunction.Dispose();
                this.m_pFunction = null;
            }
        }
    }
}
