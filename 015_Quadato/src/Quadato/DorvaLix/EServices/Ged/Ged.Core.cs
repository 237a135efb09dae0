// The parts of the graphical interactions: what kind an interaction is, the objects an insert
// interaction inserted (Insert) wrapped in their classes (Util), a position's native data and its text form, and the
// native context of an interaction context.
using System;
using System.Collections.Generic;
using System.Globalization;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices.Ged
{
    public partial class Interaction
    {
        public virtual bool IsInsertInteraction
        {
            get { return false; }
        }

        public virtual bool IsSelectionInteraction
        {
            get { return false; }
        }
    }

    /// <summary>The objects an insert interaction inserted, as the graphical editor holds them (new handles).</summary>
    internal static unsafe class Insert
    {
        internal static IntPtr[] GetInsertedItems(XGedInteraction* pInteraction) => NativeGed.GetInsertedItems(pInteraction);

        internal static IntPtr[] GetInsertedItems(InteractionProxy* pProxy) => NativeGed.GetInsertedItems(pProxy);
    }

    /// <summary>Native object handles as managed objects: each wrapped in the class of its type; the handles are released.</summary>
    internal static unsafe class Util
    {
        internal static StorableObject[] GetStorableObjects(IntPtr[] handles)
        {
            List<StorableObject> objects = new List<StorableObject>();
            foreach (IntPtr handle in handles)
            {
                try
                {
                    objects.Add(InternalObjectFactory.CreateStorableObject((BaseHandle*)handle.ToPointer()));
                }
                finally
                {
                    NativeDataModel.DeleteHandle(handle.ToPointer());
                }
            }
            return objects.ToArray();
        }

        /// <summary>The placements among the objects of the handles.</summary>
        internal static Placement[] GetPlacements(IntPtr[] handles)
        {
            List<Placement> placements = new List<Placement>();
            foreach (StorableObject obj in GetStorableObjects(handles))
            {
                if (obj is Placement placement)
                {
                    placements.Add(placement);
                }
            }
            return placements.ToArray();
        }
    }

    public partial class Position
    {
        /// <summary>Releases the native position when this object made it.</summary>
        private unsafe void freeNativeData()
        {
            if (this.m_bDelete)
            {
                NativeGed.DeletePosition(this.m_pPos);
            }
            this.m_pPos = null;
            this.m_bDelete = false;
        }

        /// <summary>Makes the position the point of the text ("x;y" or "x;y;z", invariant numbers).</summary>
        private unsafe void SetFromString(string @string)
        {
            string[] parts = @string.Split(';');
            double[] values = new double[3];
            for (int i = 0; i < parts.Length && i < 3; i++)
            {
                values[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
            }
            this.freeNativeData();
            this.m_pPos = NativeGed.NewPosition(values[0], values[1], values[2]);
            this.m_bDelete = true;
        }
    }

    public partial class InteractionEvent
    {
        private unsafe void DisposeUnmanaged()
        {
            if (this.m_bDelete)
            {
                NativeHandle.Delete(this.m_pEvent);
            }
            this.m_pEvent = null;
        }
    }

    public partial class InteractionContext
    {
        private unsafe XGedInteractionContext* m_pNativeContext;

        internal unsafe XGedInteractionContext* getNativeContext()
        {
            return this.m_pNativeContext;
        }
    }
}
