/*
 * Models a four-corner support plane backed by an R3DFreePlane renderable whose Points array holds
 * corners A, B, C and D in that order. The n-th plane control-point child stands for the corner
 * with relation order n. Width and height are read as the lengths of the vectors built from A to B
 * and from A to D. Writing either one recomputes corner C from A and the plane's rotation. When a
 * control point moves, SendSignal emits a property change on the corner letter that matches the
 * relation order and lets the Modify go on. Deleting a control point queues deletion of the plane.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccWsAuxiliaryPlane")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdAuxiliaryPlane")]
    [SerializedClass("occ_s3plane")]
    public class OccSupportPlane : OccSupportBaseWithPoints
    {
        protected OccSupportPlane()
            : base()
        {
            _type = OCC_TYPE.sPLANE;
        }

        public OccSupportPlane(FlexBaseOrganizer org)
            : base(org)
        {
            _type = OCC_TYPE.sPLANE;
        }

        #region "Properties"

        [ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Width/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Width_VH
        {
            get
            {
                // The value holder carries the units' Length setting, as in the line's end
                // holders.
                return new ValueHolder((new Vector3(A, B)).Length, Settings.GetUnits().Length);
            }
            set
            {
                // C is placed at A plus width along the plane's rotated X axis plus the current
                // height along its rotated Y axis. For example, with an identity rotation, A at
                // the origin, width 0.05 and height 0.02, C becomes (0.05, 0.02, 0).
                C = A + Matrix4.FromRotation(Plane.Rotation) * Vector3.UnitX * (float)value.NumVal + Matrix4.FromRotation(Plane.Rotation) * Vector3.UnitY * (float)Height_VH.NumVal;
            }
        }

        [ApiProperty(ApiName = "Height", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Height/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnHeight", Description = "pgdHeight", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Height_VH
        {
            get
            {
                return new ValueHolder((new Vector3(A, D)).Length, Settings.GetUnits().Length);
            }
            set
            {
                // Mirrors the width setter: the new height goes along rotated Y and the current
                // width along rotated X.
                C = A + Matrix4.FromRotation(Plane.Rotation) * Vector3.UnitY * (float)value.NumVal + Matrix4.FromRotation(Plane.Rotation) * Vector3.UnitX * (float)Width_VH.NumVal;
            }
        }

        #endregion

        public R3DFreePlane Plane
        {
            get
            {
                // Null when the renderable is not an R3DFreePlane. The corner properties below
                // dereference it, so they need the renderable to exist.
                var rnd = GetRenderable() as R3DFreePlane;
                return rnd;
            }
        }

        public Point3 A
        {
            get
            {
                return Plane.Points[0];
            }
            // Only A and C are written, through ChangePlanePoints, with null for the corner that
            // is left unchanged. B and D have no setter.
            set
            {
                Plane.ChangePlanePoints(value, null);
            }
        }

        public Point3 B
        {
            get
            {
                return Plane.Points[1];
            }
        }

        public Point3 C
        {
            get
            {
                return Plane.Points[2];
            }
            set
            {
                Plane.ChangePlanePoints(null, value);
            }
        }

        public Point3 D
        {
            get
            {
                return Plane.Points[3];
            }
        }

        public void CreateAllRenderables(IRenderable parent)
        {
            // Default corners in A, B, C, D order: a 0.05 by 0.02 rectangle in the z = 0 plane.
            var points = new[]{new Point3(),
                new Point3(-0.05f, 0, 0),
                new Point3(-0.05f, -0.02f, 0),
                new Point3(0, -0.02f, 0)};

            var rnd = new R3DFreePlane(points[0], points[1], points[2], points[3], RndParams);
            rnd.Style = GetStyleFromColor(new FlexColor(Graphics.Geometrics.Style.SupportObjects.Color.Value, Graphics.Geometrics.Style.SupportObjects.Alpha.Value));

            AddAndAttach(rnd, parent);

            var idx = 0;
            // Control points receive corners in child order, so the first plane control point sits
            // on A, the second on B, and so on.
            Children.OfType<OccSupportControlPointPlane>().ForEach((cp) =>
            {
                cp.Create(points[idx++], rnd.Parent);
            });
        }

        protected override Point3[] FillSnapPoints()
        {
            // Snap points are the four current corners of the plane.
            return Plane.Points;
        }

        protected override FlexColor? GetColorFromStyle(Graphics.Geometrics.Style s)
        {
            // Uses the diffuse colour and takes its alpha from the style, defaulting to opaque
            // (1.0) when none is set.
            if (s != null && s.Diffuse.HasValue)
            {
                return new FlexColor((FlexColor)s.Diffuse.Value, s.Alpha ?? 1.0f);
            }

            return null;
        }

        /// <summary>
        /// Reacts only when the previous invoker is a control point. Other actions return an empty
        /// list.
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;
            var outCommands = new List<DynamicCommandItem>();

            if (!(prevInvoker is OccSupportControlPoint))
                return outCommands;

            switch (action)
            {
                case RelationAction.Modify:
                    {
                        // Without stored snapshot state, no command is produced.
                        if (_internalCustomStorage == null)
                            return outCommands;

                        var cp = prevInvoker as OccSupportControlPoint;
                        var rel = _organizer.GetRelation(this, cp);
                        // The relation order picks the property name by letter offset: order 0
                        // gives "A" and order 2 gives "C".
                        var changed = ((char)((int)'A' + rel.Order)).ToString();
                        var oldPos = Point3.Zero;
                        // The current corner is the fallback old value. An order outside 0 to 3
                        // leaves it at Point3.Zero.
                        switch (rel.Order)
                        {
                            case 0: oldPos = A; break;
                            case 1: oldPos = B; break;
                            case 2: oldPos = C; break;
                            case 3: oldPos = D; break;
                        }

                        // Here the storage is read as one snapshot, not as the two-slot array the
                        // line uses.
                        var ics = (TransformSnapshot)_internalCustomStorage;
                        outCommands.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange,
                            new List<ChangedItem> { new ChangedItem(this, changed, useSnapshot ? ics.Translation : oldPos, cp.Translation.ToPoint3(), false) }));

                        // When the snapshot is used, the cached snap points are dropped.
                        if (useSnapshot)
                            _snapPoints = null;

                        // Unlike the line, Modify is passed on and propagation continues.
                        outAction = RelationAction.Modify;
                        outContinue = true;
                        return outCommands;
                    }
                case RelationAction.Deleted:
                    {
                        // Queues deletion of the plane but returns with outAction Nothing and
                        // outContinue false, so the delete is not passed on.
                        outCommands.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null));

                        return outCommands;
                    }
            }

            return outCommands;
        }

        public override IEnumerable<BaseOccurrence> GetDisallowedConstraintPartners()
        {
            // As for the line, occurrences slaved through NonCollide are excluded as constraint
            // partners.
            return _organizer.GetSlavedOccs(this, RelationType.NonCollide);
        }
    }
}
