/*
 * Defines auxiliary point occurrences that are drawn as a small sphere, plus control-point
 * variants that follow a parent auxiliary plane or line. The base point drops translation signals
 * from relations, has no cable unit representative, and keeps its Color in the style of the first
 * sphere in its renderable tree. The abstract visual variant listens for signals from an
 * OccSupportBase parent. It passes a translation on as a move command, and on modify or
 * meta-modify it asks GetSignaledTranslation for its new position based on the relation order. The
 * plane and line subclasses turn that order into a corner or an endpoint of the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsAuxiliaryPoint")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdAuxiliaryPoint")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable", "Anchored" })]
    [SerializedClass("occ_s3point")]
    public class OccSupportControlPoint : BaseSimpleGraphOcc
    {
        // Sets the same disabled actions, type, BOM flag and independence as the organizer
        // constructor, but without an organizer.
        protected OccSupportControlPoint()
        {
            _disabledActions = GetDefaultDisabledActions();
            _type = OCC_TYPE.sPOINT;
            _inBom = false;
            _independent = true;
        }
        public OccSupportControlPoint(FlexBaseOrganizer organizer)
            : base(organizer, string.Empty, 0)
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = true;
            _type = OCC_TYPE.sPOINT;
            _inBom = false;
        }

        // Builds the graphics only once, because a later call returns as soon as GraphicLoaded is
        // true. The tree is a root node, then a scale-holder node, then a sphere of radius 0.01 at
        // center. GraphicLoaded is set before AttachGraphics runs.
        public void Create(Point3 center, IRenderable parent)
        {
            if (GraphicLoaded)
                return;

            var rootNode = SceneNode.CreateNewNode("point_root", RndParams.LoadingContext);
            rootNode.RenderableType = RENDERABLE_TYPE.RT_OCCASPOINT;
            rootNode.Renderable.Register();

            var scaleNode = SceneNode.CreateNewNode("scaleholder", RndParams.LoadingContext);
            scaleNode.RenderableType = RENDERABLE_TYPE.RT_OCCASCALEHOLDER;
            scaleNode.Flags |= SceneNodeFlags.ScaleHolder;
            scaleNode.Renderable.Register();

            var sphere = new R3DSphere(center, 0.01f, true, RndParams);
            // The sphere starts with the support-object color and alpha from the current Style,
            // turned into a render style.
            sphere.Style = OccSupportBase.GetStyleFromColor(new FlexColor(Style.SupportObjects.Color.Value, Style.SupportObjects.Alpha.Value));
            scaleNode.SubNodes.Add(sphere.Node);
            rootNode.SubNodes.Add(scaleNode);

            AddRenderable(rootNode.Renderable, parent);
            GraphicLoaded = true;
            AttachGraphics(parent);
        }

        // Only scaling is disabled by default, and both constructors store this value in
        // _disabledActions.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Scale;
        }

        // The setter throws the value away, so the getter returns whatever _elOptions already
        // holds.
        public override List<string> ElOptionsIDs { get { return _elOptions; } set { /* unused in support elements */ }}

        #region PROPERTIES

        // Returns false for the listed BOM, supplier and electrical properties, so they are
        // hidden. Exportable3D is forced visible only when IsExportable is true and the organizer
        // is a FlexDesigner whose settings have ExportCS on. In every other case the decision
        // falls through to base.ShowProperty instead of returning false.
        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                case "PG_Harness":
                case "PG_SupplierID":
                case "PG_ManufacturerID":
                case "PG_AlternativeParts":
                case "MinimumOrderQuantity":
                case "LeadTime":
                case "InBom":
                case "Temperature":
                case "ManufacturingColor":
                case "ERPNumber":
                case "LibraryName":
                case "LibraryVariant":
                case "ElOptions":
                    return false;

                case "Exportable3D":
                    if (IsExportable && ((_organizer as FlexDesigner)?.Settings.ExportCS ?? false)) { return true; }
                    break;

                default:
                    break;
            }
            return base.ShowProperty(name);
        }

        #endregion
        // A translation signal stops here: no commands are returned, propagation does not
        // continue, and all outputs are cleared, so the point does not move along with its
        // relation partners. Any other action is handled by the base class.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            if (action == RelationAction.Translation)
            {
                outForcedInvoker = null;
                outContinue = false;
                outAction = RelationAction.Nothing;
                outData = null;
                return new List<DynamicCommandItem>();
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }

        public override bool SupportElectricalOptions { get { return false; } }

        public override bool IsExportable { get { return true; } }

        // Finds the first R3DSphere among the flattened children of the occurrence's renderable,
        // or null if there is none.
        private R3DSphere Sphere => GetRenderable().ChildrenFlat().OfType<R3DSphere>().FirstOrDefault();

        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Color/*",
            PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public virtual FlexColor Color
        {
            get
            {
                var col = Sphere;
                // Returns Invalid when there is no sphere. Otherwise it uses the style's diffuse
                // and alpha, and falls back to the sphere's own Color when the style gives no
                // diffuse value.
                return col == null ? FlexColor.Invalid : GetColorFromStyle(col.Style) ?? col.Color;
            }
            set
            {
                var col = Sphere;
                // With no sphere the new value is ignored. A style built from the color is
                // preferred, and the raw Color is set only when GetStyleFromColor returns null.
                if (col == null) { return; }

                var style = OccSupportBase.GetStyleFromColor(value);
                if (style != null)
                {
                    col.Style = style;
                }
                else
                {
                    col.Color = value;
                }
            }
        }

        protected FlexColor? GetColorFromStyle(Style s)
        {
            // A style without an alpha counts as fully opaque, 1. A null style or a null diffuse
            // gives null, so the caller can fall back.
            if (s?.Diffuse != null) return new FlexColor(s.Diffuse.Value, s.Alpha ?? 1);
            return null;
        }
    }

    /// <summary>
    /// A point that depends on a parent support object, marked with type sPOINTVIS and not
    /// independent. Its position comes from the relation to that parent, and Color is hidden.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Color" })]
    public abstract class OccSupportControlPointVis : OccSupportControlPoint
    {
        // Subclasses return the point of the parent that matches the relation order.
        protected abstract Point3 GetSignaledTranslation(int relOrder, OccSupportBase parent);
        protected OccSupportControlPointVis()
        {
            _type = OCC_TYPE.sPOINTVIS;
            _independent = false;
        }
        protected OccSupportControlPointVis(FlexBaseOrganizer organizer) : base(organizer)
        {
            _type = OCC_TYPE.sPOINTVIS;
            _independent = false;
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction,
            out object outData, bool useSnapshot)
        {
            // All out values are cleared first, so every early return gives defined outputs with
            // propagation stopped.
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;

            var cmds = new List<DynamicCommandItem>();

            if (action == RelationAction.Translation)
            {
                // A translation queues MoveTranslation and keeps the translation spreading only
                // when it comes from a support object. From any other invoker it returns an empty
                // list and stops.
                if (!(prevInvoker is OccSupportBase)) { return cmds; } // if the prevInvoker is not an OccSupportBase, the point does not need to be moved.
                cmds.Add(new DynamicCommandItem(this, DynamicCommands.MoveTranslation, null));
                outAction = RelationAction.Translation;
                outContinue = true;
                return cmds;
            }
            else if (action == RelationAction.Modify || action == RelationAction.MetaModified)
            {
                if (prevInvoker is OccSupportBase)
                {
                    // On modify, only Translation is changed. On meta-modify, the parent's
                    // Rotation is copied as well. The command is returned with outContinue left
                    // false.
                    var isMetaUpdate = action == RelationAction.MetaModified;

                    var parent = prevInvoker as OccSupportBase;
                    // The order of the parent-to-point relation picks the point. For example,
                    // order 1 under a line gives its EndPoint.
                    var relOrder = _organizer.GetRelation(parent, this).Order;
                    var translation = GetSignaledTranslation(relOrder, parent);
                    outAction = action;
                    var changedItems = new List<ChangedItem>
                                                        {
                                                            new ChangedItem(this, "Translation", Translation,
                                                                translation.ToVector3(), false)
                                                        };
                    if (isMetaUpdate)
                    {
                        changedItems.Add(new ChangedItem(this, "Rotation", Rotation, parent.Rotation, false));
                    }
                    cmds.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange, changedItems));
                    return cmds;
                }
            }

            // Modify signals from non-support invokers, and every other action, go to the base
            // class.
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        // Collects the occurrences that constrain this point (its masters), adds every occurrence
        // those masters constrain, and then appends the masters. The result can hold duplicates.
        public override IEnumerable<BaseOccurrence> GetDisallowedConstraintPartners()
        {
            var children = _organizer.GetMasterOccs(this, RelationType.Constraining);
            return children.SelectMany(oc => oc.ParentOrganizer.GetSlavedOccs(oc, RelationType.Constraining)).Concat(children);
        }

        public override bool ShowProperty(string name)
        {
            if (name == "Color") { return false; }
            return base.ShowProperty(name);
        }
    }

    [SerializedClass("occ_s3planecp")]
    public class OccSupportControlPointPlane : OccSupportControlPointVis
    {
        public OccSupportControlPointPlane(FlexBaseOrganizer organizer) : base(organizer) { }

        protected OccSupportControlPointPlane() : base() { }

        /// <summary>
        /// Orders 0 to 3 map to the plane's corners A to D. Any other order leaves Point3.Zero.
        /// </summary>
        protected override Point3 GetSignaledTranslation(int relOrder, OccSupportBase parent)
        {
            var parentPlane = parent as OccSupportPlane;
            var translation = Point3.Zero;
            switch (relOrder)
            {
                case 0: translation = parentPlane.A; break;
                case 1: translation = parentPlane.B; break;
                case 2: translation = parentPlane.C; break;
                case 3: translation = parentPlane.D; break;
            }
            return translation;
        }
    }

    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsAuxiliaryControlPoint")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdAuxiliaryControlPoint")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Anchored" })]
    [SerializedClass("occ_s3linecp")]
    public class OccSupportControlPointLine : OccSupportControlPointVis
    {
        public OccSupportControlPointLine(FlexBaseOrganizer organizer) : base(organizer) { }

        protected OccSupportControlPointLine() : base() { }

        // Order 0 gives StartPoint and order 1 gives EndPoint. Any other order leaves Point3.Zero.
        protected override Point3 GetSignaledTranslation(int relOrder, OccSupportBase parent)
        {
            var parentLine = parent as OccSupportLine;
            var translation = Point3.Zero;
            switch (relOrder)
            {
                case 0: translation = parentLine.StartPoint; break;
                case 1: translation = parentLine.EndPoint; break;
            }
            return translation;
        }
    }
}
