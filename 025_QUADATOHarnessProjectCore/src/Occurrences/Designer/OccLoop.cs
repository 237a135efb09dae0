/*
 * Models a loop occurrence drawn as a torus with a leading path, whose shape follows the control
 * paths linked to it through a single virtual leading path. Diameter edits set the torus main
 * radius. UpdateRadius adds each linked path's radius once per loop, turns the list into a tube
 * radius with the designer's bundle algorithm, resizes the end-point markers and re-reports every
 * control end point to its path. After each geometry change the virtual leading path's length is
 * set to circumference times loop count. Electrical options are delegated to the first linked
 * path, and UpdateColor copies path styles when they agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.MathLib.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsLoop")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation, ApiName = "OccWdLoop")] 
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"Supplier", "Manufacturer"})]
    [SerializedClass("o3_loopLP")]
    public class OccLoop : OccGrommetBase, IUVPDOccLoop
    {
        // Diameter_VH reads the torus, not this field; in the code here it is only set by the
        // constructor.
        [Serialized("outD")]
        protected float _diameter;

        // Loop count multiplies both the reported path length and the number of radius entries
        // each path adds to the bundle.
        [Serialized("loopn")]
        protected int _loopCount = 1;

        public OccLoop()
        {

        }

        // Only stores the values; the torus and end points are not touched until a setter or
        // UpdateRadius runs.
        public OccLoop(FlexBaseOrganizer workspace, float diameter, int loopCount)
            : base(workspace)
        {
            _diameter = diameter;
            _loopCount = loopCount;
        }

        [ApiProperty(ApiName = "NumberOfLoops", DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/NumberOfLoops/*",
                     PropertyType = "UnsignedIntegerProperty",
                     DataRequest = ApiDataReaderRequest.Write)]
        [Editable(Name = "pgnLoopNumber", Description = "pgdLoopNumber", Category = "pgcGeneral")]
        [ForceRefresh]
        public int LoopCount
        {
            get
            {
                return _loopCount;
            }
            set
            {
                // A zero or negative count is ignored and the old count kept, but the radius
                // update and tree-view name reset still run.
                _loopCount = value > 0 ? value : _loopCount;
                UpdateRadius();
                ResetTreeViewName();
            }
        }

        [ApiProperty(ApiName = "Diameter", DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/Diameter/*",
                     PropertyType = "LengthProperty",
                     DataRequest = ApiDataReaderRequest.Write)]
        [Editable(Name = "pgnDiameter", Description = "pgnDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder Diameter_VH
        {
            get
            {
                // The value comes from the rendered torus, so it reflects the last SetDiameter or
                // SetMinorRadius call rather than the serialized field.
                var torus = FindChildByType<R3DTorus>(GetRenderable());
                return new ValueHolder(torus.GetDiameter(), Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
            }
            set
            {
                // Values below 1e-5 are dropped without any change, so the torus cannot be
                // collapsed to zero or given a negative diameter.
                if (value.NumVal < 1e-05f)
                {
                    return;
                }

                SetDiameter(value.NumVal);
                ResetTreeViewName();
            }
        }

        [ApiProperty(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml",
                     DocumentationPath = "docs/members[@name='Properties']/LoopLength/*",
                     PropertyType = "LengthProperty",
                     IsReadOnly = true, DataRequest = ApiDataReaderRequest.Write)]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        public ValueHolder Length_VH
        {
            get
            {
                // With a current project the length is rounded by that project's settings; without
                // one the raw length is returned in the default length unit.
                if (FlexProject.CurrentProject != null && FlexProject.CurrentProject.Settings != null)
                {
                    return
                     GetPathLength().RoundLengthProperty(FlexProject.CurrentProject.Settings).ValueHolder;
                }
                else
                {
                    return new ValueHolder(GetPathLength(), Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
                }
            }
            set
            {
                // Inverts GetPathLength (length = π · diameter · loops): 6.2832 with 2 loops gives
                // diameter 1.0. It goes through the Diameter_VH setter, so a result below 1e-5 is
                // ignored, and the tube radius is then recomputed.
                Diameter_VH = new ValueHolder(value.NumVal / (LoopCount * (float)Math.PI), value.UNIT);
                UpdateRadius();
            }
        }

        // A loop always reports false; the setter also forces the backing field to false whatever
        // value is given.
        public override bool P8Exportable
        {
            get
            {
                return false;
            }
            set
            {
                RedPillMod.Assert(false, "petra.kolar", "Setter doesn't work. Don´t use for loop.");
                _p8Exportable = false;
            }
        }

        // The first control path linked through the virtual leading path, or null when none is
        // linked.
        public OccControlPath ParentControlPath
        {
            get
            {
                return GetBundleRelationSlavedOccs().FirstOrDefault();
            }
        }

        public override List<string> ElOptionsIDs
        {
            get
            {
                // Without a parent path a new empty list is returned, so changes made to it are
                // not kept anywhere.
                return ParentControlPath?.ElOptionsIDs ?? new List<string>();
            }
            set
            {
                var parentPath = ParentControlPath;
                if (parentPath != null)
                {
                    parentPath.ElOptionsIDs = value;
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get
            {
                // Without a parent path the getter wraps a new empty list owned by this loop, and
                // the setter discards the value.
                return ParentControlPath?.ElOptions ?? new ExchElOptions(new List<string>(), this);
            }
            set
            {
                var parentPath = ParentControlPath;
                if (parentPath != null)
                {
                    parentPath.ElOptions = value;
                }
            }
        }

        // The base rule is applied first. Then the library, BOM, supplier, manufacturer,
        // purchasing and physical catalogue properties are hidden from the grid. Any other name is
        // shown.
        public override bool ShowProperty(string name)
        {
            if (!base.ShowProperty(name))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.ERPNumber))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.LibraryName))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.LibraryVariant))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.InBom))
            {
                return false;
            }

            if (name == nameof(BaseOccurrence.PG_SupplierID))
            {
                return false;
            }

            if (name == nameof(BaseOccurrence.PG_ManufacturerID))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.Temperature))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.LeadTime))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.MinimumOrderQuantity))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.WeightPerItem))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.CostPerItem))
            {
                return false;
            }

            if (name == nameof(IUVPLibProperties.ManufacturingColor))
            {
                return false;
            }

            return true;
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // Highlighting covers the routed paths, collected into a list, rather than the loop
            // itself.
            return GetRoutedPaths().ToList<BaseOccurrence>();
        }

        // With exactly one linked path, its style is copied. With several, the first path's style
        // is copied only if every path's style is similar to it. No paths, a null head style or a
        // mismatch fall back to the default color. The torus and leading path each get their own
        // clone.
        public void UpdateColor()
        {
            var paths = GetBundleRelationSlavedOccs();
            var renderable = GetRenderable() as R3DEmpty;
            var torus = FindChildByType<R3DTorus>(renderable);
            var leadingPath = FindChildByType<R3DLeadingPath>(renderable);

            // The paths sequence is lazy, so each Count and First call runs the organizer query
            // again.
            if (paths.Count() == 1)
            {
                var occ = paths.First();
                if (occ != null)
                {
                    // If the single path has no style, the null-conditional leaves both styles
                    // null instead of falling back to the default.
                    torus.Style = occ.Style?.Clone();
                    leadingPath.Style = occ.Style?.Clone();
                }
                else
                {
                    SetDefaultStyle();
                }

                return;
            }

            if (paths.Count() > 1)
            {
                Style headPathStyle = paths.First()?.Style?.Clone();
                var isSimilar = true;
                foreach (var path in paths)
                {
                    if (headPathStyle != null && !headPathStyle.IsSimilar(path.Style))
                    {
                        isSimilar = false;
                        break;
                    }
                }
                if (headPathStyle != null && isSimilar)
                {
                    torus.Style = headPathStyle.Clone();
                    leadingPath.Style = headPathStyle.Clone();
                }
                else
                {
                    SetDefaultStyle();
                }

                return;
            }

            SetDefaultStyle();
        }

        // Each path radius is added once per loop, so the bundle is sized as if every turn carried
        // the wire again. For example, two paths of radius 1 with 3 loops give six entries of 1.
        // The cast requires the organizer to be a FlexDesigner, or it throws.
        public void UpdateRadius()
        {
            var paths = GetBundleRelationSlavedOccs();
            var radii = new List<float>();

            foreach (OccControlPath path in paths)
                for (int i = 0; i < _loopCount; ++i)
                    radii.Add(path.Radius);

            float newCrossRadius = BundleDiameter.GetBundleRadius(
                                        ((FlexDesigner)_organizer).Settings.BundleDiameterAlg,
                                        radii.ToArray());
            // A result within 1e-5 of zero is replaced by 0.005 so the tube keeps a visible
            // thickness.
            if (newCrossRadius.IsCloseToZero(1e-05f))
            {
                newCrossRadius = 0.005f;
            }
            SetMinorRadius(newCrossRadius);
        }

        // Uses one cached style instance, keyed by the default color, for both the torus and the
        // leading path.
        private void SetDefaultStyle()
        {
            var renderable = GetRenderable();
            var torus = FindChildByType<R3DTorus>(renderable);
            var leadingPath = FindChildByType<R3DLeadingPath>(renderable);
            var designer = Designer;
            // Without a designer, nothing is restyled and the previous styles stay in place.
            RedPillMod.Assert(designer != null, "martin.dvorak", "Organizer cast to FlexDesigner failed.");
            if (designer == null)
            {
                return;
            }
            Style style = designer.LoadingContext.StyleCache.FindOrCreateStyle(Settings.Common.DefaultColor);
            torus.Style = style;
            leadingPath.Style = style;
        }

        private void SetDiameter(double newDiameter)
        {
            var renderable = GetRenderable();
            var torus = FindChildByType<R3DTorus>(renderable);
            OccEndPointLeadingPart endPoint = LeadingEndPoints.OfType<OccEndPointLeadingPart>().FirstOrDefault();

            // The tube radius is recovered from the first leading end point by undoing the
            // control-point ratio: an end point of radius 0.01 with ratio 1.25 gives 0.008. The
            // main radius is half the diameter, and the torus is shifted up +Z by that radius.
            torus.SecRad_VH = new ValueHolder(endPoint.Radius / GetControlPointRatio());
            torus.MainRad_VH = new ValueHolder(newDiameter * 0.5);
            torus.Translation = (Vector3)(Point3.UnitZ * (float)torus.MainRad_VH.NumVal);

            UpdatePathLength();
        }

        private void SetMinorRadius(float newMinorRadius)
        {
            var renderable = GetRenderable();
            var torus = FindChildByType<R3DTorus>(renderable);

            // The main radius must stay larger than the tube. If the main radius is 0.003 and the
            // minor radius is 0.005, the diameter becomes 0.01, making the main radius 0.005.
            if (torus.MainRad_VH.NumVal < newMinorRadius + 1e-06f)
            {
                SetDiameter(newMinorRadius * 2);
            }

            // This is set after SetDiameter because SetDiameter overwrites the tube radius from
            // the end point.
            torus.SecRad_VH = new ValueHolder(newMinorRadius);

            // At least two leading end points are expected, the first treated as start and the
            // second as end; each must be an OccEndPointLeadingPart or the cast throws.
            var endPoints = LeadingEndPoints.ToList();
            var start = (OccEndPointLeadingPart)endPoints.ElementAt(0);
            var end = (OccEndPointLeadingPart)endPoints.ElementAt(1);
            var endPointsStart = start.GetRenderable() as R3DEmpty;
            var endPointsEnd = end.GetRenderable() as R3DEmpty;
            var endPointStart = FindChildByType<R3DEndPointLib>(endPointsStart);
            var endPointEnd = FindChildByType<R3DEndPointLib>(endPointsEnd);

            var ratio = GetControlPointRatio();
            // End markers are the tube radius scaled by the ratio: a minor radius of 0.004 with
            // ratio 1.25 gives markers of 0.005, the value SetDiameter later divides back.
            endPointStart.Radius_VH = new ValueHolder(ratio * newMinorRadius);
            endPointEnd.Radius_VH = new ValueHolder(ratio * newMinorRadius);

            var paths = GetBundleRelationSlavedOccs();
            // Every OccEndPoint on every linked path is reported to its path as translated, so the
            // path can rebuild its segments around the new sizes.
            foreach (OccControlPath path in paths)
            {
                var controlPoints = path.GetSlaveOccs().OfType<OccEndPoint>();
                foreach (OccEndPoint controlPoint in controlPoints)
                {
                    UpdatePath(path, controlPoint);
                }
            }

            UpdatePathLength();
        }

        // Returns the first direct child of type T, or null when the parent is null or has no such
        // child.
        private T FindChildByType<T>(IRenderable parent) where T : class
        {
            if (parent == null)
            {
                return null;
            }

            return parent.Children.EmptyIfNull().OfType<T>().FirstOrDefault();
        }

        private IEnumerable<OccControlPath> GetBundleRelationSlavedOccs()
        {
            var virtualLeadingPath = GetVirtualLeadingPath();
            // The loop's linked paths come from the FromLoopToPaths relation on the virtual
            // leading path, filtered to control paths; the sequence is evaluated lazily.
            return virtualLeadingPath.ParentOrganizer.GetSlavedOccs(virtualLeadingPath, RelationType.FromLoopToPaths).OfType<OccControlPath>();
        }

        // The setting is a percentage, so a setting of 125 gives a ratio of 1.25. The workdesk is
        // checked before the workspace, and 1.25 is the fallback after the assertion.
        private float GetControlPointRatio()
        {
            if (Workdesk != null)
            {
                return 0.01f * Workdesk.Settings.ControlPointSizeRatio;
            }

            if (Workspace != null)
            {
                return 0.01f * Workspace.Settings.ControlPointSizeRatio;
            }

            RedPillMod.Assert(false, "martin.dvorak", "Attempt to get Control point ratio out of WS/WD.");
            return 1.25f;
        }

        private float GetPathLength()
        {
            var renderable = GetRenderable();
            var torus = FindChildByType<R3DTorus>(renderable);
            // Circumference times loop count: a main radius of 0.5 with 2 loops gives 2π · 0.5 · 2
            // ≈ 6.283.
            return (float)torus.MainRad_VH.NumVal * 2 * (float)Math.PI * _loopCount;
        }

        public OccVirtualLeadingPath GetVirtualLeadingPath()
        {
            var leadingPaths = ParentOrganizer.GetSlavedOccs(this).OfType<OccVirtualLeadingPath>();
            // Exactly one virtual leading path is expected. With several, the first is used after
            // the assertion; with none, First throws.
            RedPillMod.Assert(leadingPaths.Count() == 1, "martin.dvorak", "Too many loops (>1) on the virtual leading path.");
            return leadingPaths.First();
        }

        private void UpdatePath(OccControlPath path, OccControlPoint cp)
        {
            // Describes a translation of the given control point, together with the path cylinders
            // attached to it, so the path treats it like a moved point.
            var actionData = new OccControlPath.ActionData
            {
                action = RelationAction.Translation,
                controlPointID = cp.ID,
                cylinderIndices = path.Indexer.GetCylsOfPoint(cp.ID, true)
            };

            path.OnControlPointTranslated(actionData);
        }

        private void UpdatePathLength()
        {
            var leadingPath = GetVirtualLeadingPath();

            // The virtual leading path's length is kept equal to the loop's computed length after
            // each diameter or tube change.
            leadingPath.Length = GetPathLength();
        }
    }
}
