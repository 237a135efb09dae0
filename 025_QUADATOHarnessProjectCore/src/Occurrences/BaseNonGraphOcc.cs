/*
 * Base for occurrences that carry no graphics: they start unselectable, always report themselves
 * invisible, drop any renderable handed to them and have Transform disabled by default. The
 * constructors record library identity and, when an organizer is given, ask its occurrence factory
 * for a name. ShowProperty decides which property-grid rows appear. It hides a fixed set of names
 * and hides others based on the library entity, the project's electrical options, the part-number
 * check and the first installation master. The harness setter builds harness relations for the
 * linked parts before storing the new value.
 */
using System;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "BaseWsAccessoryOccurrence")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "BaseWdAccessoryOccurrence")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"Selectable"})]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "P8Exportable", "CableUnit" }, IgnoreOnlyInClassApiNames = new[] { "OccWsUserDefinedAccessory", "OccWdUserDefinedAccessory" }, InheritThisAttribute = false)]

    public abstract class BaseNonGraphOcc : BaseOccurrence, IOccRapidPrototypeable
    {

        // Only selectability and the disabled actions are set here, so library ID, version and
        // name stay at their field defaults.
        public BaseNonGraphOcc() : base()
        {
            _selectable = false; //nongraph occurrences are not selectable with mouse
            _disabledActions = GetDefaultDisabledActions();
        }

        public BaseNonGraphOcc(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0, false)
        {
        }

        // Library ID and version are assigned before the name is generated, so they are already
        // set when this object is passed to the factory. With a null organizer no name is
        // generated and the name keeps its default.
        public BaseNonGraphOcc(FlexBaseOrganizer organizer, string libID, int libVersion, bool useOriginalName = false)
            : base(organizer)
        {
            _selectable = false; //nongraph occurrences are not selectable with mouse
            _disabledActions = GetDefaultDisabledActions();
            _libID = libID;
            _libVersion = libVersion;
            if (organizer != null)
            {
                // A true flag asks the factory for a name derived from the library name; otherwise
                // the factory's regular naming is used.
                if (useOriginalName)
                {
                    _name = organizer.OccurrenceFactory.GenerateOccNameFromLibraryName(this);
                }
                else
                {
                    _name = organizer.OccurrenceFactory.GenerateOccName(this);
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return base.PG_Harness;
            }
            set
            {
                // Relations are created before the base setter stores the value. A value that is
                // not an OccHarness reaches CreateHarnessRelation as null because of the as cast.
                RelationsContructor.CreateHarnessRelation(GetLinkedParts(), value as OccHarness);
                base.PG_Harness = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAlternateParts, QUADATO.Harness.Designer", Name = "pgnAlternativeParts", Description = "pgdAlternativeParts", Category = "pgcGeneral")]
        public override BaseOccurrence PG_AlternativeParts
        {
            get
            {
                return base.PG_AlternativeParts;
            }
            set
            {
                base.PG_AlternativeParts = value;
            }
        }

        public override bool Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
                _selectable = value;
            }
        }

        // The setter discards its input, so assigning true still reads back false.
        public override bool VisibleByUser
        {
            get { return false; }
            set { }
        }

        // Visible is fixed at false in the same way, so assignments have no effect.
        public override bool Visible
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Returns project organizer
        /// </summary>
        public FlexDesigner Workspace => _organizer as FlexDesigner;


        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSupplierNr, QUADATO.Harness.Designer", Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced")]
        public override BaseOccurrence PG_SupplierID
        {
            get { return base.PG_SupplierID; }
            set
            {
                base.PG_SupplierID = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlManufacturerNr, QUADATO.Harness.Designer", Name = "pgnManufacturerID", Description = "pgdManufacturerID", Category = "pgcAdvanced")]
        public override BaseOccurrence PG_ManufacturerID
        {
            get { return base.PG_ManufacturerID; }
            set
            {
                base.PG_ManufacturerID = value;
            }
        }

        // Shows the parent harness name, or an empty string when there is no parent harness.
        [Editable(Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral", ReadOnly = true)]
        public string PG_Harness_ReadOnly => GetParentHarness()?.Name ?? String.Empty;

        // The constructors store this value in the disabled actions, so Transform is blocked from
        // creation onward.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Transform;
        }

        // The renderable is ignored, so no graphics are ever attached to this occurrence.
        public override void AddRenderable(IRenderable br)
        {
        }

        public override void DetachGraphics() { }

        public override object Clone() => null;

        // When the first installation master implements IExportableGroupMaster, that master stands
        // for the entity. Otherwise the base behaviour applies.
        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            if (_organizer.GetMasterOccsFirst(this, RelationType.Installation) is IExportableGroupMaster impl)
                return (BaseOccurrence)impl;
            return base.GetComplexEntityRepresentative();
        }

        public override bool ShowProperty(string name)
        {
            // A row hidden by the base class stays hidden, whatever the checks below would decide.
            if (!base.ShowProperty(name))
                return false;

            // Cost and weight rows appear only when a library entity exists.
            if ("CostPerUnit" == name || "CostPerItem" == name)
            {
                if (GetLibEntity() == null) return false;
            }

            if ("WeightPerUnit" == name || "WeightPerItem" == name)
            {
                if (GetLibEntity() == null) return false;
            }

            if ("LeadTime" == name) return false;
            if ("ManufacturingColor" == name) return false;
            if ("Temperature" == name) return false;
            if ("MinimumOrderQuantity" == name) return false;
            if ("ConstraintsRelations" == name) return false;
            if ("LeadTime_RP" == name) return false;
            if ("Temperature_RP" == name) return false;
            if ("MinimumOrderQuantity_RP" == name) return false;
            // The electrical-options row is hidden when the project defines no options, for
            // example when ElOptions.Count is 0.
            if ("ElOptions" == name && _organizer.Project.ElOptions.Count == 0) return false;
            if ("PG_SupplierID" == name && !CheckExpandedPartNr()) return false;
            if ("PG_ManufacturerID" == name && !CheckExpandedPartNr()) return false;

            // Alternative parts are hidden for assembly subparts and for non-library parts. They
            // are also hidden when the part has no alternatives.
            if ("PG_AlternativeParts" == name && (IsAssemblySubpart() || !(this is ILibraryPart) || GetAlternativeParts().Count == 0))
                return false;

            // The editable harness row is hidden while the part is installed in an exportable
            // group master.
            if ("PG_Harness" == name)
                return !(_organizer.GetMasterOccsFirst(this, RelationType.Installation) is IExportableGroupMaster);

            // Names not matched above fall through to here and are shown. The only exception is
            // PG_Harness_ReadOnly, which is shown just when the first installation master is an
            // OccHarness.
            return !("PG_Harness_ReadOnly" == name) || _organizer.GetMasterOccsFirst(this, RelationType.Installation) is OccHarness;
        }

        // Value bundle of attach-command settings: the command type, parent occurrence, dialog
        // flag and auto-attached flag.
        public struct AttachedPartHelpStruct
        {
            public OCC_ATTACHED_CMD CmdType;
            public BaseOccurrence Parent;
            public bool ShowAttachedPartsDialog;
            public bool AutoAttached;

            public AttachedPartHelpStruct(OCC_ATTACHED_CMD cmdType, BaseOccurrence parent, bool showAttachedPartsDialog, bool autoAttached)
            {
                CmdType = cmdType;
                Parent = parent;
                ShowAttachedPartsDialog = showAttachedPartsDialog;
                AutoAttached = autoAttached;
            }
        }
    }
}
