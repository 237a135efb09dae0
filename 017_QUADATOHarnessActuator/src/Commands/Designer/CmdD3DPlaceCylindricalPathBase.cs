/*
 * Extends control path placement to a path drawn as a polycylinder, held in _rCPath, whose own
 * list of control point IDs drives indexing, insertion and relative input. AddControlPointToPath
 * links each new point to the path and that cylinder, reapplies the path's interpolation
 * algorithm, and only then runs the base add. Highlight changes in the designer are resolved to a
 * control point that moves the last WYSIWYG point and the dimension operator. A Backspace action
 * removes the last point, and Finish checks the CP lines of the interpolated polycylinders before
 * the base finish.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Actuator.Operators.Lib3D;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.Actuator.DataRequests;

    /// <summary>
    /// CmdD3DPlaceCylindricalPathBase class is used to exercise cylindrical path Place functions.
    /// This command is an extended version of the non-cylindrical parent functionality,
    /// allowing for the placement of cylindrical backshells and other types of circular
    /// Control Path insert entities or helping such placement.
    /// </summary>
    public abstract class CmdD3DPlaceCylindricalPathBase : CmdD3DPlaceControlPathBase
    {
        #region Fields

        /// <summary>
        /// Action to remove last created point until this command finishes.
        /// </summary>
        QUADATO.Harness.Common.Actions.Action _actUndoPoint;

        protected float _offset;

        /// <summary>
        /// Stores polycylinder being drawn to modify the offset type.
        /// </summary>
        protected R3DPolycylinderBendChecking _rCPath;

        /// <summary>
        /// Stores algorithm control.
        /// </summary>
        protected IPropertyBarControl _algorithmControl;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Construction graphics are placed under the current view's WYSIWYG control path
        /// construction parent.
        /// </summary>
        protected CmdD3DPlaceCylindricalPathBase(FlexDesigner dsgn, BaseOccurrence occ, CmdRunEnv environment)
            : base(dsgn, occ)
        {
            ConstructionParent = dsgn.CurrentView.ConstructionControlPathWYSIWYG;
        }

        #endregion Constructor

        #region Properties

        public OccControlPath CreatedPath
        {
            // Null while _sortedOccs is null or its occurrence is not an OccControlPath.
            get { return _sortedOccs?.Occurrence as OccControlPath; }
        }

        protected override bool AllowRelativeInput
        {
            // With WYSIWYG on, the cylinder must hold at least two points, so a cylinder with only
            // one point still blocks relative input; without WYSIWYG, one point is enough.
            get { return base.AllowRelativeInput && _rCPath != null && _rCPath.Count > (UseWYSIWYG ? 1 : 0); }
        }

        protected override bool SetACFocus
        {
            get { return false; }
        }

        /// <summary>
        /// Created occurrence as IControlPath.
        /// </summary>
        public override IControlPathModifiable CreatedIPath
        {
            get { return CreatedPath; }
        }

        #endregion Properties

        #region Methods

        #region Basic Flow

        public override void Finish()
        {
            // Does nothing when no path was created; otherwise every interpolated polycylinder
            // renderable checks its CP lines before the base finish runs.
            CreatedPath?
                .GetSpecialRenderables()
                .OfType<R3DPolycylinderInterpolated>()
                .ForEach(cyl => cyl.CheckCPLines());

            base.Finish();
        }

        protected override OccControlPoint GetPoint(int index)
        {
            OccControlPoint pt = null;
            // Returns null unless the path, its indexer and _rCPath all exist and the path really
            // holds that cylinder.
            if (CreatedPath != null && CreatedPath.Indexer != null && _rCPath != null &&
                CreatedPath.HasCylinder(_rCPath.ID))
            {
                // The shift and the bounds check below both use the ID list of this cylinder only.
                var ids = CreatedPath.GetControlPointIDs(_rCPath.ID);
                // A negative index counts from the end: with 4 IDs, -1 becomes 3, while -5 becomes
                // -1, fails the check below and yields null.
                if (index < 0)
                    index += ids.Count;
                if (ids.Count > index && index >= 0)
                    pt = BaseOccurrence.FindInstance(ids[index]) as OccControlPoint;
            }
            return pt;
        }

        public override void AddControlPointToPath(OccControlPoint pointToAdd)
        {
            // We can only add points in the middle, never to the end!
            if (pointToAdd is OccPointLeadingPart && UseWYSIWYG)
            {
                // In WYSIWYG mode a leading-part point goes in at position Count - 1, ahead of the
                // cylinder's last point, so the final point keeps its place; the control point
                // returned next gets the round algorithm radius and is hidden.
                CreatedPath.InsertControlPointAndRelations(_rCPath.Count - 1, pointToAdd.ID, _rCPath.ID);
                var cp = GetLastControlPoint();
                ControlPathWYSIWYG.SetRoundAlgorithmRadius(this, cp);
                cp.SetVisibility(false, null);
            }
            else
                CreatedPath.AddControlPointAndRelations(pointToAdd, _rCPath);

            // Either way, the path's algorithm is rebuilt from its current algorithm and VH radius
            // and set again, so the interpolation includes the new point.
            var alg = new PathInterpolationAlgorithm(CreatedPath.Algorithm,
                CreatedPath.PathInterpolationRadius_VH);
            CreatedPath.SetInterpolationAlgorithm(alg, true);

            // The base add runs last, after the path and cylinder relations exist.
            BaseAddControlPointToPath(pointToAdd);
        }

        /// <summary>
        /// Lets subclasses that override AddControlPointToPath reach the base implementation
        /// without the cylindrical insertion above.
        /// </summary>
        protected void BaseAddControlPointToPath(OccControlPoint pointToAdd)
        {
            base.AddControlPointToPath(pointToAdd);
        }
        #endregion Basic Flow

        #region Events

        /// <summary>
        /// A selected control point is used directly; any other occurrence that CanHighlightOcc
        /// accepts is first dereferenced by the subclass hook and then resolved as a visual control
        /// point. A null result is ignored downstream.
        /// </summary>
        protected void HighlightSet_SelectionChanged(object sender, EventArgs e)
        {
            var occ = Designer.HighlightSet.SelectedItem;
            // Check whether occ is already CP
            OccControlPoint cp = occ as OccControlPoint;

            // Try to get a possible CP from the given occurrence
            if (cp == null && CanHighlightOcc(occ))
            {
                // Try to dereference pin CP
                cp = GetDereferedOccurrence(occ) ?? 
                    GetVisualControlPoint(occ); // Or just Get CP if only one

            }
            OnControlPointHighlighted(cp);
        }

        /// <summary>
        /// Returns null here, so the visual control point lookup is used unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual OccControlPoint GetDereferedOccurrence(BaseOccurrence occ)
        {
            return null;
        }

        /// <summary>
        /// A virtual pin yields its MetaPin; any other occurrence yields itself. Either yields null
        /// when the result is not an OccControlPoint.
        /// </summary>
        protected OccControlPoint GetVisualControlPoint(BaseOccurrence occ)
        {
            var occi = occ as OccVirtualPin;
            return occi == null ?
                occ as OccControlPoint :
                occi.MetaPin as OccControlPoint;
        }

        protected void OnControlPointHighlighted(OccControlPoint point)
        {
            if (point == null)
                return;

            var dest = point.Center;
            var orient = Vector3Pair.Zero;
            // Orientation stays Vector3Pair.Zero unless the point is a pin. For a pin, the wire
            // orientation is the primary vector and a normalized vector built from Vector3.Ones
            // and that orientation is the secondary.
            if (point.ObjectIs<IOccPin>())
            {
                // ALWAYS take PRIMARY taper vector
                var tmp = point.GetOrientationForWire(CreatedPath);
                orient =
                    new Vector3Pair(
                        tmp,
                        Math3D.ProjectVectorToPlane(Vector3.Ones, tmp).ToNormalized());
            }

            // An invalid center leaves both the dimension operator and the WYSIWYG path untouched.
            if (!dest.IsValid())
                return;

            // Only x and y of the center reach the dimension end; z is forced to 0.
            if (OperatorDim != null)
                OperatorDim.DimensionEnd = new Point3(dest.x, dest.y, 0);

            ControlPathWYSIWYG.UpdateLastPointPosition(this, new OrientedPoint(dest, orient));
        }

        /// <summary>
        /// Returns null in Face helper mode. A non-connector is returned as a control point if it
        /// is one. A connector yields its slaved pin only when it has exactly one; zero or several
        /// give null.
        /// </summary>
        protected OccControlPoint TryGetOnePin(BaseOccurrence occ)
        {
            if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                return null;

            var conn = occ as OccConnector;
            if (conn == null)
                return occ as OccControlPoint;

            var mpi = Designer.GetSlavedOccsIs<OccPin, OccPin>(conn).ToList();
            if (mpi.Count != 1)
                return null;

            return mpi[0];
        }
        protected OccControlPoint TryGetClipPoint(BaseOccurrence occ)
        {
            if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                return null;

            // When only one control point, this got be a clip point insert.
            var bundle = occ as OccLeadingPart;
            // A leading part with several leading points falls through and gives null, because it
            // is not itself an OccControlPoint.
            if (bundle != null && bundle.LeadingPoints.CountIs(1)) // If only one CP, return it
                return bundle.LeadingPoints.First();

            return occ as OccControlPoint;
        }
        #endregion Events

        /// <summary>
        /// Loads the Interpolation Algorithm for the created path.
        /// </summary>
        public void LoadInterpolationAlgorithm()
        {
            SetAlgorithm(CreatedPath);
        }

        /// <summary>
        /// A null path is ignored. The algorithm is taken from the organizer's UI selection, and
        /// the path's UI algorithm value is then written back into the algorithm control, if there
        /// is one.
        /// </summary>
        protected void SetAlgorithm(OccControlPath path)
        {
            if (path == null)
                return;

            // Reload algorithm from the one selected in the UI
            path.Algorithm = OccControlPath.GetAlgorithmByOrganizer(_organizer);
            
            _algorithmControl?
                .SetValue(new object[] { path.PathInterpolationAlgUI }, new object[] { path });
        }

        #region Actions and Errors

        protected override void SetUpActions()
        {
            base.SetUpActions();
            // Base actions are set up first. The undo action uses Backspace, is not LRSable and is
            // mapped to RemoveLastPoint_Wsp.
            _actUndoPoint =
                new QUADATO.Harness.Common.Actions.Action
                {
                    LRSable = false,
                    ShortCut = Keys.Back,
                    MappedAction = MappableAction.RemoveLastPoint_Wsp.ToString()
                };
            _actUndoPoint.Execute += _actUndoPoint_Execute;
            _actionListProvider.AddAction(_actUndoPoint);
        }

        void _actUndoPoint_Execute(object sender, EventArgs e)
        {
            if (!CanUndoLastPoint())
                return;

            UndoLastPoint();
        }

        protected virtual void UndoLastPoint()
        {
            // By default, removal happens only in WYSIWYG mode when the path has exactly two
            // control points; in any other state the call does nothing.
            if (UseWYSIWYG && CreatedPath.CPCount == 2)
                DestroyLastPoint(null);
        }

        protected override string GetDescriptionMessage(string lrskey)
        {
            // The key named in the text is the one the studio key map currently binds to
            // RemoveLastPoint_Wsp, not the Keys.Back set on the action itself.
            return base.GetDescriptionMessage(lrskey) + Environment.NewLine +
                LRS.Instance["Commands", "csdRemoveLastPoint", "Remove last point using \"{0}\" key."].FormatMe(
                        LRS.Instance.ShortCut(Core.Settings.StudioSettings.Instance
                          .KeyMap[MappableAction.RemoveLastPoint_Wsp]));

        }

        #endregion Actions and Errors

        #endregion Methods
    }
}
