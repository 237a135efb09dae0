/*
 * Simple offset constraint between two occurrences. It measures the distance along a remembered
 * direction, _lastVec, from the master position to the slave position. A position is the assembly
 * origin for assemblies, otherwise the bounding-sphere center of the special renderable. OnSelect
 * updates _lastVec from the current master-to-slave vector, then lets the base class store the
 * projected distance (RealOffset) in the offset value. The editable offset entry is never shown.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    /// <summary>
    /// Special object that holds realtions between two part occurrences
    /// </summary>
    [Serializable]
    [SerializedClass("o3_CSimple")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram,
               ApiName = "OccWsConstraintSimple")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram,
               ApiName = "OccWdConstraintSimple")]
    public class OccConstraintSimple : OccConstraintOffset
    {
        /// <summary>
        /// last used direction
        /// </summary>
        [SerializedAttribute("lastvec")]
        protected Vector3 _lastVec;

        #region propgrid interface

        /// <summary>
        /// Should switch Master and Slave
        /// </summary>
        [ForceRefresh]
        [Editable(Name = "pgnSwitchDirection", Description = "pgdSwitchDirection", Category = "pgcGeneral",
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.SwitchOrientation, QUADATO.Harness.Designer")]
        public object SwitchOrientation
        {
            // The getter hands the constraint itself to the property editor, and assigned values
            // are discarded.
            get { return this; }
            set { }
        }

        #endregion

        #region other things

        /// <summary>
        /// constraint type
        /// </summary>
        public override ConstraintType ConstraintType
        {
            get { return ConstraintType.Simple; }
        }

        /// <summary>
        /// central point of master element
        /// </summary>
        protected override Point3 MasterPoint
        {
            get { return GetPosition(ConstraintMaster); }
        }

        /// <summary>
        /// direction from point to point
        /// </summary>
        protected override Vector3 Direction
        {
            // Direction is the stored vector, not one recomputed from the current positions. It
            // changes only in OnSelect.
            get { return _lastVec; }
        }

        /// <summary>
        /// torget getposition
        /// </summary>
        /// <param name="constraintSlave"></param>
        /// <returns></returns>
        protected override Point3 GetPositionFromSlave(BaseOccurrence constraintSlave)
        {
            return GetPosition(constraintSlave);
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public OccConstraintSimple()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OccConstraintSimple(FlexBaseOrganizer org)
            : base(org)
        {
        }

        #endregion

        #region actions

        /// <summary>
        /// after selection, adjust position vector
        /// </summary>
        public override void OnSelect()
        {
            // Example: master at (0,0,0) and slave at (0,0,5) give (0,0,5), which normalizes to
            // (0,0,1). If _lastVec was (1,0,0), the two are not colinear, so _lastVec becomes
            // (0,0,1) and RealOffset computes 5.
            var vdir = new Vector3(MasterPoint, SlavePoint);
            // Coinciding points give a zero vector that can't be normalized, so _lastVec keeps its
            // previous value.
            if (!vdir.AllCloseToZero())
            {
                vdir.Normalize();
                // A new direction on the same line as the stored one does not replace it. Only a
                // change of line updates _lastVec.
                if (!Math3D.VectorsColinear(vdir, _lastVec))
                {
                    _lastVec = vdir;
                }
            }
            // Must come after _lastVec is updated, because the base OnSelect computes RealOffset
            // from Direction and writes it into the offset.
            base.OnSelect();
        }

        /// <summary>
        /// defines if property should be shown
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool ShowProperty(string name)
        {
            // The editable offset is always hidden here. Whether the read-only entry appears is
            // left to the base rules.
            if (name == "Offset_PG")
                return false;
            return base.ShowProperty(name);
        }

        #endregion

        #region StU

        /// <summary>
        /// compute the real position of an occurrence
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        private Point3 GetPosition(BaseOccurrence occ)
        {
            Point3 pos;
            // Assemblies use their origin rather than the bounding sphere of a renderable.
            var aocc = occ as BaseAssemblyOcc;
            if (aocc != null)
            {
                pos = aocc.GetOrigin();
            }
            else
            {
                var bocc = occ as BaseGraphOcc;
                // Unlike the base GetOrigin, which returns Point3.Zero here, a non-graphical
                // occurrence gives Point3.Invalid.
                if (bocc == null)
                    return Point3.Invalid;
                var rnd = bocc.GetSpecialRenderable();
                if (rnd == null)
                    return Point3.Invalid;
                // The center of the special renderable's bounding sphere is used, not its
                // transform origin.
                pos = rnd.BoundingSphere.center;
            }
            return pos;
        }

        #endregion
    }
}
