/*
 * Defines a drawing occurrence that shows a BOM number balloon for a hooked-up occurrence, plus
 * optional accessory balloons for the accessories the drawing's accessory report assigns to it,
 * shown either one per entry or grouped by library key with a count. Most appearance properties
 * write straight through to the attached R2DBOMAnnotation renderable, while the accessory flags,
 * grid type, quantity position and accessory frame are also kept in serialized fields. UpdateMe
 * and Update pull the BOM number from the drawing's report and move the balloon to its hook-up
 * point, and UpdateAccessoriesBOMNumbers then rebuilds the accessory entries. During relation
 * edits InternalSnaphotCreate fills _internalCustomStorage with undo data and the hook-up segment
 * index, and SendSignal later reads and trims that storage to move the renderable with its master
 * on a nailboard, or to queue update commands on a cable drawing.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Persisted under the short serialized names given on each field, and exposed to the API under
    /// one of two names depending on whether the owning document is a nailboard or a cable drawing.
    /// </summary>
    [Serializable]
    [QUADATO.Harness.Common.Persistence.SerializedClassAttribute("o2_bomanno")]
    [UvpClass("OccNBOMAnnotation", "OCC_TYPE.nBOM_ANNOTATION", "OCC_TYPE.nBOM_ANNOTATION", "Studio", UVPEnvironment.All)]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbBalloon")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdBalloon")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "Color", "Selectable", "TextUI", "Width_VH", "TextRotation_VH", "AvoidApplyDisplayConfiguration"
    })]
    public class OccNBOMAnnotation : OccNAnnotation, IUpdatable, IParentDependent, IPropRejectValue
    {
        // Properties made read-only by AlterAttribute when accessories are shown but not
        // aggregated; in that mode there is no per-group quantity to style.
        private static readonly HashSet<string> NonAggregatedDisabledAccAnnProperties = new HashSet<string>
        {
            QuantityPositionEditableName,
            QuantityColorEditableName,
            QuantityFontEditableName,
            QuantityRotationEditableName
        };

        // Properties made read-only when accessories are hidden; it holds all four quantity
        // properties plus the grid type, so it is a superset of the set above.
        private static readonly HashSet<string> NotShowAccessoriesDisabledAccAnnProperties = new HashSet<string>
        {
            QuantityPositionEditableName,
            QuantityColorEditableName,
            QuantityFontEditableName,
            QuantityRotationEditableName,
            AccAnnGridTypeEditableName
        };

        // Key under which InternalSnaphotCreate stores the hook-up segment index in
        // _internalCustomStorage; SendSignal reads it for ShouldTranslate and removes it before
        // building undo commands.
        private const string _SegmentIndexKey = "SegIdx";
        // These editable names must match the Name values on the Editable attributes below,
        // because AlterAttribute looks attributes up by that name.
        public const string QuantityColorEditableName = "pgnQuantityColor";
        public const string QuantityFontEditableName = "pgnQuantityFont";
        public const string QuantityRotationEditableName = "pgnQuantityRotation";
        public const string AccAnnGridTypeEditableName = "pgnGridType";
        public const string QuantityPositionEditableName = "pgnQuantityPosition";

        [QUADATO.Harness.Common.Persistence.Serialized("showaccs")]
        private bool _showAccessory;

        [QUADATO.Harness.Common.Persistence.Serialized("aggr")]
        private bool _aggregateAccessory;

        [QUADATO.Harness.Common.Persistence.Serialized("qpos")]
        private AnnotationQuantityPosition _quantityPosition;

        [QUADATO.Harness.Common.Persistence.Serialized("gridt")]
        private AnnotationGridType _gridType;

        // Records whether an accessory frame type was ever assigned; until then
        // AccessoryFrameSettings reports the main frame type instead of _accessoryFrame.
        [QUADATO.Harness.Common.Persistence.Serialized("afrmset")]
        private bool _accessoryFrameSet;

        [QUADATO.Harness.Common.Persistence.Serialized("afrm")]
        private AnnotationFrameType _accessoryFrame;

        [QUADATO.Harness.Common.Persistence.Serialized("accFVis")]
        private bool _accessoryFrameVisible;

        public OccNBOMAnnotation()
        {
            // Both constructors share Initialize, so an occurrence created for deserialization and
            // one created for a drawing start with the same type and flags.
            Initialize();
        }

        public OccNBOMAnnotation(Flex2DDrawing drawing) : base(drawing)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Runs first, so the removed field is registered before any other setup.
            InitializeRemovedFields();
            _independent = false;
            _treeNodeVisible = true;
            _type = OCC_TYPE.nBOM_ANNOTATION;
            // Leaving the accessory frame unset makes AccessoryFrameSettings follow
            // FrameSettings.FrameType until a value is assigned.
            _accessoryFrameSet = false;
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerEditor", Name = "pgnLayer", Description = "pgdLayer", Category = "pgcGeneral")]
        [ForceRefresh]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override LayerDataStorage Layer_UI
        {
            get
            {
                return base.Layer_UI;
            }
            set
            {
                base.Layer_UI = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BOMAnnotationEditor", Name = "pgnDefaultBOMAnnPosition", Description = "pgdDefaultBOMAnnPosition", Category = "pgcAdvanced")]
        public OccNBOMAnnotation DefaultPosition_UI
        {
            // The getter hands the occurrence itself to the editor named in the attribute, and
            // assigned values are discarded, so the property carries no state of its own.
            get { return this; }
            set { }
        }

        [ApiProperty(ApiName = "QuantifierFont", PropertyType = "ApiFont", Style = PropertyStyle.Symbol, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/QuantifierFont/*", IsReadOnly = true )]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = QuantityFontEditableName, Description = "pgdFont", Category = "pgcAccessoryBalloon")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public FlexFont QuantityFont
        {
            // Quantity font, color and rotation are not kept in fields; they live only on the
            // renderable, so without an R2DBOMAnnotation the getter returns the Invalid value and
            // the setter drops the value.
            get
            {
                if ( GetRenderable() is R2DBOMAnnotation rndr ) {
                    return rndr.QuantityTextFont;
                }

                return FlexFont.Invalid;
            }
            set
            {
                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    rndr.QuantityTextFont = value;
                }
            }
        }

        [ApiProperty(ApiName = "QuantifierColor", PropertyType = "ColorProperty", Style = PropertyStyle.Symbol, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/QuantifierColor/*")]
        [Editable(Name = QuantityColorEditableName, Description = "pgdColor", Category = "pgcAccessoryBalloon")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public FlexColor QuantityColor
        {
            get
            {
                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    return rndr.QuantityTextColor;
                }

                return FlexColor.Invalid;
            }
            set
            {
                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    rndr.QuantityTextColor = value;
                }
            }
        }

        [ApiProperty(ApiName = "QuantifierTextRotation", PropertyType = "AngleProperty", Style = PropertyStyle.Symbol, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/QuantifierTextRotation/*")]
        [Editable(Name = QuantityRotationEditableName, Description = "pgdRotationText2", Category = "pgcAccessoryBalloon", UnitClass = UNIT_CLASS.ANGLE)]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public ValueHolder QuantityTextRotation
        {
            get
            {
                if ( GetRenderable() is R2DBOMAnnotation rndr ) {
                    return rndr.QuantityTextRotation_VH;
                }

                return ValueHolder.Invalid;
            }
            set
            {
                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    rndr.QuantityTextRotation_VH = value;
                }
            }
        }

        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")]
        public override string TextUI
        {
            get => base.TextUI;
            set
            {
                // For a ballooned library part, the drawing-wide BOM number of that part is
                // changed and every BOM annotation refreshed before this annotation's own text is
                // set, so balloons of the same part pick up the new number as well.
                if (BalloonedOccurrence is IDrawingLibraryPart part)
                {
                    Drawing?.ChangeBomNumber(part, value);
                    Drawing?.UpdateBOMAnnotations();
                }

                base.TextUI = value;
                SetDocumentDirty();
            }
        }

        [ApiProperty(ApiName = "ShowAccessory", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShowAccessory/*")]
        [Editable(Name = "pgnShowAccessory", Description = "pgdShowAccessory", Category = "pgcAccessoryBalloon")]
        [ForceLoad]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public bool ShowAccessory
        {
            get => _showAccessory;

            set
            {
                // The field is written even without a renderable, so a later load or display
                // configuration can still read the flag.
                _showAccessory = value;

                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    rndr.DrawAccessories = value;
                }
            }
        }

        [ApiProperty(ApiName = "AggregateAccessory", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AggregateAccessory/*")]
        [Editable(Name = "pgnAggregate", Description = "pgdAggregate", Category = "pgcAccessoryBalloon")]
        [ForceLoad]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public bool AggregateAccessory
        {
            get => _aggregateAccessory;
            set
            {
                // Returns early, leaving the flag unchanged, when the value is the same or no
                // R2DBOMAnnotation renderable is attached; accessory renderables are only rebuilt
                // on a real change.
                if (_aggregateAccessory == value || !(GetRenderable() is R2DBOMAnnotation rndr))
                {
                    return;
                }

                _aggregateAccessory = value;
                // Materialized with ToList because the list is either grouped or edited in place
                // and then handed to the renderable.
                var accBOMReports = GetAccessoryReportEntries().Select(repEntry => repEntry.CreateAccessoryRenderableEntry()).ToList();

                if (_aggregateAccessory)
                {
                    // Groups entries by library key and keeps the first entry's IDw and text with
                    // the group size as quantity; for example entries with keys A, A, B become A
                    // with quantity 2 and B with quantity 1.
                    var accBOMReportGroups = accBOMReports.GroupBy(rendEntry => rendEntry.LibKey, rendEntry => rendEntry);

                    BOMAccessoryRenderableEntryList accRendEntries = new BOMAccessoryRenderableEntryList();

                    foreach (var group in accBOMReportGroups)
                    {
                        var first = group.FirstOrDefault();
                        
                        BOMAccessoryRenderableEntry accRendEntry = new BOMAccessoryRenderableEntry(first.IDw, first.LibKey, first.Text, group.Count());

                        accRendEntries.Add(accRendEntry);
                    }

                    rndr.Accessories = accRendEntries;
                    // Called after assigning Accessories so the renderable can add or remove
                    // accessory balloons to match the new entry count.
                    rndr.CreateAndDeleteAccessoryRenderables();
                }
                else
                {
                    // In non-aggregated mode every entry gets quantity -1, the same value
                    // UpdateAccessoriesBOMNumbers assigns in that mode.
                    accBOMReports.ForEach(rnd => rnd.Quantity = -1);
                    rndr.Accessories = BOMAccessoryRenderableEntryList.CastTo(accBOMReports);
                    rndr.CreateAndDeleteAccessoryRenderables();
                }
            }
        }

        [ApiProperty(ApiName = "AccessoryQuantifierPositions", PropertyType = "ApiAccessoryQuantifierPosition", Style = PropertyStyle.Symbol, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AccessoryQuantifierPositions/*", NullCheckEnabled = false)]
        [Editable(Name = QuantityPositionEditableName, Description = "pgdQuantityPosition", Category = "pgcAccessoryBalloon")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public AnnotationQuantityPosition QuantityPosition
        {
            get => _quantityPosition;

            set
            {
                _quantityPosition = value;

                if (GetRenderable() is R2DBOMAnnotation rndr) {
                    rndr.QuantityPosition = _quantityPosition;
                }
            }
        }

        [ApiProperty(ApiName = "AccessoryAnnotationPositions", PropertyType = "ApiAccessoryAnnotationPosition", Style = PropertyStyle.Symbol, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AccessoryAnnotationPositions/*", NullCheckEnabled = false)]
        [Editable(Name = AccAnnGridTypeEditableName, Description = "pgdGridType", Category = "pgcAccessoryBalloon")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public AnnotationGridType GridType
        {
            get => _gridType;

            set
            {
                _gridType = value;
                // Unlike the other setters, this one picks the first R2DBOMAnnotation from all
                // renderables instead of testing GetRenderable.
                GetRenderables().OfType<R2DBOMAnnotation>().First().GridType = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnTextPosition", Description = "pgdTextPosition", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.AllowVariable)]
        [ForceRefresh]
        public override ValueHolderList TextPosition_VH
        {
            get => base.TextPosition_VH;
            set => base.TextPosition_VH = value;
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override FlexFont FontUI
        {
            get => base.FontUI;
            set => base.FontUI = value;
        }

        [ApiProperty(ApiName = "TextColor", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TextColor/*")]
        [Editable(Name = "pgnTextColor", Description = "pgdTextColor", Category = "pgcAppearance")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public FlexColor TextColor
        {
            get
            {
                if ( GetRenderable() is R2DBOMAnnotation rndr ) {
                    return rndr.TextColor;
                }

                return FlexColor.Invalid;
            }
            set
            {
                // The getter tests GetRenderable, while the setter takes the first
                // R2DBOMAnnotation among all renderables.
                var rndr = GetRenderables().OfType<R2DBOMAnnotation>().First();
                rndr.TextColor = value;
            }
        }

        [Editable(Name = "pgnRotationText2", Description = "pgdRotationText2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.ANGLE)]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override ValueHolder TextRotation_VH
        {
            get => base.TextRotation_VH;
            set => base.TextRotation_VH = value;
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor", Name = "pgnFrameType", Description = "pgdFrameType", Category = "pgcAppearance")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override AnnotationConfiguration FrameSettings
        {
            get => base.FrameSettings;

            set
            {
                // The old visibility is read before base.FrameSettings is replaced, because
                // afterwards the previous value is no longer available for comparison.
                var framevisible = FrameSettings.FrameVisible;

                if (framevisible != value.FrameVisible)
                {
                    // Only a change of FrameVisible is pushed to the accessory frame, so changing
                    // just the frame type leaves accessory frame visibility alone.
                    if (GetRenderable() is R2DBOMAnnotation rndr)
                    {
                        rndr.AccessoryFrameVisible = value.FrameVisible;
                    }
                }

                base.FrameSettings = value;
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationEndTypeEditor", Name = "pgnEndType", Description = "pgdEndType", Category = "pgcAppearance")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override AnnotationConfiguration EndSettings
        {
            get => base.EndSettings;
            set => base.EndSettings = value;
        }

        public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
        {
        }

        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // Follows the parent's new visibility directly; the old value is not consulted.
            Visible = newValue;
        }

        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            VisibleByUser = newValue;
        }

        // Returns true to reject a new TextUI value that equals the BomNo or BomNoUserDefined
        // column of any BOM report entry; for example, if an entry already has BomNo "12", typing
        // "12" returns true.
        public bool RejectValue(string propName, object oldValue, object newValue)
        {
            if (propName == "TextUI" && newValue != null)
            {
                // Non-string values are compared through ToString, so a numeric 12 is matched
                // against "12".
                var newValueString = newValue as string ?? newValue.ToString();

                // Without a drawing or BOM report nothing is rejected.
                if (Drawing?.BOMReport != null && Drawing.BOMReport.Any(entry =>
                        entry.GetStringValueByColumnName("BomNo") == newValueString ||
                        entry.GetStringValueByColumnName("BomNoUserDefined") == newValueString))
                {
                    return true;
                }
            }

            return false;
        }

        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override bool Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }

        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public override bool VisibleByUser
        {
            get => base.VisibleByUser;
            set => base.VisibleByUser = value;
        }

        #region properties

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor", Name = "pgnAccessoryFrameType", Description = "pgdAccessoryFrameType", Category = "pgcAccessoryBalloon")]
        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(false)]
        public AnnotationConfiguration AccessoryFrameSettings
        {
            get
            {
                // Frame type comes from the stored accessory frame once it has been set and from
                // the main frame otherwise; the end type is always none with size 0 in points,
                // since the accessory frame carries no end.
                return new AnnotationConfiguration(_accessoryFrameSet ? _accessoryFrame : FrameSettings.FrameType, _accessoryFrameVisible, AnnotationEndType.aetNone, 0, UNIT.POINT);
            }
            set
            {
                _accessoryFrameVisible = value.FrameVisible;
                _accessoryFrame = value.FrameType;
                // Any assignment, including one from a display configuration, marks the accessory
                // frame as explicitly set, so later changes to the main frame type no longer show
                // through.
                _accessoryFrameSet = true;

                if (GetRenderable() is R2DBOMAnnotation rndr)
                {
                    rndr.AccessoryFrameType = _accessoryFrame;
                    rndr.AccessoryFrameVisible = _accessoryFrameVisible;
                }
            }
        }

        [ApiProperty(ApiName = "AccessoryNumbers", PropertyType = "IReadOnlyList<AccessoryAnnotationNumber>", Style = PropertyStyle.Symbol, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AccessoryNumbers/*")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AccessoryNumbersEditor", Name = "pgnAccessoryNumbers", Description = "pgdAccessoryNumbers", Category = "pgcAccessoryBalloon")]
        public AccessoryBomNumbers AccessoryBomNumbers
        {
            get
            {
                // Materialized so the entry count can be compared with the number of collected
                // items below.
                var accReportEntries = GetAccessoryReportEntries().ToList();
                var bomNoLibNames = new List<BomNoLibName>();

                foreach (var repEntry in accReportEntries)
                {
                    // Entries without both a BomNo and a PartNumber property, or whose library
                    // key, BOM number or part number is null or blank, are skipped.
                    if (repEntry.Properties.TryGetValue("BomNo", out Property bomNoProp) &&
                        repEntry.Properties.TryGetValue("PartNumber", out Property partNoProp))
                    {
                        var key = repEntry.GetLibKey();

                        if (key == null || key.IsNullOrWhiteSpace())
                        {
                            continue;
                        }

                        var bomNo = bomNoProp.ValueString();
                        if (bomNo == null || bomNo.IsNullOrWhiteSpace())
                        {
                            continue;
                        }

                        var partNo = partNoProp.ValueString();

                        if (partNo == null || partNo.IsNullOrWhiteSpace())
                        {
                            continue;
                        }

                        bomNoLibNames.Add(new BomNoLibName
                        {
                            BomNo = bomNo,
                            LibKey = key,
                            LibraryName = partNo
                        });
                    }
                }

                var allBomNumbers = Drawing?.GetAllBomNumbers() ?? Enumerable.Empty<string>();

                // All or nothing: if even one accessory entry was skipped, the editor gets an
                // empty list; for example three entries with one blank BomNo give 2 collected
                // items against 3 entries, so MastersAccessories is empty. AllBomNumbers is filled
                // either way, and is empty when there is no drawing.
                if (bomNoLibNames.Count == accReportEntries.Count)
                {
                    return new AccessoryBomNumbers
                    {
                        MastersAccessories = bomNoLibNames,
                        AllBomNumbers = allBomNumbers.ToHashSet()
                    };
                }
                else
                {
                    return new AccessoryBomNumbers
                    {
                        MastersAccessories = new List<BomNoLibName>(),
                        AllBomNumbers = allBomNumbers.ToHashSet()
                    };
                }
            }
            set
            {
                // Uses the aggregated entries, so each library key appears once, matching the
                // one-per-key list built on the next line.
                var accEntries = GetBomAccessoryRenderableEntries(true);
                // Avoids enumerating the entry sequence twice when it is not already a list.
                var accEntriesList = accEntries as List<BOMAccessoryRenderableEntry> ?? accEntries.ToList();
                // Keeps the first item for each library key; for example A, A, B becomes A, B.
                var masterAccBomsNoLibs = value.MastersAccessories.GroupBy(item => item.LibKey).Select(group => group.FirstOrDefault()).WhereNotNull().ToList();

                // The new numbers are applied only when the deduplicated list has exactly as many
                // items as there are current accessory keys and every key is among them; otherwise
                // the value is ignored, but the annotations are still refreshed below.
                if (masterAccBomsNoLibs.Count == accEntriesList.Count && masterAccBomsNoLibs.All(item => accEntriesList.Any(entry => entry.LibKey == item.LibKey)))
                {
                    ChangeBomNumber(masterAccBomsNoLibs);
                }

                Drawing.UpdateBOMAnnotations();
            }
        }

        /// <summary>
        /// The text/title of this annotation.
        /// </summary>
        public string Text
        {
            // Unlike TextUI, reads and writes go straight to the base, skipping the drawing-wide
            // BOM renumbering, the refresh of all annotations and the dirty flag; UpdateMe uses it
            // to copy a number from the report.
            get => base.TextUI;
            set => base.TextUI = value;
        }

        public override OccurrenceActionType DisabledActions
        {
            get
            {
                // Returns the stored field as it stands; GetDefaultDisabledActions supplies the
                // default set.
                return _disabledActions;
            }
        }

        public BaseOccurrence HookupMasterOccurrence
        {
            get
            {
                // The first master relation of type BomAnnotationHook decides the hook-up master;
                // null when there is no drawing or no such relation.
                return Drawing?.GetMasterRelationsOcc(this)?.FirstOrDefault(
                    rel => rel.Type == (RelationType.BomAnnotationHook))?.GetObject() as BaseOccurrence;
            }
        }

        public BaseOccurrence BalloonedOccurrence
        {
            get
            {
                // An explicit AccessoryAnnotationBalloon master takes precedence; otherwise the
                // hook-up master is the ballooned occurrence.
                return Drawing?.GetMasterRelationsOcc(this)?.FirstOrDefault(
                    rel => rel.Type == (RelationType.AccessoryAnnotationBalloon))?.GetObject() as BaseOccurrence
                    ?? HookupMasterOccurrence;
            }
        }

        [QUADATO.Harness.ProjectCore.Tools.BaseDrawing.CopyAfterUpdateAttribute(true)]
        public Point3 HookupPosition
        {
            get
            {
                if (HookupMasterOccurrence is IDrawingGraphicalOccurrence hookupOccurrence)
                {
                    // Point3.Invalid is returned when there is no hook-up master or it cannot
                    // supply a default hook-up position.
                    return hookupOccurrence.GetHookUpDefaultPosition();
                }

                return Point3.Invalid;
            }
        }

        #endregion

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            // The matrix correction runs before base.AfterFullLoaded, so anything the base does
            // after loading works on the corrected renderable.
            FixConstructionPositionMatrices();

            base.AfterFullLoaded(graphicsLoaded);
        }

        public override EditableAttribute AlterAttribute(EditableAttribute originalValue, string name)
        {
            // The hidden-accessories check comes first, so when accessories are hidden the grid
            // type is locked too; the passed attribute itself is changed and returned.
            if (!ShowAccessory && NotShowAccessoriesDisabledAccAnnProperties.Contains(originalValue.Name))
            {
                originalValue.ReadOnly = true;
                return originalValue;
            }

            if (!AggregateAccessory && NonAggregatedDisabledAccAnnProperties.Contains(originalValue.Name))
            {
                originalValue.ReadOnly = true;
                return originalValue;
            }

            return originalValue;
        }

        /// <inheritdoc />
        protected override void SetRndrsVisibility(IRenderable rndr, bool visible)
        {
            // CR-13932 In case of BOM ann. we DO NOT want to affect owner visibility.
            rndr.Visible = visible;
        }

        public override void UpdateMe()
        {
            // Stays empty when the ballooned occurrence is not a library part, in which case only
            // the accessory entries are refreshed.
            var libKey = string.Empty;

            if (BalloonedOccurrence is IDrawingLibraryPart part)
            {
                // The drawing's library key is preferred; the part's own key is used when there is
                // no drawing or it yields null.
                libKey = Drawing?.GetLibKey(part) ?? part.GetLibKey();

                // The legacy BOM table is consulted only while the nailboard has no BOMReport; a
                // match there returns at once and skips the accessory refresh at the end.
                if (Nailboard?.Obsolete_BOMTable != null && Nailboard.BOMReport == null)
                {
                    foreach (FlexNailboard.Obsolete_BOMRow row in Nailboard.Obsolete_BOMTable)
                    {
                        if (libKey == row.GetLibKey())
                        {
                            Text = row.BOMNumber;
                            return;
                        }
                    }
                }

                if (Drawing?.BOMReport != null)
                {
                    foreach (ReportEntryLight row in Drawing.BOMReport)
                    {
                        if (libKey == row.GetLibKey())
                        {
                            // The first report row with the same library key decides the text; a
                            // row without a BomNo property clears it to an empty string.
                            Text = row.Properties.TryGetValue("BomNo", out Property bomNumberProp)
                                ? bomNumberProp.ValueString()
                                : string.Empty;

                            break;
                        }
                    }
                }
            }

            // Runs on every path except the legacy-table match above.
            UpdateAccessoriesBOMNumbers();
        }

        #region signal overrides for CableDrawing document

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // All out values are reset first because several branches return without calling the
            // base.
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = 0;

            if (action == RelationAction.BeforeBeginEdit 
                || action == RelationAction.AfterCancelEdit 
                || action == RelationAction.AfterEndEdit 
                || action == RelationAction.AfterDelete 
                || action == RelationAction.AfterReconnected
                || action == RelationAction.BeforeDeleteWithFixed
                || action == RelationAction.AfterExternalChange)
            {
                // Snapshot data is captured only when the annotation has no Location or Clip
                // master, the previous invoker is not a harness, and the original invoker is not a
                // nailboard occurrence for which IsMyHrnsSubHrns holds; otherwise control falls
                // through to the base.
                if (PurelyHookedUpRelation() && !(prevInvoker is OccNHarness) &&
                    !IsMyHrnsSubHrns(origInvoker as OccBaseNailboard))
                {
                    // Storage is cleared before StoreUndoTransformListForDynCmd; the cast that
                    // follows relies on that call having left a Dictionary<string, ChangedItem> in
                    // _internalCustomStorage.
                    _internalCustomStorage = null;
                    if (GetRenderable() is R2DBOMAnnotation rndr)
                    {
                        // The hook-up segment index is added next to the transform entries with
                        // the renderable as item and the index as OldValue, so SendSignal can
                        // later ask ShouldTranslate whether that segment moved.
                        StoreUndoTransformListForDynCmd(rndr);
                        ((Dictionary<string, ChangedItem>)_internalCustomStorage)[_SegmentIndexKey] =
                            new ChangedItem(rndr, null, SegmentIndexHookUp(), null);
                    }

                    return;
                }
            }
            else if (action == RelationAction.FixedMoved)
            {
                // A FixedMoved without data leaves no snapshot.
                if (data == null)
                {
                    _internalCustomStorage = null;

                    return;
                }

                // Translation data is captured only when the forced invoker is this annotation's
                // first control path segment master; a move forced by anything else clears the
                // snapshot.
                if (forcedInvoker == Drawing.GetMasterOccsFirst<OccCControlPathSegment>(this))
                {
                    FillInternalCustomStorageWithTranslation();
                }
                else
                {
                    _internalCustomStorage = null;
                }

                return;
            }

            // Actions not handled above, and handled actions whose hook-up test fails, use the
            // base snapshot logic.
            base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
        }
        
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot = true)
        {
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = 0;

            // Nailboard documents move the renderable directly; any other document takes the cable
            // drawing branches below.
            if (Drawing is FlexNailboard)
            {
                var signalSendingOccurrence = prevInvoker as IDrawingGraphicalOccurrence;
                var rndr = GetRenderable() as R2DBOMAnnotation;

                // Builds undo commands from the snapshot; the segment index entry is removed first
                // so GetDynamicCmdsForUndoTransformList sees only transform entries. Returns null
                // when snapshots are off, there is no renderable, or no snapshot dictionary was
                // stored.
                List<DynamicCommandItem> CreateDynamicCmdsForUndo()
                {
                    List<DynamicCommandItem> dynamicCmdsForUndo = null;

                    if (useSnapshot && rndr != null)
                    {
                        if (_internalCustomStorage is Dictionary<string, ChangedItem> undoTransformDataInternal)
                        {
                            undoTransformDataInternal.Remove(_SegmentIndexKey);

                            dynamicCmdsForUndo = GetDynamicCmdsForUndoTransformList(rndr);
                        }
                    }

                    return dynamicCmdsForUndo;
                }

                // The previous invoker must be a graphical occurrence; otherwise, and for actions
                // not listed here, control falls through to base.SendSignal.
                if (rndr != null && signalSendingOccurrence != null)
                {
                    if (action == RelationAction.BeforeBeginEdit || action == RelationAction.AfterCancelEdit
                        || action == RelationAction.AfterEndEdit || action == RelationAction.AfterDelete
                        || action == RelationAction.AfterReconnected || action == RelationAction.BeforeDeleteWithFixed)
                    {
                        if (PurelyHookedUpRelation() && !(prevInvoker is OccNHarness) &&
                            !IsMyHrnsSubHrns(origInvoker as OccBaseNailboard))
                        {
                            // The kind of data decides the move: a transform dictionary applies
                            // its translate, rotate and scale changes, a Point3 rotates around a
                            // point, and a Vector3 is a plain offset.
                            if (data is Dictionary<string, ChangedItem> transform)
                            {
                                SignalTranslation(rndr, transform);
                            }
                            else if (data is Point3 point3)
                            {
                                // The rotation is applied only if a segment index was stored in
                                // the snapshot and ShouldTranslate reports that segment as moved.
                                if (_internalCustomStorage is Dictionary<string, ChangedItem> storage
                                    && storage.TryGetValue(_SegmentIndexKey, out ChangedItem segmentIdxChangedItem)
                                    && ShouldTranslate(origInvoker, (int)segmentIdxChangedItem.OldValue))
                                {
                                    // The Point3 carries the rotation centre in X and Y and the
                                    // target angle in Z.
                                    var origPoint = new Point3(point3.X, point3.Y, 0f);
                                    var angle = point3.Z;
                                    // N1 is the vector from the centre to the translation stored
                                    // in the snapshot under rndr.FullPath + "T", and N2 the vector
                                    // from the centre to the current mark; the difference between
                                    // the target angle and the angle between them is the rotation
                                    // still needed, and the mark is placed at N2 rotated by it
                                    // around the centre.
                                    var N1 = (Vector3)storage[rndr.FullPath + "T"].OldValue
                                        - origPoint.ToVector3();
                                    var N2 = rndr.MarkPosition.ToVector3() - origPoint.ToVector3();
                                    var oldAngle = (float)Math2D.GetAngleFrom2VectorsD(N1, N2);
                                    var rotAngle = angle - oldAngle;
                                    rndr.Translation = N2.Rotate2D(rotAngle) + origPoint.ToVector3();
                                }
                            }
                            else if (data is Vector3 vector3)
                            {
                                rndr.TranslateBy(vector3);
                            }

                            return CreateDynamicCmdsForUndo();
                        }
                    }
                    else if (action == RelationAction.AfterExternalChange)
                    {
                        // An external change snaps the balloon back to the sending occurrence's
                        // default hook-up position instead of applying a delta.
                        rndr.Translation = (Vector3)signalSendingOccurrence.GetHookUpDefaultPosition();

                        return CreateDynamicCmdsForUndo();
                    }
                }
            }
            else if (action == RelationAction.BeforeBeginEdit || action == RelationAction.AfterCancelEdit
                || action == RelationAction.AfterEndEdit || action == RelationAction.AfterDelete)
            {
                if (PurelyHookedUpRelation()) {
                    var dynamicCmd = new List<DynamicCommandItem>();

                    // Without snapshot data, an update command with text extraction is queued
                    // instead of a translation; the existing comment gives the reason.
                    if (useSnapshot && _internalCustomStorage == null)
                    {
                        // Mandatory 'TextExtraction', otherwise we'll miss some BOMs when deleting cables while Item descriptions are turned off.
                        // DEV-10362
                        dynamicCmd.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.TextExtraction));
                    }
                    else
                    {
                        // The translation handler fills the out values, which are returned to the
                        // caller together with its commands.
                        dynamicCmd.AddRange(SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
                    }
                    
                    return dynamicCmd;
                }
            }
            else if (action == RelationAction.FixedMoved)
            {
                var dynamicCommands = new List<DynamicCommandItem>();

                // On a cable drawing every FixedMoved yields an update command except a move
                // forced by the first control path segment master with snapshot data, which goes
                // to the translation handler.
                if (data == null)
                {
                    dynamicCommands.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.TextExtraction));
                }
                else if (forcedInvoker == Drawing.GetMasterOccsFirst<OccCControlPathSegment>(this))
                {
                    if (useSnapshot && _internalCustomStorage == null)
                    {
                        dynamicCommands.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.TextExtraction));
                    }
                    else
                    {
                        dynamicCommands.AddRange(SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot));
                    }
                }
                else
                {
                    dynamicCommands.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.TextExtraction));
                }

                return dynamicCommands;
            }


            // Reached for actions no branch returned on, including hook-up checks that failed.
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);

        }

        #endregion

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Adds Flip and Transform to the base defaults, so those actions are disabled for this
            // annotation.
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Flip | OccurrenceActionType.Transform;
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            var renderable = GetRenderable() as R2DBOMAnnotation;
            // The main renderable and all its accessory renderables are put into edit mode before
            // any style property is set, so the many setters below are grouped into one edit.
            renderable?.BeginEdit();

            if (renderable != null)
            {
                foreach (var accRenderable in renderable?.AccessoryRenderables ?? new List<R2DAccessoryAnnotation>())
                {
                    accRenderable.BeginEdit();
                }
            }

            base.ApplyDisplayConfiguration(style);

            SetStyleWidthPatternColor(style.BomAnnotation);

            // Only a BomAnnotationSettings style sets the balloon-specific properties; with any
            // other style only the base configuration and SetStyleWidthPatternColor apply.
            if (style.BomAnnotation is BomAnnotationSettings bomAnnotationStyle)
            {
                FontUI = bomAnnotationStyle.Font;
                EndSettings = bomAnnotationStyle.EndSettings.Clone();
                FrameSettings = bomAnnotationStyle.FrameSettings.Clone();
                TextRotation_VH = bomAnnotationStyle.TextRotation.Clone();
                // Assigning AccessoryFrameSettings here marks the accessory frame as explicitly
                // set.
                AccessoryFrameSettings = bomAnnotationStyle.AccessoryFrameSettings.Clone();
                // ShowAccessory is set before AggregateAccessory, and AggregateAccessory rebuilds
                // the accessory renderables only if its value changes.
                ShowAccessory = bomAnnotationStyle.ShowAccessory;
                QuantityFont = bomAnnotationStyle.QuantityFont;
                QuantityColor = bomAnnotationStyle.QuantityColor;
                QuantityTextRotation = bomAnnotationStyle.QuantityTextRotation.Clone();
                GridType = bomAnnotationStyle.GridType;
                QuantityPosition = bomAnnotationStyle.QuantityPosition;
                AggregateAccessory = bomAnnotationStyle.AggregateAccessory;
                TextColor = bomAnnotationStyle.TextColor;
            }

            // The renderable is updated once after all properties are set, then edit mode is ended
            // on it and on its accessory renderables, matching the BeginEdit calls above.
            renderable.Update(false, false, true);
            renderable?.EndEdit();

            foreach (var accRenderable in renderable.AccessoryRenderables)
            {
                accRenderable.EndEdit();
            }
        }

        // Both are no-ops, so clip relation requests leave this annotation's relations unchanged.
        public override void RemoveClipRelation(int grpClpSlaveIndex) { }
        public override void AddClipRelation(IDrawingGraphicalOccurrence occMaster, int clpIndex, int grpClpSlaveIndex) { }

        public void Update()
        {
            // The first BomAnnotationHook master decides how the new hook-up point is found; the
            // type tests run in order and the first match wins.
            var hookOcc = Drawing.GetMasterOccsFirst(this, RelationType.BomAnnotationHook);

            Point3 newHookUpPosition = Point3.Invalid;

            if (hookOcc is IOccCWire)
            {
                // For a wire, the first hook-up point is used, and the out parameter names the
                // occurrence whose control path contains it.
                newHookUpPosition = CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints((IOccCWire)hookOcc, out var containigSegmOccurrence).FirstOrDefault();
                if (containigSegmOccurrence != null)
                {
                    // Any existing relation between this annotation and a segment of that control
                    // path is removed first, so after the new BomAnnotationHook relation below the
                    // annotation is hooked only to the containing occurrence.
                    foreach (var segm in containigSegmOccurrence.ControlPath.ControlPathSegments)
                    {
                        var bomAnnOcc = Drawing.GetSlavedOccs<OccNBOMAnnotation, OccNBOMAnnotation>(segm).FirstOrDefault(a => a == this);

                        if (bomAnnOcc != null)
                        {
                            Drawing.RemoveOccRelations(segm, this);
                        }
                    }

                    Drawing.AddOccOccRelation(containigSegmOccurrence, this, RelationType.BomAnnotationHook, 0, new List<RelationAction>(), false);
                }
            }
            else if (hookOcc is OccCGraphBase)
            {
                newHookUpPosition = ((OccCGraphBase)hookOcc).GetHookUpDefaultPosition();
            }
            else if (hookOcc is OccBaseNailboard)
            {
                newHookUpPosition = ((OccBaseNailboard)hookOcc).GetHookUpDefaultPosition();
            }
            else if (hookOcc == null)
            {
                // Without a hook-up master nothing is moved and the accessory entries are not
                // refreshed.
                return;
            }

            var renderable = GetRenderable() as R2DBOMAnnotation;
            // The renderable is moved to the new hook-up point before the accessory entries are
            // rebuilt.
            renderable.Translation = (Vector3)newHookUpPosition;

            UpdateAccessoriesBOMNumbers();
        }

        private void UpdateAccessoriesBOMNumbers()
        {
            if (GetRenderable() is R2DBOMAnnotation rndr)
            {
                // Entries are grouped or kept per item according to the stored aggregate flag,
                // matching what the AggregateAccessory setter builds.
                var accBOMReports = BOMAccessoryRenderableEntryList.CastTo(GetBomAccessoryRenderableEntries(_aggregateAccessory).ToList());

                if (!AggregateAccessory)
                {
                    accBOMReports.ForEach(entry => entry.Quantity = -1);
                }

                rndr.Accessories = accBOMReports;
                // Forces a converter update so the renderable redraws with the new entries.
                rndr.ForceUpdate(RenderableUpdateType.Converter);
            }
        }

        private void ChangeBomNumber(List<BomNoLibName> newBomNumbers)
        {
            // Nailboard data is preferred and cable drawing data used otherwise; the accessory
            // report and the BOM report are both scanned.
            var accessoryReport = Nailboard?.NailboardData?.AccessoryReport ?? CableDrawing?.CableDrawingData?.AccessoryReport;

            if (accessoryReport != null)
            {
                ChangeBomNumbersInReport(accessoryReport, newBomNumbers);
            }

            var bomReport = Nailboard?.NailboardData?.BOMReport ?? CableDrawing?.CableDrawingData?.BOMReport;

            if (bomReport != null)
            {
                ChangeBomNumbersInReport(bomReport, newBomNumbers);
            }
        }

        // For every report entry whose library key matches a new number, the drawing-wide BOM
        // number for that key is changed; an entry repeated in the report triggers the change once
        // per occurrence.
        private void ChangeBomNumbersInReport(ReportEntryLightList report, List<BomNoLibName> newBomNumbers)
        {
            foreach (var accReport in report)
            {
                foreach (var newBomNumberModel in newBomNumbers)
                {
                    if (newBomNumberModel.LibKey == accReport.GetLibKey())
                    {
                        Drawing?.ChangeBomNumber(accReport.GetLibKey(), newBomNumberModel.BomNo);
                    }
                }
            }
        }

        private IEnumerable<BOMAccessoryRenderableEntry> GetBomAccessoryRenderableEntries(bool aggregated)
        {
            // The sequence is lazy, so in the non-aggregated case each enumeration by a caller
            // creates renderable entries anew.
            var accRendEntries = GetAccessoryReportEntries().Select(repEntry => repEntry.CreateAccessoryRenderableEntry());

            if (aggregated)
            {
                // Same grouping as in the AggregateAccessory setter: one entry per library key,
                // with the first entry's IDw and text and the group size as quantity.
                var accRendEntiesGroup = accRendEntries.GroupBy(rendEntry => rendEntry.LibKey, rendEntry => rendEntry);

                List<BOMAccessoryRenderableEntry> accRendEntities = new List<BOMAccessoryRenderableEntry>();
                foreach (var group in accRendEntiesGroup)
                {
                    var first = group.FirstOrDefault();
                    BOMAccessoryRenderableEntry accRend = new BOMAccessoryRenderableEntry(first.IDw, first.LibKey, first.Text, group.Count());

                    accRendEntities.Add(accRend);
                }

                return accRendEntities;
            }
            else
            {
                return accRendEntries;
            }
        }

        public IEnumerable<ReportEntryLight> GetAccessoryReportEntries()
        {
            // Without a drawing or an AccessoryReportLight, no entries are returned.
            if(Drawing?.DrawingData?.AccessoryReport is AccessoryReportLight accReport)
            {
                string enityIdw;

                // The case order matters where a type matches more than one case; a null ballooned
                // occurrence matches no type pattern and ends in the default case.
                switch (BalloonedOccurrence)
                {
                    case OccNCableForkElement nCableForkElement:
                        {
                            // A cable fork element is resolved to its top cable fork, and a cable
                            // element to its cable, so accessories are looked up by the owning
                            // object's IDW.
                            enityIdw = nCableForkElement.GetTopCableFork()?.IDW;
                            break;
                        }
                    case OccCCableElement lcbCableElement:
                        {
                            enityIdw = lcbCableElement.Cable?.IDW;
                            break;
                        }
                    case IDerivedDrawingOccurrence derivedDrawingOccurrence:
                        enityIdw = derivedDrawingOccurrence.IDW;
                        break;
                    case OccCControlPathEndSymbol pathEndSymbol:
                        enityIdw = pathEndSymbol.ConnectableObject?.IDW;
                        break;
                    default:
                        {
                            return Enumerable.Empty<ReportEntryLight>();
                        }
                }

                return accReport.GetAccessoriesOf(enityIdw);
            }

            return Enumerable.Empty<ReportEntryLight>();
        }

        // True when no master relation is of type Location or Clip, including when there are no
        // master relations at all; the signal handlers move or update the balloon only in that
        // case.
        private bool PurelyHookedUpRelation()
        {
            var rels = Drawing.GetMasterRelationsOcc(this);

            foreach (IRelation rel in rels)
            {
                if (rel.Type == RelationType.Location || rel.Type == RelationType.Clip)
                {
                    return false;
                }
            }

            return true;
        }

        private void InitializeRemovedFields()
        {
            this.AddRemovedField("mastIDW", typeof(string));
        }

        private void SignalTranslation(R2DBOMAnnotation rndr, Dictionary<string, ChangedItem> transform)
        {
            // Offsets from the transform entries are summed into one translation applied once at
            // the end; each entry is used only when both its old and new values have the expected
            // type.
            var translation = Vector3.Zero;

            if (transform.TryGetValue("Translate", out var translateItem)
                && translateItem.OldValue is Vector3 oldVectorTranslate
                && translateItem.NewValue is Vector3 newVectorTranslate)
            {
                // For example, a translate entry going from (0,0,0) to (5,0,0) adds (5,0,0).
                translation += newVectorTranslate - oldVectorTranslate;
            }
            if (transform.TryGetValue("Origin", out var originItem)
                && originItem.NewValue is Point3 origOrigin)
            {
                // Subtracting the translation already collected from the new origin gives the
                // origin the rotation and scale are taken around.
                origOrigin -= translation;

                var offset = rndr.MarkPosition - origOrigin;

                if (transform.TryGetValue("Rotate", out var rotateItem)
                    && rotateItem.OldValue is Vector3 oldRotate
                    && rotateItem.NewValue is Vector3 newRotate)
                {
                    var angle = (newRotate - oldRotate).Z;
                    // Adds the displacement that carries the mark around the origin by the Z
                    // change of the rotate entry.
                    translation += offset.Rotate2D(angle) + origOrigin.ToVector3() - rndr.MarkPosition.ToVector3();
                }
                if (transform.TryGetValue("Scale", out var scaleItem)
                    && scaleItem.OldValue is Vector3 oldScale
                    && scaleItem.NewValue is Vector3 newScale)
                {
                    // Scales the mark's offset from the origin by the ratio of new to old X scale;
                    // for example an offset of (2,0) with scale X going from 1 to 2 becomes (4,0),
                    // adding (2,0).
                    var aaa = offset / oldScale.X * newScale.X;
                    translation += aaa - offset;
                }
            }

            rndr.TranslateBy(translation);
        }

        private int SegmentIndexHookUp()
        {
            // Finds which segment of the hook-up work bunch the mark sits on; returns -1 when the
            // master is neither a channel nor a wire.
            var mast = Nailboard?.GetMasterOccs(this, RelationType.BomAnnotationHook).OfType<OccBaseNailWorkBunch>().SingleOrDefaultSafe();

            var resultSegmentIndices = new List<int>();
            var position = (GetRenderable() as R2DBOMAnnotation).MarkPosition;

            // Returns the index, among all path segments, of the nearest active segment whose band
            // does not contain the mark; segments whose band contains the mark are collected in
            // resultSegmentIndices instead.
            int NearestSegment(OccNControlPath path, List<ISegmentInfo> segmentInfos)
            {
                var min = -1;
                var minDistance = float.MaxValue;
                var distance = 0f;
                var segment = 0;
                // segmentInfos holds entries only for active segments, so p advances only on
                // those; for example with MySegments true, false, true, segment 0 uses info 0 and
                // segment 2 uses info 1.
                var p = 0;
                for (; segment < path.MySegments.Count; segment++)
                {
                    if (path.MySegments[segment])
                    {
                        var segmentInfo = segmentInfos[p++];
                        // The four corners form a band around the segment, offset on both sides by
                        // half its Obesity along the vector Math2D.GetNormalVector returns for the
                        // segment direction.
                        var offsetVector =
                            Math2D.GetNormalVector((segmentInfo.EndPoint - segmentInfo.StartPoint).ToVector3()
                                .ToNormalized()) * segmentInfo.Obesity / 2;
                        var pointWithOffset1 = segmentInfo.StartPoint + offsetVector;
                        var pointWithOffset2 = segmentInfo.EndPoint + offsetVector;
                        var pointWithOffset3 = segmentInfo.EndPoint - offsetVector;
                        var pointWithOffset4 = segmentInfo.StartPoint - offsetVector;

                        if (Math2D.PointInPolygon(position, new[] { pointWithOffset1, pointWithOffset2, pointWithOffset3, pointWithOffset4 }) ||
                            Math2D.PointOnPolygon(position, new[] { pointWithOffset1, pointWithOffset2, pointWithOffset3, pointWithOffset4 }))
                        {
                            resultSegmentIndices.Add(segment);
                            // A containing segment gets the maximum distance, so it never becomes
                            // the nearest and the returned index is for segments outside their
                            // band.
                            distance = float.MaxValue;
                        }
                        else
                        {
                            distance = Math2D.GetLineSegmentPointDistance(position, segmentInfo.StartPoint,
                                segmentInfo.EndPoint);
                        }

                        if (minDistance > distance)
                        {
                            minDistance = distance;
                            min = segment;
                        }
                    }
                }

                return min;
            }

            if (mast is OccNChannel channel)
            {
                var channelRndr = channel.GetRenderable() as R2DChannel;
                var normalSegmentMin = -1;
                if (channelRndr != null)
                {
                    normalSegmentMin = NearestSegment(channel,
                        channelRndr.NormalSegmentInfos.Cast<ISegmentInfo>().ToList());
                }

                // The && binds tighter than the ||, so the fallback is taken when several bands
                // contain the mark or when none does and no nearest segment was found.
                if (resultSegmentIndices.Count > 1 || resultSegmentIndices.Count == 0 && normalSegmentMin == -1)
                {
                    // The channel fallback is its last active segment.
                    for (int i = channel.MySegments.Count - 1; i >= 0; i--)
                    {
                        if (channel.MySegments[i])
                        {
                            return i;
                        }
                    }
                }
                else if (resultSegmentIndices.Count == 0)
                {
                    return normalSegmentMin;
                }

                // Exactly one containing band: that segment is the result.
                return resultSegmentIndices[0];
            }
            else if (mast is OccNWire wire)
            {
                var wireRndr = wire.GetRenderable() as R2DWire;
                var normalSegmentMin = -1;
                if (wireRndr != null)
                { 
                    normalSegmentMin = NearestSegment(wire, wireRndr.GetSegmentInfos().Cast<ISegmentInfo>().ToList());
                }
                // For a wire, the fallback segment follows the side the wire fans out its hook-up
                // from: the last segment for HookUpOption.End, otherwise segment 0.
                if (resultSegmentIndices.Count > 1 || resultSegmentIndices.Count == 0 && normalSegmentMin == -1)
                {
                    // Only the option returned by GetHookUpFanPoint is used here; the fan point
                    // itself is discarded.
                    wire.GetHookUpFanPoint(out HookUpOption option);
                    if (option == HookUpOption.End)
                    {
                        return wire.MySegments.Count - 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (resultSegmentIndices.Count == 0)
                {
                    return normalSegmentMin;
                }

                return resultSegmentIndices[0];
            }

            return -1;
        }

        private bool ShouldTranslate(object sigInvoker, int segmentIdx)
        {
            // A channel or wire invoker answers through its IMovedSegments flags; any other
            // invoker always translates.
            if (sigInvoker is OccNChannel channel)
            {
                return channel.IMovedSegments[segmentIdx];
            }

            if (sigInvoker is OccNWire wire)
            {
                return wire.IMovedSegments[segmentIdx];
            }

            return true;
        }

        private void FixConstructionPositionMatrices()
        {
            // CR-14258 Fix of incorrect position of extra accessory balloon caused by incorrect
            // matrix in annotation at ProjectCore version older then 10.13

            if (_organizer?.Version < new Version(10, 13))
            {
                if (GetRenderable() is R2DBOMAnnotation renderable)
                {
                    // Positions are divided by the harness scale rate, which is 1 without a
                    // harness, before the matrices are rebuilt, and the scale is reapplied to
                    // Position afterwards; for example, scale 2 and a mark at (20,10) give a
                    // construction translation of (10,5).
                    var scale = GetHarness()?.HarnessScale.GetScaleRate() ?? 1;

                    var textPosition = renderable.TextPosition / scale;
                    var markPosition = renderable.MarkPosition / scale;

                    // Construction is reset to a pure translation to the unscaled mark and
                    // Position to its initial state, then the unscaled mark and text positions are
                    // assigned again.
                    renderable.Construction.Init(Matrix4.FromTranslation((Vector3)markPosition));
                    renderable.Position.Init();

                    renderable.MarkPosition = markPosition;
                    renderable.TextPosition = textPosition;

                    renderable.Position.TransformBy(Matrix4.FromScale(Vector3.Ones * scale));

                    // Asserts that the frame renderable exists; the frame is updated only when it
                    // does.
                    RedPillMod.Assert(renderable.AnnotationFrame != null, "dev.user", $"BOM annotation {Name} doesn't have annotation frame renderable. Possibility of bad positioning accessory balloons.");

                    if (renderable.AnnotationFrame != null)
                    {
                        // The frame gets the same unscaled text and mark positions, so it matches
                        // the rebuilt renderable.
                        renderable.AnnotationFrame.TextPosition = textPosition;
                        renderable.AnnotationFrame.MPosition = markPosition;
                    }
                }
            }
        }
    }
}
