using System.ComponentModel;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    /// <summary>
    /// Constraint between objects that result into an offset
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram,
               ApiName = "BaseWsConstraint")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram,
               ApiName = "BaseWdConstraint")]
    public abstract class OccConstraintOffset : BaseOccConstraint
    {
        /// <summary>
        /// Offset
        /// </summary>
        [SerializedAttribute("offsVHL")]
        protected ValueHolderLight _offset;

        /// <summary>
        /// central point of master element
        /// </summary>
        protected abstract Point3 MasterPoint { get; }

        /// <summary>
        /// direction from point to point
        /// </summary>
        protected abstract Vector3 Direction { get; }

        /// <summary>
        /// torget getposition
        /// </summary>
        /// <param name="constraintSlave"></param>
        /// <returns></returns>
        protected abstract Point3 GetPositionFromSlave(BaseOccurrence constraintSlave);

        /// <summary>
        /// returns the occurrence we should move if we change the constraint
        /// e.g. the cross on a man, the child of an assembly etc
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected static BaseGraphOccWsp GetMoveableOcc(BaseOccurrence occ)
        {
            // For an assembly the first graphical child is moved, or null when it has none.
            var aocc = occ as BaseAssemblyOcc;
            if (aocc != null)
            {
                return aocc.GetAllGraphicalSuborderedObjects().OfType<BaseGraphOccWsp>().FirstOrDefault();
            }
            // A sub part cannot move alone, so its parent part is returned, or null if that parent
            // is not a BaseGraphOccWsp.
            var sp = occ as OccSubPart;
            if (sp != null)
                return sp.GetParentPart() as BaseGraphOccWsp;
            return occ as BaseGraphOccWsp;
        }

        /// <summary>
        /// returns the origin of the element
        /// taking into account the position of the element in the document
        /// e.g. contained in some assembly etc
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected static Point3 GetOrigin(BaseOccurrence occ)
        {
            Point3 pos;
            var aocc = occ as BaseAssemblyOcc;
            if (aocc != null)
            {
                pos = aocc.GetOrigin();
            }
            else
            {
                var bocc = occ as BaseGraphOcc;
                if (bocc == null)
                    return Point3.Zero;

                // Applies the full net transform to the local origin, so nesting inside assemblies
                // is included.
                pos = bocc.GetRenderable().GetNetTransform()*Point3.Zero;
            }
            return pos;
        }

        /// <summary>
        /// returns the position of the handler under the position of the object
        /// </summary>
        /// <param name="occ"></param>
        /// <returns></returns>
        protected static Vector3 GetHandleOffset(BaseOccurrence occ)
        {
            var bocc = occ as BaseGraphOcc;
            if (bocc != null)
            {
                var hnd = bocc.GetSpecialRenderable() as R3DHandleBase;
                if (hnd != null)
                {
                    // World offset of the handle from the part origin; for example a handle at
                    // (10,0,5) on a part at (10,0,0) gives (0,0,5).
                    var ho = hnd.GetNetTransform()*Point3.Zero -
                                        bocc.GetRenderable().GetNetTransform()*Point3.Zero;
                    return ho;
                }
            }
            return Vector3.Zero;
        }

        #region constructors

        ///<summary>
        /// Constructor
        ///</summary>
        protected OccConstraintOffset()
        {
            // Starts at zero in the default length unit; OnSelect overwrites it with the measured
            // distance.
            _offset = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param name="org">Organiser</param>
        protected OccConstraintOffset(FlexBaseOrganizer org)
            : base(org)
        {
            _offset = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
        }

        #endregion

        #region propgrid interface

        /// <summary>
        /// <see cref="PropGridUIItem{T}"/>
        /// </summary>
        [Editable(Name = "pgnOffset", Description = "pgdOffset", Category = "pgcGeneral", 
            UnitClass = UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ConstraintOffset, QUADATO.Harness.Designer")]
        public PropGridUIItem<ValueHolderLight> Offset_PG
        {
            // Returns a fresh item naming Offset_VHL on every get, so the grid edits the value
            // holder through that name; the setter does nothing.
            get { return new PropGridUIItem<ValueHolderLight>("Offset_VHL"); }
            set { }
        }

        /// <summary>
        /// <see cref="PropGridUIItem{T}"/>
        /// </summary>
        [Editable(Name = "pgnOffset", Description = "pgdOffset", Category = "pgcGeneral", 
            UnitClass = UNIT_CLASS.LENGTH,
            Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ConstraintOffset, QUADATO.Harness.Designer", ReadOnly = true)]
        public PropGridUIItem<ValueHolderLight> Offset_PG_RO
        {
            get { return new PropGridUIItem<ValueHolderLight>("Offset_VHL"); }
        }

        ///<summary>
        /// <see cref="PropGridUIItem{T}"/>
        ///</summary>
        public ValueHolderLight Offset_VHL
        {
            get { return _offset; }
            set { _offset = value; }
        }

        #endregion

        #region other things

        /// <summary>
        /// master net transform
        /// </summary>
        protected Matrix4 ConstraintMasterNetTransform
        {
            get { return GetTransform(ConstraintMaster); }
        }

        /// <summary>
        /// slave net transform
        /// </summary>
        protected Matrix4 ConstraintSlaveNetTransform
        {
            get { return GetTransform(ConstraintSlave); }
        }

        /// <summary>
        /// should be possible
        /// </summary>
        protected Point3 SlavePoint
        {
            get { return GetPositionFromSlave(ConstraintSlave); }
        }

        /// <summary>
        /// returns the real offset between two items
        /// </summary>
        protected float RealOffset
        {
            get
            {
                // Direction is normalised here, so the result is the signed projection of
                // master-to-slave onto it; with direction (0,0,2) and slave 3 above master the
                // offset is 3, below it -3.
                Vector3 vdir = Direction.ToNormalized();
                var v = new Vector3(MasterPoint, SlavePoint);
                return vdir.DotProduct(v);
            }
        }

        /// <summary>
        /// is used to compute the new position of the child item
        /// </summary>
        /// <param name="occ2Move"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public Vector3 ComputeNewSlavePosition(out BaseGraphOccWsp occ2Move, float distance)
        {
            // Target displacement from the master point along the normalised direction.
            var vdiff = Direction.ToNormalized() * distance;
            occ2Move = GetMoveableOcc(ConstraintSlave);
            // The moved part may differ from the slave (assembly child, parent part), so its
            // origin and the slave point can differ.
            var rmspeed = (Vector3) GetOrigin(occ2Move);
            // shift is how far the slave point lies from the origin of the moved part; subtracting
            // it makes the slave point, not the origin, land at distance. E.g. master at 0,
            // direction x, distance 5, shift 2 gives a new origin of 3.
            var shift = (Vector3) (SlavePoint - rmspeed);

            var newpos = (Vector3) (MasterPoint + vdiff - shift);
            return newpos;
        }

        /// <summary>
        /// hook to correct data after selection
        /// </summary>
        protected virtual void CorrectData()
        {
        }

        /// <summary>
        /// is the property seen or not
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool ShowProperty(string name)
        {
            // The base decision wins; a hidden property is never re-shown here.
            if (!base.ShowProperty(name))
                return false;
            // Anchored slaves show only the read-only offset, others only the editable one, so
            // exactly one of the two is visible.
            if (name == "Offset_PG")
                return !ConstraintSlave.IsPartOfAnchoringChain();
            if (name == "Offset_PG_RO")
                return ConstraintSlave.IsPartOfAnchoringChain();
            return true;
        }

        /// <summary>
        /// after selection, update the offset
        /// </summary>
        public override void OnSelect()
        {
            // The stored offset is resynchronised with the current geometry before CorrectData and
            // the base hook run.
            _offset.SIValue = RealOffset;
            CorrectData();
            base.OnSelect();
        }

        #endregion
    }
}
