/*
 * Writes arc geometry values into a graphical placement property list through the inherited
 * setProp: radius, center X and Y, and start and end angles. Each uses a fixed id from 19320 to
 * 19324. Every named setter has an indexed partner, and for the end angle that partner is the
 * class indexer rather than a set_ method. Dispose runs an empty step and then forwards the
 * disposing flag to the base.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public class ArcPropertyList : GraphicalPlacementPropertyList
    {
        public ArcPropertyList(StorableObject obj) : base(obj)
        {
        }

        public ArcPropertyList()
        {
        }

        private void EmptyStepOne()
        {
        }

        private void EmptyStepTwo()
        {
        }

        /// <summary>
        /// Indexed write for id 19324, shared with DMG_ARC_ENDANGLE, so arc[0] = pv calls
        /// setProp(19324, 0, pv); with no getter, the indexer cannot be read.
        /// </summary>
        public PropertyValue this[int index] { set => setProp((AnyPropertyId)19324, index, value); }

        public PropertyValue DMG_ARC_ENDANGLE { set => setProp((AnyPropertyId)19324, value); }

        public PropertyValue DMG_ARC_RADIUS { set => setProp((AnyPropertyId)19320, value); }

        /// <summary>
        /// Uses the same id 19320 as DMG_ARC_RADIUS through the indexed overload, e.g.
        /// set_DMG_ARC_RADIUS(1, pv) calls setProp(19320, 1, pv).
        /// </summary>
        public void set_DMG_ARC_RADIUS(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)19320, index, pv);
        }

        public PropertyValue DMG_ARC_CENTER_X { set => setProp((AnyPropertyId)19321, value); }

        public void set_DMG_ARC_CENTER_X(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)19321, index, pv);
        }

        public PropertyValue DMG_ARC_CENTER_Y { set => setProp((AnyPropertyId)19322, value); }

        public void set_DMG_ARC_CENTER_Y(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)19322, index, pv);
        }

        public PropertyValue DMG_ARC_STARTANGLE { set => setProp((AnyPropertyId)19323, value); }

        public void set_DMG_ARC_STARTANGLE(int index, PropertyValue pv)
        {
            setProp((AnyPropertyId)19323, index, pv);
        }

        /// <summary>
        /// finally keeps base.Dispose running with the matching flag even if a step throws. The
        /// return stops the disposing path before the finalizer-path block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.EmptyStepOne();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.EmptyStepTwo();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
