// Members of BoxedDevice (and the page's functions it looks through).
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>The categories a boxed device may have.</summary>
        internal static Function.Enums.Category[] getBoxedFunctionCategories() => new Function.Enums.Category[] { Function.Enums.Category.Blackbox };
    }

    public partial class Page
    {
        /// <summary>The functions placed on the page, in the order they were placed.</summary>
        public virtual unsafe Function[] Functions => Module1.GetChildren<Function>(this.getHandle(), (uint)InternalTypeIds.TypeIds.Function);
    }

    public partial class BoxedDevice
    {
        /// <summary>Whether the function's location lies in the box (its bounding box, edges included).</summary>
        public virtual bool IsFunctionInside(Function function)
        {
            if (function == this)
            {
                return false;
            }
            PointD[] box = this.GetBoundingBox();
            PointD location = function.Location;
            return location.X >= System.Math.Min(box[0].X, box[1].X) && location.X <= System.Math.Max(box[0].X, box[1].X)
                && location.Y >= System.Math.Min(box[0].Y, box[1].Y) && location.Y <= System.Math.Max(box[0].Y, box[1].Y);
        }

        /// <summary>Lets the layer decide whether the box is shown.</summary>
        public virtual void SetVisibilityDependingOnLayer()
        {
            base.IsSetAsVisible = Placement.Visibility.ByLayer;
        }

        /// <summary>Whether the box is shown (not set invisible).</summary>
        public virtual bool IsVisible
        {
            get { return this.IsSetAsVisible != Placement.Visibility.Invisible; }
            set { base.IsSetAsVisible = value ? Placement.Visibility.Visible : Placement.Visibility.Invisible; }
        }
    }
}
