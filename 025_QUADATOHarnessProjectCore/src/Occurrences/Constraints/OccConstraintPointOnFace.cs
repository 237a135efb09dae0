/*
 * Implements an offset constraint that keeps a slave at a set distance from a plane on the master.
 * The plane and a point on it are kept in master-local coordinates and mapped into world space
 * with the master's net transform, which gives the master point and the direction. The slave
 * position is its origin plus its handle offset. CorrectData re-aligns the stored point and offset
 * so that the slave sits at master point plus offset times the unit direction.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    [Serializable]
    [SerializedClass("o3_CPoOnFa")]    //OccC-PointOnFace
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic,    ApiName = "OccWsConstraintOffset")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdConstraintOffset")]
    public class OccConstraintPointOnFace : OccConstraintOffset
    {
        #region Serialized
        /// <summary>
        /// Persisted under short keys, so renaming the fields does not change the stored format.
        /// </summary>
        [Serialized("pl")]
        protected Plane _masterPlane;
        [Serialized("planePt")]
        protected Point3 _planePt;
        #endregion Serialized

        public OccConstraintPointOnFace()
        {
            InitializeRemovedFields();
        }

        public OccConstraintPointOnFace(FlexBaseOrganizer org)
            : base(org)
        {
            InitializeRemovedFields();
        }

        /// <summary>
        /// Registers "offs" as a removed float field, so the persistence layer knows it for this
        /// type; the offset value itself lives in the base _offset.
        /// </summary>
        private void InitializeRemovedFields()
        {
            this.AddRemovedField("offs", typeof(float));
        }

        #region Methods: Public API
        public Plane MastersPlane { get { return _masterPlane; } set { _masterPlane = value; } }
        public Point3 PlanePoint { get { return _planePt; } set { _planePt = value; } }

        #endregion Methods: Public API

        public override ConstraintType ConstraintType => ConstraintType.PointOnFace;
        /// <summary>
        /// Moves the master-local PlanePoint into world space, using the master's current
        /// transform.
        /// </summary>
        protected override Point3 MasterPoint => ConstraintMasterNetTransform * PlanePoint;
        /// <summary>
        /// Uses the plane normal turned by the same transform; CorrectData normalizes it, so the
        /// offset is measured in SI length.
        /// </summary>
        protected override Vector3 Direction => MastersPlane.Normal.GetTransformed(ConstraintMasterNetTransform);

        protected override Point3 GetPositionFromSlave(BaseOccurrence constraintSlave)
        {
            return GetOrigin(constraintSlave) + GetHandleOffset(constraintSlave);
        }

        protected override void CorrectData()
        {/********************************************************************************************************************
            * This methode is guaranteeing the cohesion between the properties MasterOcc,
            * Direction and InitialRealOffset and SlaveOcc.After this method, there should
            * always be the condition  (in SI):
            * MasterOcc.GetOrigin() + Direction * InitialRealOffset == SlaveOcc.GetOrigin()
            *
            **********************************************************************************************************************/
            var expectedSlavePosition = MasterPoint + _offset.SIValue * Direction.ToNormalized();
            // On a mismatch, the stored PlanePoint is taken to be in world coordinates and is
            // mapped back into master-local space with the inverse transform, and the offset is
            // refreshed from RealOffset.
            if (!SlavePoint.EqualsWithEps(expectedSlavePosition))
            {
                var pp = PlanePoint;
                PlanePoint = ConstraintMasterNetTransform.Inverse() * PlanePoint;
                _offset.SIValue = RealOffset;

                expectedSlavePosition = MasterPoint + _offset.SIValue * Direction.ToNormalized();
                // If the re-check still fails, the original PlanePoint is restored, the offset is
                // again taken from RealOffset, and an assertion is raised.
                if (!SlavePoint.EqualsWithEps(expectedSlavePosition))
                {
                    PlanePoint = pp;
                    _offset.SIValue = RealOffset;
                    RedPillMod.Assert(false, "dev.reviewer", "Constraint PointOnFace PlanePoint correction Failed");
                }
            }
        }
    }
}
