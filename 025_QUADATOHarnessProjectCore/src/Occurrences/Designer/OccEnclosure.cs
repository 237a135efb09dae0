/*
 * Models an enclosure in the designer whose visible content is a set of graphical sub-occurrences,
 * grouped by panel geometry category. The visibility of each of the six categories is derived from
 * the matching OccPart children. A byte of bit flags, saved with the object, gives the answer when
 * a category has no parts. Changing a category builds a hide/show command for those parts, records
 * the new flag and runs the command through the parent organizer, while a show or hide of the
 * whole enclosure resets all flags together. Placement values for the property grid come from the
 * first part's transform and the bounding spheres of all parts, and translation signals from the
 * owning layout space are answered with a pointer-transform command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Tools.Designer;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Exposed to the API under two names for the wiring-diagram document kind, and serialized
    /// under the name OccEnclosure.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWsEnclosure")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdEnclosure")]
    [SerializedClass("OccEnclosure")]
    public class OccEnclosure : OccLayoutElement, IUVPDOccEnclosure
    {
        /// <summary>
        /// One bit per category, as given by the Flag constants below; it is read only when a
        /// category has no parts. With all six bits set the value is 0x3F (1+2+4+8+0x10+0x20).
        /// </summary>
        [Serialized("catVisibility")]
        protected byte _categoriesVisibility;
        /// <summary>
        /// Serialized user transform; Init resets it to identity.
        /// </summary>
        [Serialized("userTransform")]
        protected Matrix4 _userTransform;

        /// <summary>
        /// Every constructor ends in Init, so type, independence, transform and the all-visible
        /// flags are set the same way however the object is created.
        /// </summary>
        protected OccEnclosure()
        {
            Init();
        }

        public OccEnclosure(FlexDesigner designer, string proPanelUniqueID)
            : base(designer, proPanelUniqueID)
        {
            Init();
        }

        public OccEnclosure(FlexDesigner designer, string name, bool isArtificial, string proPanelUniqueID)
            : base(designer, name, isArtificial, proPanelUniqueID)
        {
            Init();
        }

        /// <summary>
        /// Shared setup for all constructors; the flag byte starts with all six category bits set.
        /// </summary>
        private void Init()
        {
            _type = OCC_TYPE.wEnclosure;
            _independent = false;
            _userTransform = Matrix4.Identity;
            MarkAllGeometryTypesVisible();
        }

        /// <summary>
        /// Reported to the tree view as a part type rather than as the enclosure's own type.
        /// </summary>
        public override OCC_TYPE TreeViewType
        {
            get { return OCC_TYPE.wPART; }
        }

        #region Visibility

        /// <summary>
        /// With no graphical sub-occurrences, the enclosure's own flag decides. Otherwise the
        /// enclosure counts as visible if at least one subpart is visible, so one shown rail among
        /// hidden parts gives true.
        /// </summary>
        public override bool Visible
        {
            get
            {
                var suborders = GetAllGraphicalSuborderedObjects();
                return suborders.IsNullOrEmpty() ? base.Visible : suborders.Any(subpart => subpart.Visible);
            }
            // Pushes the same value to the base flag and to every sub-occurrence directly, without
            // a command and without touching the category flags.
            set
            {
                base.Visible = value;
                foreach (var subpart in GetAllGraphicalSuborderedObjects())
                    subpart.Visible = value;
            }
        }

        /// <summary>
        /// Snapshot object for the property grid editor; edits arrive by assigning a whole settings
        /// object back.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.EnclosureEditor", Name = "pgnVisibilitySettings", Description = "pgdVisibilitySettings", Category = "pgcAdvanced")]
        [ForceRefresh]
        public EnclosureVisibilitySettings VisibilitySettings
        {
            // Each get builds a fresh copy, so changing a field on the returned object has no
            // effect until the object is assigned back.
            get
            {
                return new EnclosureVisibilitySettings
                {
                    VisibleEnclosure = VisibleEnclosure,
                    VisibleMountingPanel = VisibleMountingPanel,
                    VisibleMountingRails = VisibleMountingRails,
                    VisibleWireDucts = VisibleWireDucts,
                    VisibleWires = VisibleWires,
                    VisibleBusbar = VisibleBusbar,
                };
            }
            // Assigns only the categories whose value differs, because each assignment runs a
            // hide/show command and raises a visibility change. A null value is ignored.
            set
            {
                if (value == null)
                    return;
                if (VisibleEnclosure != value.VisibleEnclosure)
                    VisibleEnclosure = value.VisibleEnclosure;
                if (VisibleMountingRails != value.VisibleMountingRails)
                    VisibleMountingRails = value.VisibleMountingRails;
                if (VisibleMountingPanel != value.VisibleMountingPanel)
                    VisibleMountingPanel = value.VisibleMountingPanel;
                if (VisibleWireDucts != value.VisibleWireDucts)
                    VisibleWireDucts = value.VisibleWireDucts;
                if (VisibleWires != value.VisibleWires)
                    VisibleWires = value.VisibleWires;
                if (VisibleBusbar != value.VisibleBusbar)
                    VisibleBusbar = value.VisibleBusbar;
            }
        }

        /// <summary>
        /// Each category property maps to one ProPanelGeometryCategory. The getter can return
        /// NotSpecified for a mixed state, and assigning NotSpecified does nothing.
        /// </summary>
        public VisibilityType VisibleEnclosure
        {
            get
            {
                return GetSubpartVisibility(ProPanelGeometryCategory.Enclosure) ;
            }
            set

            {
                SetSubpartVisibility(ProPanelGeometryCategory.Enclosure, value);
                
            }

        }

        public VisibilityType VisibleMountingRails
        {
            get { return GetSubpartVisibility(ProPanelGeometryCategory.MountingRails); }
            set { SetSubpartVisibility(ProPanelGeometryCategory.MountingRails, value); }
        }

        public VisibilityType VisibleMountingPanel
        {
            get { return GetSubpartVisibility(ProPanelGeometryCategory.MountingPanel); }
            set { SetSubpartVisibility(ProPanelGeometryCategory.MountingPanel, value); }

        }

        public VisibilityType VisibleWires
        {
            get { return GetSubpartVisibility(ProPanelGeometryCategory.Wires); }
            set { SetSubpartVisibility(ProPanelGeometryCategory.Wires,value); }
        }

        public VisibilityType VisibleWireDucts
        {
            get { return GetSubpartVisibility(ProPanelGeometryCategory.WireDucts); }
            set { SetSubpartVisibility(ProPanelGeometryCategory.WireDucts, value); }
        }

        public VisibilityType VisibleBusbar
        {
            get { return GetSubpartVisibility(ProPanelGeometryCategory.Busbar); }
            set { SetSubpartVisibility(ProPanelGeometryCategory.Busbar, value); }
        }

        
        #endregion


        /// <summary>
        /// Gives the transform of the first OccPart relative to its enclosure placement: its
        /// current matrix times the inverse of ProPanelTransformationEnclosure. Only the first part
        /// is consulted. With no parts the result is identity, and a part whose matrix still equals
        /// its enclosure transform also gives identity.
        /// </summary>
        public Matrix4 DeltaTransform
        {
            get
            {
                var firstPart = GetAllGraphicalSuborderedObjects().OfType<OccPart>().FirstOrDefault();
                if (firstPart != null)
                {
                    var enclosureTransform = firstPart.ProPanelTransformationEnclosure;
                    var deltaTransform = firstPart.Transform.Matrix * enclosureTransform.Inverse();
                    return deltaTransform;
                }

                return Matrix4.Identity;
            }
        }

        /// <summary>
        /// Delegates to ProPanelMethods, with this enclosure passed as the owner.
        /// </summary>
        public void AddEnclosureItem(BaseOccurrence enclosureItem,bool addToTreeView)
        {
            ProPanelMethods.AddEnclosureItem(enclosureItem, this, addToTreeView);
        }

        #region Visibility - Implementation

        /// <summary>
        /// One bit per category, matching the switches in GetSubpartVisibility and
        /// SetSubpartVisibility.
        /// </summary>
        static readonly byte FlagVisibilityEnclosure = 0X1;
        static readonly byte FlagVisibilityMountingRails = 0X2;
        static readonly byte FlagVisibilityMountingPanel = 0X4;
        static readonly byte FlagVisibilityWireDucts = 0X8;
        static readonly byte FlagVisibilityWires = 0X10;
        static readonly byte FlagVisibilityBusbar = 0X20;


        /// <summary>
        /// Derives a category's state from its parts: a mix gives NotSpecified, otherwise the state
        /// they share. The stored flag decides only when the category has no parts. For example,
        /// three rails with two visible give NotSpecified, and no busbar parts with bit 0x20 clear
        /// give NotVisible.
        /// </summary>
        private VisibilityType GetSubpartVisibility(ProPanelGeometryCategory category)
        {
            IEnumerable<OccPart> subparts = GetSubparts(category);
            if(subparts.Any(o=>o.Visible))
            {
                if (subparts.Any(o=>!o.Visible))
                {
                    return VisibilityType.NotSpecified;
                }
            }
            // At this point all parts agree, so the first part stands for all of them.
            if (subparts.Any() && subparts.First().Visible == false)
                return VisibilityType.NotVisible;
            if (subparts.Any() && subparts.First().Visible == true)
                return VisibilityType.Visible;

            // A category outside the switch keeps flag 0, which ReadFlag reports as clear, so that
            // category reads as NotVisible.
            byte flag = 0;
            switch (category)
            {
                case ProPanelGeometryCategory.Enclosure:
                    flag = FlagVisibilityEnclosure;
                    break;
                case ProPanelGeometryCategory.MountingPanel:
                    flag = FlagVisibilityMountingPanel;
                    break;
                case ProPanelGeometryCategory.MountingRails:
                    flag = FlagVisibilityMountingRails;
                    break;
                case ProPanelGeometryCategory.WireDucts:
                    flag = FlagVisibilityWireDucts;
                    break;
                case ProPanelGeometryCategory.Wires:
                    flag = FlagVisibilityWires;
                    break;
                case ProPanelGeometryCategory.Busbar:
                    flag = FlagVisibilityBusbar;
                    break;
            }
            if (!ReadFlag(_categoriesVisibility, flag))
                return VisibilityType.NotVisible;

            return VisibilityType.Visible;
        }


        private void SetSubpartVisibility(ProPanelGeometryCategory category, VisibilityType visibility)
        {
            // NotSpecified carries no target state, so it leaves both the parts and the flag
            // unchanged.
            if (visibility == VisibilityType.NotSpecified)
                return;
            bool isVisible = visibility == VisibilityType.Visible ? true : false;

            byte flag = 0;
            switch (category)
            {
                case ProPanelGeometryCategory.Enclosure:
                    flag = FlagVisibilityEnclosure;
                    break;
                case ProPanelGeometryCategory.MountingPanel:
                    flag = FlagVisibilityMountingPanel;
                    break;
                case ProPanelGeometryCategory.MountingRails:
                    flag = FlagVisibilityMountingRails;
                    break;
                case ProPanelGeometryCategory.WireDucts:
                    flag = FlagVisibilityWireDucts;
                    break;
                case ProPanelGeometryCategory.Wires:
                    flag = FlagVisibilityWires;
                    break;
                case ProPanelGeometryCategory.Busbar:
                    flag = FlagVisibilityBusbar;
                    break;
            }
            // The command covers every part of the category, even an empty set. The flag is
            // written before the command runs, so the stored bit also holds the chosen value for
            // categories without parts.
            var hideShowCommand = CreateShowHideCommand(GetSubparts(category), isVisible);
            if (hideShowCommand != null)
            {
                if (isVisible)
                    _categoriesVisibility = SetFlag(_categoriesVisibility, flag);
                else
                    _categoriesVisibility = UnsetFlag(_categoriesVisibility, flag);

                // Runs through the parent organizer's invoker, then notifies listeners once for
                // this category.
                ParentOrganizer.CommandInvoker.ExecuteCommand(hideShowCommand);
                OnVisibleChanged();
            }
        }

        /// <summary>
        /// Bit helpers: SetFlag ORs the bit in, UnsetFlag clears it with AND NOT, and ReadFlag
        /// tests it. For example, UnsetFlag(0x3F, 0x8) gives 0x37.
        /// </summary>
        private static byte SetFlag(byte source, byte flagToSet)
        {
            return (byte)(source | flagToSet);
        }

        private static byte UnsetFlag(byte source, byte flagToSet)
        {
            return (byte)(source & ~flagToSet);
        }

        private bool ReadFlag(byte source, byte flagToRead)
        {
            return (source & flagToRead) != 0;
        }

        /// <summary>
        /// Lazy query over the graphical sub-occurrences; each enumeration reads the current
        /// children again.
        /// </summary>
        private IEnumerable<OccPart> GetSubparts(ProPanelGeometryCategory geometryCategory)
        {
            return GetAllGraphicalSuborderedObjects().OfType<OccPart>().Where(part => part.ProPanelGeometryCategory == geometryCategory);
        }

        /// <summary>
        /// Resolves a hide/show command from the IoC container for this organizer's ID and turns
        /// off its render flag before returning it for execution.
        /// </summary>
        private ICmdHideShow<BaseOccurrence> CreateShowHideCommand(IEnumerable<BaseOccurrence> occurrences, bool show)
        {
            var command = SimpleIoCContainer.GetInstance<ICmdHideShow<BaseOccurrence>>(_organizer.ID);
            command.Initialize(occurrences, show);
            command.AllowRender = false;
            return command;
        }

        /// <summary>
        /// Sets all six bits, giving 0x3F; used by Init and by a show of the whole enclosure.
        /// MarkAllGeometryTypesInvisible clears the same six bits.
        /// </summary>
        private void MarkAllGeometryTypesVisible()
        {
            _categoriesVisibility = SetFlag(_categoriesVisibility, FlagVisibilityEnclosure);
            _categoriesVisibility = SetFlag(_categoriesVisibility, FlagVisibilityMountingRails);
            _categoriesVisibility = SetFlag(_categoriesVisibility, FlagVisibilityMountingPanel);
            _categoriesVisibility = SetFlag(_categoriesVisibility, FlagVisibilityWires);
            _categoriesVisibility = SetFlag(_categoriesVisibility, FlagVisibilityWireDucts);
            _categoriesVisibility = SetFlag(_categoriesVisibility,FlagVisibilityBusbar);
        }

        private void MarkAllGeometryTypesInvisible()
        {
            _categoriesVisibility = UnsetFlag(_categoriesVisibility, FlagVisibilityEnclosure);
            _categoriesVisibility = UnsetFlag(_categoriesVisibility, FlagVisibilityMountingRails);
            _categoriesVisibility = UnsetFlag(_categoriesVisibility, FlagVisibilityMountingPanel);
            _categoriesVisibility = UnsetFlag(_categoriesVisibility, FlagVisibilityWires);
            _categoriesVisibility = UnsetFlag(_categoriesVisibility, FlagVisibilityWireDucts);
            _categoriesVisibility = UnsetFlag(_categoriesVisibility,FlagVisibilityBusbar);
        }
        #endregion

        #region Properties


        /// <summary>
        /// Returns the enclosure origin as X, Y and Z values in the default length unit, for the
        /// property grid.
        /// </summary>
        protected ValueHolderList GetTranslation()
        {
            var result = GetOrigin();

            var vhlTranslation = new ValueHolderList();
            vhlTranslation.Add(new ValueHolder(result.X, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            vhlTranslation.Add(new ValueHolder(result.Y, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            vhlTranslation.Add(new ValueHolder(result.Z, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));

            return vhlTranslation;
        }


        /// <summary>
        /// Rotation part of DeltaTransform in the configured angle unit; an invalid rotation leaves
        /// the zero-angle default.
        /// </summary>
        protected ValueHolderList GetRotation()
        {
            var result = DeltaTransform.Rotation;
            var vhRotation = new ValueHolderLightVector(0.0f, 0.0f, 0.0f, 1);
            if (result.IsValid())
                vhRotation.SetFrom(result, Settings.GetUnits().Angle);

            return (ValueHolderList)vhRotation;
        }

        /// <summary>
        /// The origin is the center of the union of all valid OccPart bounding spheres, so it
        /// follows the parts rather than a stored position. Parts whose sphere is invalid are
        /// skipped. If none is valid, the center of Sphere.Invalid is returned.
        /// </summary>
        public override Point3 GetOrigin()
        {
            var result = Sphere.Invalid;
            foreach (IRenderable renderable in GetAllGraphicalSuborderedObjects().OfType<OccPart>().Select(so => so.GetRenderable()))
            {
                if (renderable.BoundingSphere.IsValid())
                    result.Add(renderable.BoundingSphere);
            }

            return result.center;
        }

        /// <summary>
        /// Makes Exportable3D read-only when the enclosure's own renderable has no B-rep and no
        /// part is exportable.
        /// </summary>
        public override EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
        {
            originalValue = base.AlterAttribute(originalValue, name);
            IRenderable renderable = GetRenderable();

            if (name == "Exportable3D" && !renderable.HasBrep())
            {
                if(!GetAllGraphicalSuborderedObjects().OfType<OccPart>().Any(o=>o.Exportable3D))
                    originalValue.ReadOnly = true;
            }

            return originalValue;
        }

        /// <summary>
        /// Exportable3D is always shown when the organizer is a FlexDesigner whose settings allow
        /// exporting imported parts. A null or other organizer falls through to the base rule.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (name == "Exportable3D")
            {
                FlexDesigner flexDesigner = _organizer as FlexDesigner;
                if (flexDesigner?.Settings.ExportImportedParts ?? false)
                    return true;
            }
            return base.ShowProperty(name);
        }

        /// <summary>
        /// True only when the enclosure's own flag is set and at least one OccPart is exportable.
        /// For example, the flag set with no parts gives false.
        /// </summary>
        [Editable(Name = "pgnExportable3D", Description = "pgdExportable3D", Category = "pgcAdvanced")]
        public override bool Exportable3D
        {
            get
            {
                if (_exportable3D)
                    return GetAllGraphicalSuborderedObjects().OfType<OccPart>().Any(o => o.Exportable3D);

                return false;
            }
            set
            {
                base.Exportable3D = value;
            }
        }

        #endregion

        /// <summary>
        /// Reacts only to a Translation coming from the first OccLayoutSpace master of this
        /// enclosure. Any other signal returns an empty list, with propagation continuing and the
        /// action set to Nothing.
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
            RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            var ret = new List<DynamicCommandItem>();
            outData = null;
            outContinue = true;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;

            if (action == RelationAction.Translation && _organizer.GetMasterOccsFirstIs<OccLayoutSpace>(this) == prevInvoker)
            {
                // If a constraint started or forwarded the move, propagation stops here and no
                // command is added.
                if (origInvoker is BaseOccConstraint || prevInvoker is BaseOccConstraint)
                {
                    outData = null;
                    outContinue = false;
                    return ret;
                }

                // Otherwise queues a pointer transform of this enclosure and passes the
                // translation on.
                var ic = new DynamicCommandItem(this, DynamicCommands.PointerTransform, null);
                outContinue = true;
                outAction = RelationAction.Translation;
                outData = null;
                ret.Add(ic);
            }

            return ret;
        }

        /// <summary>
        /// Both overloads update the base visibility first, then set or clear all six flags
        /// together, so categories without parts follow a show or hide of the whole enclosure.
        /// </summary>
        protected override void SetVisibility(bool visible)
        {
            base.SetVisibility(visible);
            if (visible)
            {
                MarkAllGeometryTypesVisible();
            }
            else
            {
                MarkAllGeometryTypesInvisible();
            }

            OnVisibleChanged();
        }

        public override void SetVisibility(bool visible, object caller)
        {
            base.SetVisibility(visible,caller);
            if (visible)
            {
                MarkAllGeometryTypesVisible();
            }
            else
            {
                MarkAllGeometryTypesInvisible();
            }

            OnVisibleChanged();
        }

        /// <summary>
        /// Always reported as exportable, whatever the value of Exportable3D.
        /// </summary>
        public override bool IsExportable
        {
            get { return true; }
        }
    }
}
