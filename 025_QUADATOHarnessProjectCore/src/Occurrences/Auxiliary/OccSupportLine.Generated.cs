/*
 * Models a straight support line between two ends: its geometry is the first Line3DGeometry in its
 * renderable, and two control-point children mirror the ends, index 0 for the start and index 1
 * for the end. Property setters write the geometry first and then move the matching control point.
 * Relation signals run the other way. InternalSnaphotCreate records a control point's transform
 * when that point starts a modify. SendSignal turns that record into a StartPoint or EndPoint
 * property-change command, or queues deletion of the line when a control point is deleted.
 * CreateAllRenderables must run before the geometry-backed properties return values.
 */
using QUADATO.Harness.Graphics.Geometrics;
using System;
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
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccWsAuxiliaryLine")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdAuxiliaryLine")]
    [SerializedClass("occ_s3line")]
    public class OccSupportLine : OccSupportBaseWithPoints
    {
        protected OccSupportLine()
            : base()
        {
            _type = OCC_TYPE.sLINE;
            // Translate and Rotate are disabled for the whole line, so it can only be changed
            // through its two ends.
            _disabledActions = GetDefaultDisabledActions();
        }

        public OccSupportLine(FlexBaseOrganizer org)
            : base(org)
        {
            _type = OCC_TYPE.sLINE;
            _disabledActions = GetDefaultDisabledActions();
        }

        /// <summary>
        /// Yields null when the renderable is missing or is not a BaseRenderable_New, and also when
        /// its node holds no Line3DGeometry.
        /// </summary>
        private Line3DGeometry Geometry
        {
            get
            {
                var rnd = GetRenderable() as BaseRenderable_New;
                if (rnd != null)
                    return rnd.Node.Geometries.OfType<Line3DGeometry>().FirstOrDefault();

                return null;
            }
        }
        #region "Properties"

        // ShowProperty: Property Display

        public override Boolean ShowProperty(String name)
        {
            // Translation and rotation value holders are hidden, which matches the translate and
            // rotate actions being disabled.
            switch (name)
            {
                case "Translation_VH":
                    return false;

                case "Rotation_VH":
                    return false;
            }

            return base.ShowProperty(name);
        }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override Boolean Selectable
        {
            get
            {
                return base.Selectable;
            }
            set
            {
                // The flag is copied to both end control points so that the line and its handles
                // stay selectable or unselectable together.
                base.Selectable = value;
                GetPoint(0).Selectable = value;
                GetPoint(1).Selectable = value;
            }
        }

        [Editable(Name = "pgnStartPoint", Description = "pgdStartPoint", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList Start
        {
            get
            {
                var l = Geometry;
                return l == null ? null : (ValueHolderList)l.A_V3;
            }
            // Does nothing without geometry. Otherwise it stores the value holder as the start and
            // copies the resolved point A into control point 0, so the handle follows the edited
            // value.
            set
            {
                var l = Geometry;
                if (l == null)
                    return;
                l.A_V3 = (ValueHolderLightVector)value;
                GetPoint(0).Translation = (Vector3)l.A;
            }
        }

        [Editable(Name = "pgnEndPoint", Description = "pgdEndPoint", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList End
        {
            get
            {
                var l = Geometry;
                return l == null ? null : (ValueHolderList)l.B_V3;
            }
            // Same flow as Start, but for end point B and control point 1.
            set
            {
                var l = Geometry;
                if (l == null)
                    return;
                l.B_V3 = (ValueHolderLightVector)value;
                GetPoint(1).Translation = (Vector3)l.B;
            }
        }

        public void SetStartWithCP(Vector3 pos)
        {
            // The chained assignment gives control point 0 and the geometry's start the same
            // position, pos.
            StartPoint = GetPoint(0).Translation = pos;
        }

        public void SetEndWithCP(Vector3 pos)
        {
            EndPoint = GetPoint(1).Translation = pos;
        }

        /// <summary>
        /// Unlike Start, this reads Geometry without a null check, so the renderable must already
        /// exist. The private setter changes only the geometry and leaves the control point alone.
        /// </summary>
        public Vector3 StartPoint
        {
            get
            {
                return (Vector3)Geometry.A;
            }
            private set
            {
                Geometry.A = (Point3)value;
            }
        }

        public Vector3 EndPoint
        {
            get
            {
                return (Vector3)Geometry.B;
            }
            private set
            {
                Geometry.B = (Point3)value;
            }
        }

        #endregion

        public void CreateAllRenderables(IRenderable parent)
        {

            // Both ends start at the origin; the real positions come later from the property
            // setters or from the control points.
            var rnd = new R3DLine(new Point3(), new Point3(), 2, RndParams);
            rnd.Register();
            rnd.Style = GetStyleFromColor(new FlexColor(Graphics.Geometrics.Style.SupportObjects.Color.Value, Graphics.Geometrics.Style.SupportObjects.Alpha.Value));

            // The units' Length setting is applied to both end value holders. SetUnit returns the
            // holder that is stored back, so the reassignment is needed.
            var decimalPlaces = Settings.GetUnits().Length;

            var geog = rnd.Node.Geometries.FirstOrDefault() as Line3DGeometry;
            geog.A_V3 = geog.A_V3.SetUnit(decimalPlaces);
            geog.B_V3 = geog.B_V3.SetUnit(decimalPlaces);

            AddAndAttach(rnd, parent);

            // Each line control-point child is created at the origin under the parent the line was
            // attached to. This happens after AddAndAttach, so rnd.Parent is already set.
            Children.OfType<OccSupportControlPointLine>().ForEach((cp) =>
            {
                cp.Create(new Point3(), rnd.Parent);
            });
        }

        /// <summary>
        /// Leaves propagation going on with the incoming action and only records state.
        /// </summary>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;

            // Records only a Modify that the control point started itself, with origInvoker equal
            // to prevInvoker, and only when a relation links it to this line.
            if (origInvoker != prevInvoker || !(origInvoker is OccSupportControlPoint) || action != RelationAction.Modify)
                return;

            var rel = _organizer.GetRelation(this, origInvoker as OccSupportControlPoint);
            if (rel == null)
                return;

            var cp = origInvoker as OccSupportControlPoint;

            // Two slots are allocated lazily: slot 0 holds the start handle and slot 1 the end
            // handle.
            if (_internalCustomStorage == null)
                _internalCustomStorage = new TransformSnapshot[2];

            // Relation order 0 means the start; any other order is stored as the end. The snapshot
            // keeps the handle's translation, rotation, scale and matrix as they were before the
            // change.
            if (rel.Order == 0)
                ((TransformSnapshot[])_internalCustomStorage)[0] = new TransformSnapshot((Point3)cp.Translation, (Point3)cp.Rotation, (Point3)cp.Scale, cp.Transform.Matrix);
            else
                ((TransformSnapshot[])_internalCustomStorage)[1] = new TransformSnapshot((Point3)cp.Translation, (Point3)cp.Rotation, (Point3)cp.Scale, cp.Transform.Matrix);
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate;
        }

        /// <summary>
        /// Only the style's line colour counts, with no alpha; a style with no line colour yields
        /// null.
        /// </summary>
        protected override FlexColor? GetColorFromStyle(Graphics.Geometrics.Style s)
        {
            if (s != null && s.LineColor.HasValue)
            {
                return (FlexColor)s.LineColor.Value;
            }

            return null;
        }

        /// <summary>
        /// Reacts only to signals whose previous invoker is a control point. Any other action falls
        /// through to an empty command list.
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
                case RelationAction.Deleted:
                    {
                        // Deleting either end deletes the whole line, and Deleted is passed on
                        // with propagation continuing.
                        outCommands.Add(new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null));
                        outContinue = true;
                        outAction = RelationAction.Deleted;
                        return outCommands;
                    }
                case RelationAction.Modify:
                case RelationAction.BeforeChange:
                    {
                        // Without a snapshot from InternalSnaphotCreate, no command is made.
                        if (_internalCustomStorage == null)
                            return outCommands;

                        var cp = prevInvoker as OccSupportControlPoint;
                        var rel = _organizer.GetRelation(this, cp);
                        var changed = string.Empty;
                        object value = null;

                        var ics = (TransformSnapshot[])_internalCustomStorage;
                        if (rel.Order == 0)
                        {
                            changed = "StartPoint";
                            // The old value is the snapshot translation when useSnapshot is set,
                            // otherwise the current geometry point. The new value is the control
                            // point's translation. For example, with a snapshot start of (0,0,0)
                            // and a handle moved to (1,0,0), the command changes StartPoint from
                            // (0,0,0) to (1,0,0).
                            value = useSnapshot ? ics[0].Translation.ToVector3() : StartPoint;
                        }
                        else
                        {
                            changed = "EndPoint";
                            value = useSnapshot ? ics[1].Translation.ToVector3() : EndPoint;
                        }

                        outCommands.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange,
                            new List<ChangedItem> { new ChangedItem(this, changed, value, cp.Translation, false) }));

                        // CallChanged is returned with outContinue still false, so the change
                        // stops spreading past this line.
                        outAction = RelationAction.CallChanged;

                        return outCommands;
                    }
            }

            return outCommands;
        }

        public override IEnumerable<BaseOccurrence> GetDisallowedConstraintPartners()
        {
            // Occurrences slaved to this one through a NonCollide relation may not be constraint
            // partners.
            return _organizer.GetSlavedOccs(this, RelationType.NonCollide);
        }

        public override Boolean IsExportable
        {
            get
            {
                // Always reported as exportable.
                return true;
            }
        }
    }
}
