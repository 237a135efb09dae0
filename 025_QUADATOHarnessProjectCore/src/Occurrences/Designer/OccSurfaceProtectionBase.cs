#region

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;

#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///     Base occurrence for surface protection.
    /// </summary>
    [ApiClass(ApiName = "BaseWsSurfaceProtection", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "BaseWdSurfaceProtection", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [Serializable]
    public abstract class OccSurfaceProtectionBase : BaseNonGraphOcc, IOccDesignerSurfaceProtection
    {
        /// <summary>
        ///     The pattern color ignored on serialize.
        /// </summary>
        [NonSerialized]
        protected FlexColor _color;

        /// <summary>
        ///     The value holder
        /// </summary>
        [Serialized("vh")]
        private ValueHolder _vh;

        /// <summary>
        ///     Gets or sets the pattern unique ID.
        /// </summary>
        /// <value>The pattern unique ID.</value>
        [Serialized("libpattern")]
        public GUIDVer? LibraryPatternGuidVer { get; set; }

        /// <summary>
        ///     Gets or sets the material unique ID.
        /// </summary>
        /// <value>The material unique ID.</value>
        [Serialized("libmaterial")]
        public GUIDVer? LibraryMaterialGuidVer { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccSurfaceProtectionBase" /> class.
        /// </summary>
        protected OccSurfaceProtectionBase() => this.Init();

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccSurfaceProtectionBase" /> class.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        protected OccSurfaceProtectionBase(FlexBaseOrganizer workspace)
            : this(workspace, string.Empty, 0)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccSurfaceProtectionBase" /> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib unique identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        protected OccSurfaceProtectionBase(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion, false)
        {
            // Init must run before SetupPatMatRelations so the value holder exists; the relation
            // lookup reads only the library entity and the organizer.
            this.Init();
            // Resolves material and pattern ids once at creation; the parameterless constructor
            // skips this, so deserialized instances keep the stored libpattern and libmaterial
            // values instead.
            this.SetupPatMatRelations();
        }

        /// <summary>
        ///     Initializes the default values.
        /// </summary>
        private void Init()
        {
            // Surface protection is never independent: it exists only as a child of the bundles it
            // covers.
            this._independent = false;
            // One slot per configured unit, so the holder can convert the length into every unit
            // the settings define.
            this._vh = new ValueHolder(0, Settings.GetUnits().Length);
        }

        /// <summary>
        ///     Gets the color.
        /// </summary>
        [ApiProperty(ApiName = "Color", CodeSuffix = ".ValueHolder.Color", IsReadOnly = true, InheritThis = false,
            PropertyType = "ColorProperty")]
        [SuppressApiDoc("docs/members[@name='Properties']/ColorWO/*")]
        [DocumentationInclude(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*")]
        [ApiDataReadable]
        public Property Color => this.LibEntity.Color;

        /// <summary>
        ///     Gets the library entity.
        /// </summary>
        private BaseSurfaceProtection LibEntity => this.GetLibEntity() as BaseSurfaceProtection;

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>The color.</value>
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public FlexColor PG_Color => (FlexColor)this.Color;

        /// <summary>
        ///     Gets the length of the tubing.
        /// </summary>
        /// <value>The length.</value>
        [ApiProperty(ApiName = "Length", PropertyType = "LengthProperty", IsReadOnly = true)]
        [DocumentationInclude(ApiName = "Length", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]
        [ApiDataReadable]
        [Editable(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Length_VH => Utils.RoundLengthProperty((float)this.NonRoundedLength_VH.NumVal, FlexProject.CurrentProject?.Settings).ValueHolder;

        /// <summary>
        ///     Gets the length before rounding.
        /// </summary>
        public ValueHolder NonRoundedLength_VH
        {
            get
            {
                // The shared holder is refilled on every read, so a caller keeping the returned
                // reference sees it change on the next access.
                this._vh.SetUp(this.Length);
                return this._vh;
            }
        }

        /// <summary>
        ///     Gets the summed length of the parent bundles.
        /// </summary>
        public virtual double Length
        {
            // A sleeve spanning several bundles gets their summed full length; e.g. bundles of 120
            // and 80 give 200. With no parent bundle the sum is 0.
            get { return this._organizer.GetMasterOccsIs<IOccBundle>(this).Cast<IOccBundle>().Sum(b => b.ComputeFullLength()); }
        }

        /// <summary>
        ///     Gets the parent bundles.
        /// </summary>
        /// <returns>IEnumerable&lt;IOccBundle&gt;.</returns>
        public IEnumerable<IOccBundle> GetParentBundles() => this._organizer?.GetMasterOccsIs<IOccBundle, IOccBundle>(this) ?? new List<IOccBundle>();
        
        /// <summary>
        ///     Looks up Material/Pattern relations and sets them.
        /// </summary>
        public void SetupPatMatRelations()
        {
            // Nothing is resolved when the library entity is missing or of another type; both ids
            // keep their previous values.
            if (!(GetLibEntity() is BaseSurfaceProtection entity))
            {
                return;
            }

            Guid unparsedId;

            // A pattern value that is not a GUID leaves LibraryPatternGuidVer untouched.
            if (Guid.TryParse(entity.Pattern.ValueString(), out unparsedId))
            {
                // The version already used in the project wins over a fresh acquisition, so every
                // sleeve referring to the same pattern shares one version.
                var appearanceInProject = entity.GetAllUsedMaterials()
                     .FirstOrDefault(pm => pm.IsMaterial == false && pm.Id == unparsedId);
                if (appearanceInProject != null && appearanceInProject.Version.HasValue)
                {
                    this.LibraryPatternGuidVer = new GUIDVer(appearanceInProject.Id, appearanceInProject.Version.Value);
                }
                else
                {
                    // Only when the project holds no versioned copy is the pattern acquired from
                    // the library pool.
                    this.LibraryPatternGuidVer = this._organizer.LibraryPool.AcquirePattern(unparsedId);
                }
            }

            // The same out variable is reused; it is overwritten here, so the pattern result above
            // does not leak into the material lookup.
            if (Guid.TryParse(entity.Material.ValueString(), out unparsedId))
            {
                var predefinedDict = Material.GetPredefinedMaterialsDict();

                // Predefined materials are checked first and take precedence over project and
                // library copies.
                if (predefinedDict.ContainsKey(unparsedId))
                {
                    var predefinedMaterial = predefinedDict[unparsedId];
                    this.LibraryMaterialGuidVer = new GUIDVer(predefinedMaterial.Id, predefinedMaterial.Version);
                }
                else
                {
                    // Same order as for patterns: a versioned project copy first, then the library
                    // pool.
                    var appearanceInProject = entity.GetAllUsedMaterials()
                         .FirstOrDefault(pm => pm.IsMaterial && pm.Id == unparsedId);
                    if (appearanceInProject != null && appearanceInProject.Version.HasValue)
                    {
                        this.LibraryMaterialGuidVer =
                            new GUIDVer(appearanceInProject.Id, appearanceInProject.Version.Value);
                    }
                    else
                    {
                        this.LibraryMaterialGuidVer = this._organizer.LibraryPool.AcquireMaterial(unparsedId);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the material edit data.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PIMaterialSelectorStudio", Name = "pgnMaterial", Description = "pgdMaterial", Category = "pgcGeneral")]
        public AppearanceEditData Material_UI
        {
            get
            {
                var result = new AppearanceEditData();

                if (this.LibraryMaterialGuidVer.HasValue)
                {
                    // Falls back to the predefined table when the pool does not know the id; the
                    // result stays null if neither has it.
                    result.Original = this.LibraryPool.GetMaterial(this.LibraryMaterialGuidVer.Value) ??
                                      Material.GetPredefinedMaterialsDict().TryGet(Guid.Parse(this.LibraryMaterialGuidVer.Value.GUID));
                }
                return result;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the tree view parent modifier is enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the tree view parent modifier is enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool TreeViewParentModifier => true;

        /// <summary>
        ///     Checks if the property should be displayed.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns><c>true</c> if can edit the specified name; otherwise, <c>false</c>.</returns>
        public override bool ShowProperty(string name)
        {
            // These four are shown even if the base class hides them, because they are checked
            // before base.ShowProperty.
            if ("LeadTime" == name) return true;
            if ("ManufacturingColor" == name) return true;
            if ("Temperature" == name) return true;
            if ("MinimumOrderQuantity" == name) return true;

            // Everything else must first pass the base filter; per-item cost and weight are then
            // hidden on top of it.
            if (!base.ShowProperty(name)) return false;

            if ("CostPerItem" == name) return false;
            if ("WeightPerItem" == name) return false;
            if ("CostPerItem_RP" == name) return false;
            if ("WeightPerItem_RP" == name) return false;
            return true;
        }

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        ///     called before save
        /// </summary>
        public override void BeforeSerialize()
        {
            base.BeforeSerialize();
        }

        /// <summary>
        /// A List off the GUIDAndVer of all needed App Objects
        /// </summary>
        /// <returns>List&lt;GUIDVerClass&gt;.</returns>
        public override List<GUIDVerClass> GetUsedLibObjects()
        {
            var guidVers = base.GetUsedLibObjects();

            //1. Materials
            if (this.LibraryMaterialGuidVer != null)
            {
                // Predefined materials are built in, so they are not reported as library objects
                // to be stored or loaded.
                if (!Material.GetPredefinedMaterialsDict().ContainsKey(new Guid(this.LibraryMaterialGuidVer.Value.GUID)))
                {
                    guidVers.Add(new GUIDVerClass(this.LibraryMaterialGuidVer.Value));
                }
            }

            //2. Patterns
            if (this.LibraryPatternGuidVer != null)
            {
                guidVers.Add(new GUIDVerClass(this.LibraryPatternGuidVer.Value));
            }
            return guidVers;
        }

        /// <summary>
        ///     Handles a relation signal.
        /// </summary>
        /// <returns>List&lt;DynamicCommandItem&gt;.</returns>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
            out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = true;
            outForcedInvoker = null;

            var result = new List<DynamicCommandItem>();

            if (action == RelationAction.PropertyUpdate)
            {
                // A property update asks the previous invoker to skip its next processing step and
                // then restores it, so this occurrence takes part in the update without a second
                // pass; every other action returns an empty list.
                result.Add(new DynamicCommandItem(prevInvoker, DynamicCommands.SKIP_NEXT_PROCESS, this));
                result.Add(new DynamicCommandItem(this, DynamicCommands.RESTORE_SKIP, null));
                // Only a property update is passed on; outAction stays NotSet for all other
                // actions.
                outAction = RelationAction.PropertyUpdate;
            } 

            return result;
        }

        /// <summary>
        /// The smallest representative of the design, order supplier occurrence
        /// </summary>
        /// <returns>BaseOccurrence.</returns>
        public override BaseOccurrence GetCableUnitRepresentative() => this.GetParentBundles().OfType<BaseOccurrence>().FirstOrDefault()?.GetCableUnitRepresentative();

        /// <summary>
        /// Virtual group masters are left out, so only concrete parent occurrences are highlighted.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            return this._organizer.GetMasterOccs(this).WhereNotIsType<BaseOccurrence>(typeof(IDesignerVirtualOccGroupMaster));
        }

        /// <summary>
        ///     Checks whether the occurrence has no parent designer occurrence.
        /// </summary>
        /// <returns><c>true</c> if there is no parent; otherwise, <c>false</c>.</returns>
        public bool PostDeleteSwitch()
        {
            // True when the relation to a parent designer occurrence is gone, i.e. after the last
            // parent was deleted.
            return this._organizer.GetMasterOccs(this, RelationType.DesignerOccurrenceHasParentDesignerOccurrence)
                 .Count == 0;
        }
    }
}
