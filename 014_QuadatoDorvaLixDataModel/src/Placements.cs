// Members of the 2D placements (placement, group, line, text). Each reads or
// writes what the native object holds through the native-core stand-in.
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The graphical object behind the handle.</summary>
        internal static BaseHandle* sct(BaseHandle* handle) => handle;

        /// <summary>The id of the layer the graphical object is drawn on.</summary>
        internal static short vcp(BaseHandle* handle) => Module1.GetAttribute(handle, "LayerId", (short)0);

        /// <summary>The font index of the text info (a block of two ints: index, style flags).</summary>
        internal static int wqe(DmgTextInfo* pInfo) => ((int*)pInfo)[0];

        /// <summary>The style flags of the text info (1 bold, 2 italic, 4 underline, 0x100 strikeout).</summary>
        internal static int wqf(DmgTextInfo* pInfo) => ((int*)pInfo)[1];
    }

    public partial class Placement
    {
        /// <summary>The box the display shows for the placement (its two corners): the stored one, else its location.</summary>
        internal unsafe PointD[] GetBoundingBoxFromDisplayInterface()
        {
            PointD[] box = Module1.GetAttribute<PointD[]>(this.getHandle(), "DisplayBoundingBox", null);
            if (box != null)
            {
                return box;
            }
            PointD location = this.Location;
            return new PointD[] { location, location };
        }

        /// <summary>Scales the placement about the point (NaN: about its location).</summary>
        public unsafe void Scale(double fXAxis, double fYAxis, PointD ptScalingPoint)
        {
            PointD location = this.Location;
            if (double.IsNaN(ptScalingPoint.X) || double.IsNaN(ptScalingPoint.Y))
            {
                ptScalingPoint = location;
            }
            this.Location = new PointD(ptScalingPoint.X + (location.X - ptScalingPoint.X) * fXAxis, ptScalingPoint.Y + (location.Y - ptScalingPoint.Y) * fYAxis);
            Module1.SetAttribute(this.getHandle(), "Scale", new double[] { fXAxis, fYAxis });
        }

        /// <summary>Copies the placement into the group (bKeepProperties: the copy keeps the values of the original).</summary>
        public unsafe Placement CopyTo(Group destinationGroup, bool bKeepProperties)
        {
            BaseHandle* hCopy = (BaseHandle*)Module1.@new(24uL);
            NativeDataModel.CreateObject(hCopy, NativeDataModel.GetTypeId(this.getHandle()), Module1.GetProjectId(destinationGroup.getHandle()));
            try
            {
                if (bKeepProperties)
                {
                    Module1.CopyPropertyList(Module1.GetObjectPropertyList(this.getHandle()), Module1.GetObjectPropertyList(hCopy), true);
                }
                Module1.SetAttribute(hCopy, "X", this.Location.X);
                Module1.SetAttribute(hCopy, "Y", this.Location.Y);
                Module1.SetParent(hCopy, destinationGroup.getHandle());
                return InternalObjectFactory.CreateStorableObject(hCopy) as Placement;
            }
            finally
            {
                Module1.DeleteHandle(hCopy);
            }
        }
    }

    public partial class Group
    {
        /// <summary>The placements in the group.</summary>
        private unsafe Placement[] getSubPlacements()
        {
            return Module1.GetChildren<Placement>(this.getHandle(), 0u);
        }

        /// <summary>Puts the placements into the group.</summary>
        public virtual unsafe void InsertSubPlacements(Placement[] placements)
        {
            foreach (Placement placement in placements)
            {
                Module1.SetParent(placement.getHandle(), this.getHandle());
            }
        }

        /// <summary>Takes the placement out of the group into the group's parent; an empty group is removed on request.</summary>
        public unsafe void UnGroup(Placement placement, bool bRemoveEmptyGroup, bool bRedraw)
        {
            Module1.SetParent(placement.getHandle(), Module1.GetParentHandle(this.getHandle()));
            if (bRemoveEmptyGroup && this.getSubPlacements().Length == 0)
            {
                Module1.SetParent(this.getHandle(), null);
            }
            if (bRedraw)
            {
                this.GedRedraw();
            }
        }

        /// <summary>Takes the group out of its parent group.</summary>
        public unsafe void DeepUnGroup(bool bRemoveEmptyGroup)
        {
            BaseHandle* hParent = Module1.GetParentHandle(this.getHandle());
            Group parent = hParent == null ? null : InternalObjectFactory.CreateStorableObject(hParent) as Group;
            if (parent != null)
            {
                parent.UnGroup(this, bRemoveEmptyGroup, true);
            }
        }

        /// <summary>Asks the graphical editor to redraw (no editor here: nothing to redraw).</summary>
        private void GedRedraw()
        {
        }

        private static unsafe bool containsReportBlockRefernce(BaseHandle* handle)
        {
            return Module1.GetChildren<Placement>(handle, (uint)InternalTypeIds.TypeIds.ReportBlockReference).Length > 0;
        }
    }
}

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class Line
    {
        /// <summary>The point the line starts at.</summary>
        public virtual unsafe PointD StartPoint
        {
            get { return Module1.GetAttribute(this.getHandle(), "StartPoint", new PointD(0.0, 0.0)); }
            set { Module1.SetAttribute(this.getHandle(), "StartPoint", value); }
        }
    }

    public partial class TextBase
    {
        public partial class FontInfo
        {
            private unsafe void ReleaseFont()
            {
                if (this.internal_font != null)
                {
                    Module1.delete(this.internal_font);
                    this.internal_font = null;
                }
            }
        }
    }
}
