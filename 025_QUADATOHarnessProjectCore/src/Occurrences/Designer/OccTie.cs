/*
 * Represents a cable tie placed on a path as a non-oriented control point. Its width, colour and
 * maximum diameter are read from the linked library Tie entity rather than held on the occurrence,
 * and the setters of these properties discard what they are given, so changes belong in the
 * library entry. Position changes are routed through Update, which hands the tie to the first top
 * path when that path handles control-path signals. ToFlatPoint turns the tie into an OccTieFlat
 * for flattened views, and ShowProperty decides which properties the property grid lists.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
#nullable enable
    [Serializable]
    [SerializedClass("o3_tie")]
    [ApiClass(ApiName = "BaseWsCableTie", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
    [ApiClass(ApiName = "BaseWdCableTie", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    public class OccTie : 
      OccNonOrientedControlPoint,
      ITypedGraphOcc<R3DTie>,
      ILibraryPart,
      IOccurrence,
      IRelationTarget,
      ICloneable,
      ISelectableHl<BaseOccurrence>,
      ISelectable<BaseOccurrence>,
      ITreeEntityDescriptor<BaseOccurrence>,
      ITreeEntity<BaseOccurrence>,
      IIDentifiable,
      IParentOf<BaseOccurrence>,
      IChildOf<BaseOccurrence>,
      INameable,
      IManagedByObjectLoader,
      IOccRapidPrototypeable,
      IPlatformIdentifiable,
      IIndentifiableByHarnessProDGuid,
      IPlatformSynchronizable,
      IUVPDOccOccTie,
      IUVPOccurrence,
      IUVPLibProperties
    {
        public OccTie()
        {
            // Both constructor paths set the type to wTIE and register the removed field, so a tie
            // built either way identifies itself the same way.
            this._type = OCC_TYPE.wTIE;
            this.InitializeRemovedFields();
        }

        public OccTie(FlexBaseOrganizer organizer)
          : this(organizer, string.Empty, 0)
        {
        }

        public OccTie(FlexBaseOrganizer organizer, string libID, int libVersion)
          : base(organizer, libID, libVersion)
        {
            this._type = OCC_TYPE.wTIE;
            this.InitializeRemovedFields();
        }

        /// <summary>
        /// Registers "ssori" with type Vector3 through AddRemovedField; each constructor path calls
        /// this once.
        /// </summary>
        private void InitializeRemovedFields() => this.AddRemovedField("ssori", typeof(Vector3));

        /// <summary>
        /// This is null when the library entity is not a Tie, so every getter below that
        /// dereferences it requires a Tie library entity.
        /// </summary>
        protected Tie LibEntityTie => this.GetLibEntity() as Tie;

        public float Width => (float)this.Width_VH.NumVal;

        [ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", IsReadOnly = true, PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", ReadOnly = true, UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Width_VH
        {
            get => this.LibEntityTie.Width.ValueHolder;
            // The empty setter ignores assignments, so the getter keeps returning the library
            // width.
            set
            {
            }
        }

        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", IsReadOnly = true, PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true)]
        public override FlexColor Color
        {
            get => (FlexColor)this.LibEntityTie.Color;
            // Colour assignments are dropped in the same way; the getter always reflects the
            // library entity.
            set
            {
            }
        }

        [ApiProperty(ApiName = "MaximalDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaximalDiameter/*", IsReadOnly = true, PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.LibraryData)]
        [Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder MaxDiameter_VH => this.LibEntityTie.MaxBundleDiameter.ValueHolder;

        /// <summary>
        /// Converts the library's maximum bundle diameter to float; CreateRenderable uses half of
        /// it as the upper limit for the radius.
        /// </summary>
        public virtual float MaxDiameter => (float)this.LibEntityTie.MaxBundleDiameter.ValueHolder.NumVal;

        public R3DTie ToTypedRenderable() => this.GetRenderable() as R3DTie;

        public virtual void UpdateRndPathPoints(IEnumerable<IPoint3> pts)
        {
            // Does nothing when the renderable is not an R3DFlexiblePoint. Otherwise it replaces
            // the path with the coordinates of the given points, in their given order.
            if (!(this.GetRenderable() is R3DFlexiblePoint renderable))
                return;
            renderable.PathPoints = pts.Select<IPoint3, Point3>(ip => ip.Coordinates).ToPoint3List();
        }

        public virtual IFlatPoint ToFlatPoint(
          Point3 center,
          Vector3Pair orientation,
          float width,
          float height)
        {
            // The flat tie copies this tie's library ID, version and name. Its renderable is then
            // built from the given centre, orientation, height and width, added to the current
            // view's scene, and only after that are the graphics attached.
            OccTieFlat occTieFlat = new OccTieFlat(this.ParentOrganizer, this.LibID, this.LibVersion);
            ((IOccurrence)occTieFlat).Name = this.Name;
            occTieFlat.AddRenderable(occTieFlat.CreateRenderable(center, orientation, height, width), this.ParentOrganizer.CurrentView.Scene);
            occTieFlat.AttachGraphics(null);
            return occTieFlat;
        }

        public override bool IsExportable => true;

        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                // The names listed here are always shown, regardless of what the base would
                // decide.
                case "ElOptions":
                case "LibraryName":
                case "LibraryVariant":
                case "ERPNumber":
                case "PG_SupplierID":
                case "PG_ManufacturerID":
                case "InBom":
                case "PG_Harness":
                case "LeadTime":
                case "ManufacturingColor":
                case "Temperature":
                case "MinimumOrderQuantity":
                    return true;
                case "Exportable3D":
                    // Exportable3D is shown only when the exact type is OccTie or OccTieFlat and
                    // the organizer is a FlexDesigner with ExportTies enabled. In every other case
                    // it falls through to the base check.
                    if ((this.GetType() == typeof(OccTie) || this.GetType() == typeof(OccTieFlat)) && ((this._organizer as FlexDesigner)?.Settings.ExportTies ?? false))
                        return true;
                    break;
            }
            if (!base.ShowProperty(name))
                return false;
            // CostPerUnit and WeightPerUnit stay hidden even when the base would show them.
            return name != "CostPerUnit" && name != "WeightPerUnit";
        }

        /// <summary>
        /// Left empty, so style refreshes never recolour the tie; its colour is taken from the
        /// library entity when the renderable is created.
        /// </summary>
        public override void UpdateStyle(bool tryKeepRndColor = true)
        {
        }

        /// <summary>
        /// The radius is capped at half the maximum diameter. For example, a requested radius of 5
        /// with a MaxDiameter of 8 gives a radius of 4.
        /// </summary>
        protected override R3DControlPoint CreateRenderable(Point3 center, float radius) => new R3DTie(center, MathUtils.Min(radius, this.MaxDiameter * 0.5f), this.RndParams)
        {
            Color = this.Color
        };

        public override void AfterDeserialize()
        {
            base.AfterDeserialize();
            // Set after the base restore, so a loaded tie ends up not independent whatever the
            // base assigned.
            this._independent = false;
        }

        public override void UpdateTreeviewVisibilityRels(bool updateTreeView)
        {
            // Makes the relation between each path and this tie visible before the tie is reloaded
            // in the tree view.
            foreach (IControlPath allPath in this.GetAllPaths())
                this._organizer.SetRelationsVisibility((BaseOccurrence)allPath, this, true, false);
            this._organizer.ReloadOccInTreeview(this, updateTreeView);
        }

        /// <summary>
        /// For example, a ControlPointSizeRatio of 20 gives 0.5 * (0.2 + 1) = 0.6.
        /// </summary>
        protected override float CPRadiusRatio => 0.5f * (0.01f * this.Designer.Settings.ControlPointSizeRatio + 1f);

        /// <summary>
        /// Dependent repositioning is delegated to the path through Update instead of being
        /// computed here.
        /// </summary>
        protected override void UpdateDependentPosition() => this.Update();

        public override BaseOccurrence GetCableUnitRepresentative() => this;

        public void Update()
        {
            // Only the first top path is notified, and nothing happens when it is not an
            // IControlPathSignalHandler.
            if (!(this.GetTopPath_First() is IControlPathSignalHandler pathSignalHandler))
                return;
            pathSignalHandler.UpdateTie(this);
        }
    }
}
