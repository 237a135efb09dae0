/*
 * A ChangedItem that also records a rotation: a centre point, a per-axis angle and a force-set
 * flag, all fixed at construction. DebuggerDisplay and Clone extend the base versions, so both the
 * display text and any copy keep the rotation data.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Common
{
    public class ChangedItemRot : ChangedItem
    {
        public ChangedItemRot(object parentObject, string propertyName, object oldValue, object newValue,
            Point3 rotCenter, Vector3 angle, bool useBufferValue = false, bool forceSet = false) : base(parentObject,
            propertyName, oldValue, newValue, useBufferValue)
        {
            RotCenter = rotCenter;
            Angle = angle;
            ForceSet = forceSet;
        }

        /// <summary>
        /// Центр ротации (x,y,z)
        /// </summary>
        public Point3 RotCenter { get; }

        /// <summary>
        /// Величина ротации (x,y,z в градусах)
        /// </summary>
        public Vector3 Angle { get; }

        /// <summary>
        /// Позиционирование жесткое (без оптимизации)
        /// </summary>
        public bool ForceSet { get; }

        public override string DebuggerDisplay => "{0} (ang: {1}, center: {2})".FormatMe(base.DebuggerDisplay,
            Angle, RotCenter);

        /// <summary>
        /// Every field is passed on, including ForceSet, so a copy rotates about the same centre by
        /// the same angle.
        /// </summary>
        public override ChangedItem Clone() => new ChangedItemRot(ParentObject, PropertyName, OldValue, NewValue,
            RotCenter, Angle, UseBufferValue, ForceSet);
    }
}
