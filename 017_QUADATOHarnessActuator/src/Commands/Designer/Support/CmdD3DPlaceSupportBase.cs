/*
 * Interactive commands that place support geometry (a point, a line or a plane) by snapping to
 * positions in the 3D view. The generic base gets the main occurrence as T, turns off its
 * selection and highlighting while it is placed, reloads it in the treeview on Finish, and turns
 * snapped positions into point-on-face constraints. Each subclass builds its occurrence tree in
 * CreateOccurrences, wires it in SetupOccurrences and creates its renderables in LoadGraphics.
 * CreateDataRequests yields snapped-position requests one after another: immediate callbacks
 * preview the cursor position, and confirming callbacks commit it, add constraints and call
 * Finish. A local captured in the iterator carries the first request's snap data into the second
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    /// <summary>
    /// Shared base for the support placement commands; T is the concrete occurrence type that
    /// Support exposes.
    /// </summary>
    public abstract class CmdD3DPlaceSupportBase<T> : QUADATO.Harness.Actuator.Commands.Designer.BaseCommands.CmdD3DCreatePlaceOccRecordable where T: BaseOccurrence
    {
        protected CmdD3DPlaceSupportBase(FlexBaseOrganizer org) : base(org)
        {
        }

        #region Properties
        
        /// <summary>
        /// Null when no occurrence tree exists yet, or when its main occurrence is not a T, because
        /// the as-cast fails quietly.
        /// </summary>
        public T Support => _occs?.Occurrence as T;
        #endregion
        #region Callbacks
        protected override void BeforeRequestorStart()
        {
            // The occurrence is established only when Support is null, so an existing tree of the
            // right type is kept when the requestor starts.
            if (Support == null)
            {
                EstablishOccurrence();
                
            }
            base.BeforeRequestorStart();
            
        }
        public override void Finish()
        {
            // The treeview is reloaded only when an occurrence was actually created; otherwise
            // Finish goes straight to the base.
            if (_occs != null && _occs.Occurrence != null)
            {
                _org.ReloadOccInTreeview(_occs.Occurrence, HandleTreeviewUpdate);
            }
            base.Finish();
        }
        #endregion

        #region Create Occurrences
        /// <summary>
        /// An empty string is returned, so no selection prompt text is set.
        /// </summary>
        protected override string CsdOccSel => string.Empty;

        protected override void AttachGraphics()
        {
            // Only the main occurrence is handled here; subclasses also turn off selection and
            // highlighting on their control points and renderables.
            Support.Selectable = Support.Highlightable = false;
        }
        
        /// <summary>
        /// Left empty because positions are committed in the data request callbacks.
        /// </summary>
        protected override void PlaceOccurrence()
        {
        }
        #endregion
        /// <summary>
        /// Passed as the bounding-box provider of every snapped request, so the snap preview uses a
        /// box that is close to a point.
        /// </summary>
        protected Box GetSmallBoundingBox() => SMALLBOX;

        /// <summary>
        /// Does nothing for a null snap or a snap without a master occurrence, so free placement
        /// creates no constraint. The slave defaults to the main occurrence; the line command
        /// passes each control point instead.
        /// </summary>
        protected void CreateConstraints(SnappedPositionData snapped, BaseOccurrence occForConstraint = null)
        {
            if (snapped == null || snapped.MasterOccurrence == null)
            {
                return;
            }

            var args = new ConstraintFactory.PointOnFaceArgs()
            {
                Master = snapped.MasterOccurrence,
                Slave = occForConstraint ?? _occs.Occurrence,
                Plane = snapped.Plane,
                PlanePoint = snapped.PlanePoint,
                Offset = snapped.Offset
            };

            // The list is created lazily, so repeated calls add to the same list; the line command
            // adds up to two entries this way.
            _occs.Constraints = _occs.Constraints ?? new List<BaseOccConstraint>();
            _occs.Constraints.Add(RelationsContructor.SetupConstraintPointOnFace(_org, snapped.MasterOccurrence, occForConstraint ?? this._occs.Occurrence, args, true));
        }

        /// <summary>
        /// Cube with an edge of 2e-6 centred on the origin; it is static and shared by all
        /// instances.
        /// </summary>
        private static Box SMALLBOX = new Box(new Point3(-0.000001f, -0.000001f, -0.000001f), new Point3(0.000001f, 0.000001f, 0.000001f));
        
       
    }
    
    
    /// <summary>
    /// Places a line in two clicks: the start point first, then the end point.
    /// </summary>
    public class CmdD3DPlaceSupportLine : CmdD3DPlaceSupportBase<OccSupportLine>
    {
        public CmdD3DPlaceSupportLine(FlexBaseOrganizer org) : base(org)
        {
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Set when the first request is confirmed, so the second request can read its offset
            // and constrain the start point.
            SnappedPositionData firstData = null;
            yield return new SnappedPositionRequest(
                this,
                "StartPos", 
                s =>
                {
                    var offsetInMasterCs = s.TransformationOffset.Translation;
                    // Both ends go to the same spot, so the line starts out collapsed until the
                    // end point is chosen.
                    Support.SetEndWithCP(offsetInMasterCs);
                    Support.SetStartWithCP(offsetInMasterCs);
                    firstData = s;
                    
                    RenderControl();
                },
                GetSmallBoundingBox,
                null, immediateCallback: s =>
                {
                    // While the cursor moves, both ends follow it, so the preview shows a
                    // point-sized line.
                    var offsetInMasterCs = s.TransformationOffset.Translation;
                    Support.SetEndWithCP(offsetInMasterCs);
                    Support.SetStartWithCP(offsetInMasterCs);
                    RenderControl();
                })
            {
                Description = LRS.Instance["Commands", "csdLine1", "place first line point"],
                AllowRotation = false
                
            };
            // firstData.Offset in the initializer is read only when the iterator advances to this
            // request, so it depends on the first request having already been confirmed and
            // firstData set.
            yield return new SnappedPositionRequest(
                this,
                "EndPos",
                s =>
                {
                    var offsetInMasterCs = s.TransformationOffset.Translation;
                    Support.SetEndWithCP(offsetInMasterCs);

                    // cps[0] and cps[1] are the two control points created in CreateOccurrences.
                    // The start constraint uses firstData and the end uses s; either one is
                    // skipped when its snap has no master.
                    var cps = Support.GetControlPoints().ToArray();
                    CreateConstraints(firstData, cps[0]);
                    CreateConstraints(s, cps[1]);
                    
                    Finish();
                },
                GetSmallBoundingBox,
                null, immediateCallback: s =>
                {
                    var offsetInMasterCs = s.TransformationOffset.Translation;
                    Support.SetEndWithCP(offsetInMasterCs);
                    RenderControl();
                })
            {
                Description = LRS.Instance["Commands", "csdLine2", "place first line point"],
                Offset = firstData.Offset,
                AllowRotation = false
                
            };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DPlaceSupportLine(_org);
        }

        /// <summary>
        /// The tree has the line as its main occurrence and two control-point sub-occurrences, one
        /// for each end.
        /// </summary>
        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences()
            {
                
                Occurrence = new OccSupportLine(_org),
                Subordered = new List<SortedOccurrences>()
                {
                    new SortedOccurrences()
                    {
                        Occurrence = new OccSupportControlPointLine(_org)
                    },
                    new SortedOccurrences()
                    {
                        Occurrence = new OccSupportControlPointLine(_org)
                    },
                }
            };
        }

        protected override void SetupOccurrences()
        {
            RelationsContructor.SetupSupportLine(_org, _occs, false);
            // Names are generated only for the sub-occurrences; the main occurrence keeps its own.
            _occs.AllOccurrencesButMain.ForEach(o => o.Name = _org.OccurrenceFactory.GenerateOccName(o));
        }

        protected override void LoadGraphics() => Support.CreateAllRenderables(ConstructionParent);

        protected override void AttachGraphics()
        {
            base.AttachGraphics();
            // Control points are also made unpickable while the line is being placed.
            Support.GetControlPoints().ForEach(p => p.Selectable = p.Highlightable = false);
        }
    }

    /// <summary>
    /// Places a rectangular plane: the first click sets corner A, the second sets the opposite
    /// corner C.
    /// </summary>
    public class CmdD3DPlaceSupportPlane : CmdD3DPlaceSupportBase<OccSupportPlane>
    {
        public CmdD3DPlaceSupportPlane(FlexBaseOrganizer org) : base(org)
        {
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            SnappedPositionData startData = null;
            yield return new SnappedPositionRequest(
                this,
                "StartPos",
                sp =>
                {
                    // On confirm, A takes sp.Position, while the preview below uses the offset's
                    // translation; the renderable takes the full snapped transform, rotation
                    // included.
                    Support.GetRenderable().Transform = new Matrix4Transform(sp.TransformationOffset);
                    Support.A = sp.Position;
                    RenderControl();
                    startData = sp;
                },
                GetSmallBoundingBox,
                null, immediateCallback: sp =>
                {
                    Support.GetRenderable().Transform = new Matrix4Transform(sp.TransformationOffset);
                    Support.A = (Point3)sp.TransformationOffset.Translation;
                    RenderControl();
                })
            {
                Description = LRS.Instance["Commands", "csdPlane1", "place first plane point"]
                
            };
            yield return new SnappedPositionRequest(
                this,
                "EndPos",
                input =>
                {
                    // The cursor point is projected along the camera direction onto the support
                    // plane (normal PlaneNormal, through PlaneCenter) to give the new corner C.
                    var cameraVector = View.Camera.AsVector();
                    var newC = Math3D.IntersectRayAndPlane(new Ray((Point3)input.TransformationOffset.Translation, cameraVector), new Plane(Support.Plane.PlaneNormal, Support.Plane.PlaneCenter), false);
                    
                    Vector3 normal = Support.Plane.PlaneNormal;
                    // np and np2 are the unit edge directions from A towards B and D, so np + np2
                    // points along the diagonal from A.
                    Vector3 np = Support.B - Support.A;
                    Vector3 np2 = Support.D - Support.A;
                    np.Normalize();
                    np2.Normalize();
                    var rawRuckguninRot = Matrix4.FromRotation(Support.Plane.Rotation);
                    // nOld is the in-plane (1,1,0) diagonal, normalized and turned by the plane's
                    // current rotation.
                    var nOld = rawRuckguninRot * (Vector3.UnitX + Vector3.UnitY).ToNormalized();
                    var rotateOriginVectorToGivenPointOnPlane = Matrix4.FromRotation(nOld, np + np2, normal.ToNormalized());
                    // The new transform keeps the renderable's translation and applies the
                    // rotation built from nOld, the np + np2 diagonal and the unit normal on top
                    // of the original rotation.
                    Support.GetRenderable().Transform = new Matrix4Transform(Matrix4.FromTranslation(Support.GetRenderable().Translation) * rotateOriginVectorToGivenPointOnPlane * rawRuckguninRot);
                    Support.C = newC;

                    RenderControl();
                    // Selection and highlighting, turned off in AttachGraphics, are turned back on
                    // once the plane is placed.
                    Support.GetRenderable().Highlightable = Support.GetRenderable().Selectable = true;
                    var pointLocations = new[] { Support.A, Support.B, Support.C, Support.D };
                    // Control points are paired with indices 0 to 3 and therefore with A, B, C and
                    // D. Zip stops at the shorter sequence, so any extra points are left
                    // unchanged, and each point paired this way takes the rotation of the first
                    // snap.
                    Support.GetControlPoints().Zip(Enumerable.Range(0, 4), (point, i) => new Tuple<OccSupportControlPoint, int>(point, i)).ForEach(x =>
                    {
                        x.Item1.Rotation=startData.TransformationOffset.Rotation;
                        x.Item1.Translation = (Vector3)pointLocations[x.Item2];
                    });
                    // Unlike the line and point commands, a constraint is added only when the
                    // first snap reports that it can be constrained.
                    if (startData != null && startData.Constrainable)
                    {
                        CreateConstraints(startData);   
                    }
                    Finish();
                },
                GetSmallBoundingBox,
                null, immediateCallback: input =>
                {
                    var cameraVector = View.Camera.AsVector();
                    // The preview moves only corner C, using the same projection as the confirm
                    // callback.
                    Support.C = Math3D.IntersectRayAndPlane(new Ray((Point3)input.TransformationOffset.Translation, cameraVector), new Plane(Support.Plane.PlaneNormal, Support.Plane.PlaneCenter), false);
                    RenderControl();
                })
            {
                // Besides rotation, the XYZ panel input is turned off for the second corner.
                DescriptionLRSKey = "csdPlane2",
                Offset = startData.Offset,
                AllowRotation = false,
                AllowPanelXYZ = false
            };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DPlaceSupportPlane(_org);
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences()
            {
                Occurrence = new OccSupportPlane(_org)
            };
        }

        protected override void SetupOccurrences()
        {
            // The plane also goes through SetupSupportLine, followed by the same naming of its
            // sub-occurrences as the line command.
            RelationsContructor.SetupSupportLine(_org, _occs, false);
            _occs.AllOccurrencesButMain.ForEach(o => o.Name = _org.OccurrenceFactory.GenerateOccName(o));
        }

        protected override void LoadGraphics() => Support.CreateAllRenderables(ConstructionParent);

        protected override void AttachGraphics()
        {
            base.AttachGraphics();
            // The plane renderable is made unpickable along with its control points until the
            // second click turns it back on.
            var plane = Support.GetRenderable();
            plane.Highlightable = plane.Selectable = false;
            Support.GetControlPoints().ForEach(p => p.Selectable = p.Highlightable = false);
        }
    }
    
    

    /// <summary>
    /// Places a single control point with one click.
    /// </summary>
    public class CmdD3DPlaceSupportPoint : CmdD3DPlaceSupportBase<OccSupportControlPoint>
    {
        public CmdD3DPlaceSupportPoint(FlexBaseOrganizer org) : base(org)
        {
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new SnappedPositionRequest(
                this,
                "Position",
                s =>
                {
                    var pos = s.TransformationOffset;
                    // Only the translation of the snap is used; its rotation is ignored.
                    Support.Translation = pos.Translation;
                    // The point itself is the slave of the constraint, because no other occurrence
                    // is passed.
                    CreateConstraints(s);
                    RenderControl();
                    Finish();
                },
                GetSmallBoundingBox,
                null, immediateCallback: s =>
                {
                    var pos = s.TransformationOffset;
                    Support.Translation = pos.Translation;
                    RenderControl();
                })
            {
                Description = LRS.Instance["Commands", "csdPoint1", "point position"],
                AllowRotation = false
            };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DPlaceSupportPoint(_org);
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences()
            {
                Occurrence = new OccSupportControlPoint(_org)
            };
        }

        protected override void SetupOccurrences()
        {
            // Unlike the other commands, no names are generated here.
            RelationsContructor.SetupSupportLine(_org, _occs, false);
        }

        protected override void LoadGraphics()
        {
            // The renderable is created directly in the view's scene with a default first
            // argument, not under ConstructionParent.
            Support.Create(default, View.Scene);
        }
    }
}
