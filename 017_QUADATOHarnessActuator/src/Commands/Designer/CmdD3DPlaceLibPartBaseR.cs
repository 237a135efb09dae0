/*
 * Places a library part occurrence in 3D as a recordable command, adding a snapped position
 * request after the base data requests. That request's callbacks give the bounding box, grip
 * points and matching mounting point names, move the placed renderables while the user positions
 * the part, and on the final position finish the placement and add a point-on-face constraint.
 * PlaceOccurrence must capture the renderables first, because moving them does nothing before
 * that. SetPosRot can preset the initial transformation and link settings, and Finish reloads the
 * occurrence in the tree view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract class CmdD3DPlaceLibPartBaseR : CmdD3DCreateLibPlaceOccRecordable, IPositionPlace
    {
        /// <summary>
        /// Stays Matrix4.Invalid until SetPosRot receives both a position and a rotation; it seeds
        /// the position request's default value.
        /// </summary>
        Matrix4 _trans;

        /// <summary>
        /// Supplies the graph occurrences whose renderables are moved during placement and attached
        /// under ConstructionParent.
        /// </summary>
        protected abstract IEnumerable<BaseGraphOccWsp> GetGraphOccs();

        protected CmdD3DPlaceLibPartBaseR()
        {
            _trans = Matrix4.Invalid;
        }
        protected CmdD3DPlaceLibPartBaseR(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType[] categories)
            : base(org, bookmarks)
        {
            _categoryTypes = categories;
            _trans = Matrix4.Invalid;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            return base.CreateDataRequests().Append(RequestData_Position());
        }

        /// <summary>
        /// Each callback passed to the request is a method of this class, so positioning, bounds,
        /// grip points and mounting points all come from the part being placed.
        /// </summary>
        protected SnappedPositionRequest RequestData_Position()
        {
            return
                new SnappedPositionRequest(
                    this, 
                    "Position", 
                    SetFinalTransformation,
                    GetBoundingBox,
                    GetGripPointTransformations,
                    SetTransformation,
                    GetMatchingMountingPoints)
                {
                    DefaultValue =
                        new SnappedPositionData()
                        {
                            Transformation = _trans
                        },
                    Description = CsdOccSel
                };
        }

        /// <summary>
        /// Any exception from the base call or from establishing the occurrence is logged, and the
        /// command is broken off instead of continuing.
        /// </summary>
        protected override void SetPartGuid(GUIDVer gv)
        {
            try
            {
                BaseSetPartGuid(gv);
                EstablishOccurrence();
            }
            catch (Exception ex)
            {
                Log.WriteException(ex, true);
                Break();
            }
        }
        protected void BaseSetPartGuid(GUIDVer gv)
        {
            base.SetPartGuid(gv);
        }

        public override void Finish()
        {
            // The reload happens only when an occurrence exists and HandleTreeviewUpdate is true.
            if (_occs != null && _occs.Occurrence != null &&
                HandleTreeviewUpdate)
                _org.ReloadOccInTreeview(_occs.Occurrence, HandleTreeviewUpdate);

            base.Finish();
        }
        protected override string CsdOccSel
        {
            get
            {
                // Three lines, each naming the key currently mapped: rotate while placing, switch
                // coordinate system, then next and previous mounting point together.
                return
                    string.Format(LRS.Instance["Commands", "csdOccPlaceOnSpacePosition", "Place and Rotate with R key"],
                        LRS.Instance.ShortCut(
                            Core.Settings.StudioSettings.Instance.KeyMap[MappableAction.RotateWhilePlacing_Wsp])) +
                    Environment.NewLine +
                    string.Format(LRS.Instance["Commands", "csdOccPlaceOnSpacePosition_CS", "Use C key"],
                        LRS.Instance.ShortCut(
                            Core.Settings.StudioSettings.Instance.KeyMap[MappableAction.SwitchCSWhilePlacing_Wsp])) +
                    Environment.NewLine +
                    string.Format(LRS.Instance["Commands", "csdOccPlaceOnSpacePosition_MP", "Use M key"],
                        LRS.Instance.ShortCut(Core.Settings.StudioSettings.Instance.KeyMap[MappableAction.NextMountingPointWhilePlacing_Wsp]),
                        LRS.Instance.ShortCut(Core.Settings.StudioSettings.Instance.KeyMap[MappableAction.PreviousMountingPointWhilePlacing_Wsp]));
            }
        }

        protected List<IRenderable> PlacedRenderables { get; set; }
        protected override void PlaceOccurrence()
        {
            PlacedRenderables = GetTopRenderables().ToList();
            // All() is true for an empty list, so a part with no graph occurrences, or only
            // childless R3DEmpty renderables, is placed at once; otherwise placement waits for the
            // final snapped position.
            if (PlacedRenderables.All(r => r is R3DEmpty && r.ChildCount == 0))
                // Never finish upon background mouse change!!!
                OnOccPlaced();
        }

        void SetFinalTransformation(SnappedPositionData snapped)
        {
            // The renderables are moved before OnOccPlaced, and the constraint is built last so
            // that it can use the placed occurrence.
            SetTransformation(snapped);
            OnOccPlaced();
            CreateConstraints(snapped);
        }

        void SetTransformation(SnappedPositionData snapped)
        {
            // A null snapped result is ignored; otherwise its TransformationOffset is applied.
            if (snapped == null)
                return;

            SetTransformation(snapped.TransformationOffset);
        }
        protected virtual void SetTransformation(Matrix4 trans)
        {
            // Nothing happens until PlaceOccurrence has filled PlacedRenderables. Null entries are
            // skipped, and the control is redrawn once after all are moved.
            if (PlacedRenderables == null)
                return;

            foreach (var r in PlacedRenderables
                .WhereNotNull())
            {
                r.Transform = new Matrix4Transform(trans);
            }

            RenderControl();
        }

        void CreateConstraints(SnappedPositionData snapped)
        {
            // No constraint is added without a master occurrence. The constraint list is created
            // on first use and then appended to.
            if (snapped == null || snapped.MasterOccurrence == null)
                return;

            var args =
                new ConstraintFactory.PointOnFaceArgs()
                {
                    Master = snapped.MasterOccurrence,
                    Slave = _occs.Occurrence,
                    Plane = snapped.Plane,
                    PlanePoint = snapped.PlanePoint,
                    Offset = snapped.Offset,
                };

            _occs.Constraints = _occs.Constraints ?? new List<BaseOccConstraint>();
            _occs.Constraints.Add(
                RelationsContructor.SetupConstraintPointOnFace(
                    _org, 
                    snapped.MasterOccurrence, 
                    _occs.Occurrence, 
                    args,
                    true));
        }

        public void SetPosRot(Vector3? pos, Vector3? rot, LinkType? linked, bool? showLinkDialog)
        {
            var navVal = pos ?? default(Vector3);
            var navRot = rot ?? default(Vector3);
            // A position or a rotation given alone leaves _trans unchanged; when both are given,
            // translation is multiplied by rotation. The link type and the dialog flag are applied
            // independently, only when supplied.
            if (pos != null && rot != null)
            {
                _trans = Matrix4.FromTranslation(navVal) * Matrix4.FromRotation(navRot);
            }

            if (linked != null)
                _linkType = (LinkType) linked;
            if (showLinkDialog != null)
                ShowLinkDialog = (bool) showLinkDialog;
        }
        protected override void AttachGraphics()
        {
            GetGraphOccs().ForEach(gocc =>
            {
                // Graph occurrences go under ConstructionParent and cannot be selected or
                // highlighted while placing; every occurrence is then attached with a null parent.
                gocc.AttachGraphics(ConstructionParent);
                gocc.Selectable = gocc.Highlightable = false;
            });
            _occs.AllOccurrences.ForEach(gocc => gocc.AttachGraphics(null));
        }

        protected IEnumerable<IRenderable> GetTopRenderables()
        {
            return GetGraphOccs().Select(occ => occ.GetRenderable());
        }

        Box GetBoundingBox()
        {
            return GetBoundingBox(GetTopRenderables());
        }
        /// <summary>
        /// The scene is updated before the boxes are read. The result is the union of the
        /// renderable boxes and stays Box.Invalid when there are none.
        /// </summary>
        Box GetBoundingBox(IEnumerable<IRenderable> rnds)
        {
            (View as GraphicsControl_New).UpdateScene(true);
            var box = Box.Invalid;
            foreach (var rnd in rnds)
                box.Add(rnd.BoundingBox);

            return box;
        }

        IEnumerable<GripPointInfo> GetGripPointTransformations()
        {
            // Grip points with invalid transformations are dropped and OriginHandle is added if
            // missing, so the result always contains OriginHandle.
            var gps = GetGripPointsFromOccurrence(CreatedOccurrence).ToList();
            gps.RemoveAll(gp => !gp.Transformation.IsValid());
            if (!gps.Contains(GripPointInfo.OriginHandle))
                gps.Add(GripPointInfo.OriginHandle);

            if (!gps.IsNotNullOrEmpty())
                return new List<GripPointInfo>() { GripPointInfo.OriginHandle };

            return gps;
        }

        string[] GetMatchingMountingPoints()
        {
            // Names come from the renderable of the first main handle only when it is an
            // R3DMainHandle; otherwise an empty array is returned.
            var rnds = CreatedOccurrence?.GetMainHandles()?.FirstOrDefault()?.GetRenderable() as R3DMainHandle;
            return rnds?.MatchingMountingPointsNames.ToArray() ?? new string[0];
        }
    }
}
