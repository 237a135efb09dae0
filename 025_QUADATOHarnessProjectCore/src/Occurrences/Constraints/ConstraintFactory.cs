/*
 * Builds a constraint of the requested type between args.Master and args.Slave, and names it from
 * both ends. A Simple constraint needs only the base arguments. A PointOnFace constraint requires
 * PointOnFaceArgs and copies in the plane, the plane point and the offset. Any other type goes to
 * FailByPET and yields null.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    public static class ConstraintFactory
    {
        public static BaseOccConstraint CreateConstraint(FlexBaseOrganizer org, ConstraintType type, Args args)
        {
            // For ends named X1 and X2, the name is "X1 :: X2"; both ends must be non-null here.
            string name = args.Master.Name + " :: " + args.Slave.Name;

            switch (type)
            {
                case ConstraintType.Simple:
                    return new OccConstraintSimple(org)
                    {
                        Name = name

                    };

                case ConstraintType.PointOnFace:
                    // The as-cast yields null when plain Args were passed; FailByPET is then
                    // called with a message.
                    var pofArgs = args as PointOnFaceArgs;
                    if (pofArgs == null)
                        RedPillMod.FailByPET("Could not create PointOnFace constraint: wrong args ".FormatMe(type));
                    return new OccConstraintPointOnFace(org)
                    {
                        Name = name,
                        PlanePoint = pofArgs.PlanePoint,
                        MastersPlane = pofArgs.Plane,
                        Offset_VHL = new ValueHolderLight(pofArgs.Offset, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)),
                    };


                default:
                    RedPillMod.FailByPET("Could not create Constraint of type '{0}'".FormatMe(type));
                    return null;
            }
        }

        public class Args
        {
            public BaseOccurrence Master { get; set; }

            public BaseOccurrence Slave { get; set; }

            /// <summary>
            /// Copies field by field, so the copy shares the same Master and Slave objects.
            /// </summary>
            public virtual Args Clone()
            {
                return new Args
                {
                    Master = Master,
                    Slave = Slave
                };
            }
        }

        public class PointOnFaceArgs : Args
        {
            public Plane Plane { get; set; }

            public Point3 PlanePoint { get; set; }

            public float Offset { get; set; }

            /// <summary>
            /// Overridden so that cloning through an Args reference keeps the PointOnFace data and
            /// subtype.
            /// </summary>
            public override Args Clone()
            {
                return new PointOnFaceArgs
                {
                    Master = Master,
                    Slave = Slave,
                    Plane = Plane,
                    PlanePoint = PlanePoint,
                    Offset = Offset,
                };
            }
        }
    }
}
