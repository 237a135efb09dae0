namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Lrs;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.NonInclude;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.PlatformCore.Interfaces;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Tools;
    using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
    using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "LineW_VH", "Manufacturer", "Selectable", "Supplier" })]
    [SerializedClass("occccableunit")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccCdCableUnit")]
    [Serializable]
    public class OccCCableUnit : OccCGraphDerrivedBase, IDrawingDerivationRoot, IUVPCDOccCableUnit
    {
        [Serialized("ernr")]
        protected string _erpNumberCustom = string.Empty;
        [Serialized("prtnr")]
        protected string _partNumber = string.Empty;
        [Serialized("desc")]
        protected string _description = string.Empty;
        // A value of -1 means no sub-unit is forced, so highlighting covers the whole unit. A
        // value of 0 or more limits highlighting and the border to that one sub-unit group.
        // OnDeselect resets it to -1.
        private int _forcedSubCableUnitIdx = -1;

        public OccCCableUnit()
        {
            this._type = OCC_TYPE.cCABLEUNIT;
        }

        public OccCCableUnit(FlexCableDrawing organizer) : base(organizer)
        {
            this._type = OCC_TYPE.cCABLEUNIT;
        }

        public override bool IsOrganizedByLayers
        {
            get
            {
                return false;
            }
        }

        public override bool InBom
        {
            get
            {
                return base.InBom;
            }
            set
            {
                base.InBom = value;
            }
        }

        public override ExchElOptions ElOptions
        {
            get
            {
                return base.ElOptions;
            }
            set
            {
                base.ElOptions = value;
            }
        }

        public override string ERPNumber
        {
            get
            {
                return base.ERPNumber;
            }
        }

        public override string LibraryName
        {
            get
            {
                return base.LibraryName;
            }
        }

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

        public override bool Selectable
        {
            get
            {
                return base.Selectable;
            }
            set
            {
                base.Selectable = value;
            }
        }

        public override Vector3 Translation
        {
            get
            {
                return base.Translation;
            }
            set
            {
                // The unit moves by the offset between its old and new translation, not to an
                // absolute position, so every slaved occurrence keeps its place relative to the
                // unit. For example, a move from (10, 5) to (14, 2) shifts each member by (4, -3).
                Point3 p = base.Translation.ToPoint3();
                Point3 p2 = value.ToPoint3();
                Vector3 v = new Vector3(p, p2);
                // The members are shifted before base.Translation is written, because the offset
                // is computed from the old base value; reversing these two steps would make the
                // offset zero.
                foreach (IDrawingGraphicalOccurrence drawingGraphicalOccurrence in CableDrawingUtilities.CableUnitGetOccsForMovement(this, false, false))
                {
                    drawingGraphicalOccurrence.Translation += v;
                }
                base.Translation = value;
            }
        }

        public int ForcedSubCableUnitIdx
        {
            get
            {
                return this._forcedSubCableUnitIdx;
            }
            set
            {
                this._forcedSubCableUnitIdx = value;
            }
        }

        /// <summary>
        /// Gets the sub cable unit groups.
        /// </summary>
        /// <value>The sub cable unit groups.</value>
        public IEnumerable<List<BaseOccurrence>> Subcableunits
        {
            get
            {
                return CableDrawingUtilities.CableUnitGetSubcableUnits(this);
            }
        }

        /// <summary>
        /// Gets the sub cable unit occurrences.
        /// </summary>
        /// <param name="subCableUnitindex">Index of the sub cable unit.</param>
        /// <returns>list of occurrence of the sub cable unit group.</returns>
        public IEnumerable<BaseOccurrence> GetSubCableUnitOccurrences(int subCableUnitindex)
        {
            // The sub-unit groups are rebuilt from the drawing on every call and are not cached.
            List<List<BaseOccurrence>> subCableUnits = this.Subcableunits.ToList<List<BaseOccurrence>>();
            // An index past the last group yields an empty list rather than throwing. A negative
            // index would still reach the indexer, so callers only pass values of 0 or more.
            if (subCableUnits.Count > subCableUnitindex)
            {
                return subCableUnits[subCableUnitindex];
            }
            return new List<BaseOccurrence>();
        }

        [Editable(Name = "pgnERPNumber", Description = "pgdERPNumber", Category = "pgcGeneral", ReadOnly = true, UnitClass = UNIT_CLASS.NONE)]
        [ApiProperty(PropertyType = "TextProperty", ApiName = "ERPNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ERPNumberRW/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        public string ERPNumberCustom
        {
            get
            {
                return this._erpNumberCustom;
            }
            set
            {
                this._erpNumberCustom = value;
                this.SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnDescription", Description = "pgdDescription", Category = "pgcGeneral", ReadOnly = true, UnitClass = UNIT_CLASS.NONE)]
        [ApiProperty(PropertyType = "TextProperty", ApiName = "Description", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Description/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
                this.SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnPartNumber", Description = "pgdPartNumber", Category = "pgcGeneral", ReadOnly = true, UnitClass = UNIT_CLASS.NONE)]
        [ApiProperty(PropertyType = "TextProperty", ApiName = "PartNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PartNumber/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
        public string PartNumber
        {
            get
            {
                return this._partNumber;
            }

            set
            {
                this._partNumber = value;
                this.SetDocumentDirty();
            }
        }

        public IEnumerable<IDrawingGraphicalOccurrence> GetOccurrencesForHighlightSet()
        {
            IEnumerable<IDrawingGraphicalOccurrence> occurrencesForHighlightSet;
            // The whole-unit path takes every slaved graphical occurrence. The forced path takes
            // only the chosen group and keeps those members that are graphical occurrences.
            if (this._forcedSubCableUnitIdx < 0)
            {
                IEnumerable<IDrawingGraphicalOccurrence> slavedOccsIs = this.CableDrawing.GetSlavedOccsIs<IDrawingGraphicalOccurrence, IDrawingGraphicalOccurrence>(this);
                occurrencesForHighlightSet = slavedOccsIs;
            }
            else
            {
                occurrencesForHighlightSet = this.GetSubCableUnitOccurrences(this._forcedSubCableUnitIdx).OfType<IDrawingGraphicalOccurrence>();
            }
            // Control path segments are never highlighted and never count toward the bounding box,
            // whichever path was taken.
            return occurrencesForHighlightSet.WhereNot((IDrawingGraphicalOccurrence o) => o is OccCControlPathSegment);
        }

        public QUADATO.Harness.MathLib.Geometries.Box GetUnitGroupBoundingBox()
        {
            // The box starts out invalid and grows only from valid renderable boxes. If no member
            // has a renderable with a valid box, it stays invalid and DrawManipulationBorder
            // leaves the border geometry untouched.
            QUADATO.Harness.MathLib.Geometries.Box unitGroupBB = new QUADATO.Harness.MathLib.Geometries.Box(Point3.Invalid, Point3.Invalid);
            foreach (IDrawingGraphicalOccurrence occ in this.GetOccurrencesForHighlightSet())
            {
                QUADATO.Harness.Graphics.Renderables.Common.IRenderable rndr = occ.GetRenderable();
                if (rndr != null)
                {
                    QUADATO.Harness.MathLib.Geometries.Box rndrBB = rndr.BoundingBox;
                    if (rndrBB.IsValid())
                    {
                        unitGroupBB.Add(rndrBB);
                    }
                }
            }
            return unitGroupBB;
        }

        // This groups the slaved occurrences by their own sub-unit index. Keys appear only for
        // indices that actually occur, so they can be sparse and are unordered.
        public Dictionary<int, List<BaseOccurrence>> GetOccurrencesInContext()
        {
            Dictionary<int, List<BaseOccurrence>> output = new Dictionary<int, List<BaseOccurrence>>();
            foreach (ICableDrawingOccurrence occ in this.CableDrawing.GetSlavedOccsIs<ICableDrawingOccurrence>(this))
            {
                int subIdx = occ.GetSubCableUnitIndex();
                if (!output.ContainsKey(subIdx))
                {
                    output.Add(subIdx, new List<BaseOccurrence>());
                }
                // The cast assumes every cable drawing occurrence slaved here is a BaseOccurrence;
                // any other kind throws InvalidCastException.
                output[subIdx].Add((BaseOccurrence)occ);
            }
            return output;
        }

        public List<ICableDrawingDerrivedOcc> GetNonPointBasedOccurences()
        {
            List<ICableDrawingDerrivedOcc> output = new List<ICableDrawingDerrivedOcc>();
            foreach (ICableDrawingDerrivedOcc bOcc in this.CableDrawing.GetSlavedOccsIs<ICableDrawingDerrivedOcc>(this))
            {
                if (bOcc is OccCConnectableObject || bOcc is OccCControlPath || bOcc is OccCLeadingPartBase || bOcc is OccCNode || bOcc is OccCShrinkTubeOverlap || bOcc is OccCWireTerminal || bOcc is OccCAttachedPart || bOcc is OccCNonGraphConnectableObject)
                {
                    output.Add(bOcc);
                }
            }
            return output;
        }

        public List<ICableDrawingDerrivedOcc> GetControlPointOccurences()
        {
            List<ICableDrawingDerrivedOcc> output = new List<ICableDrawingDerrivedOcc>();
            foreach (BaseOccurrence bOcc in from bOcc in this.CableDrawing.GetSlavedOccs(this)
                                            where bOcc is OccCControlPoint || bOcc is OccCLabel || bOcc is OccCClip || bOcc is OccCSpecialComponentBase || bOcc is OccCLeadingPartBase || bOcc is OccCTie
                                            select bOcc)
            {
                // The cast throws if one of the listed types does not implement
                // ICableDrawingDerrivedOcc. OccCLeadingPartBase appears in both this list and the
                // non-point-based list.
                output.Add((ICableDrawingDerrivedOcc)bOcc);
            }
            return output;
        }

        protected void AddToHighlightSet()
        {
            // Change notifications are switched off while the members are added, so listeners are
            // not told once per member. The previous flag is restored afterwards, not forced to
            // true.
            bool oldSelectionState = this.CableDrawing.HighlightSet.RaiseSelChanged;
            this.CableDrawing.HighlightSet.RaiseSelChanged = false;
            foreach (IDrawingGraphicalOccurrence drawingOcc in this.GetOccurrencesForHighlightSet())
            {
                this.CableDrawing.HighlightSet.Add(drawingOcc as BaseOccurrence);
            }
            this.CableDrawing.HighlightSet.RaiseSelChanged = oldSelectionState;
        }

        protected void DrawManipulationBorder()
        {
            R2DUnitGroup manipulationBorder = this.GetRenderable() as R2DUnitGroup;
            if (manipulationBorder != null)
            {
                // Dirty processing is suspended while the border is edited and is turned back on
                // only after EndEdit. If anything in between throws, it stays off, because there
                // is no try/finally.
                RenderableConfig.Process_Dirty = false;
                manipulationBorder.BeginEdit();
                manipulationBorder.RepositionPoints();
                QUADATO.Harness.MathLib.Geometries.Box bb = this.GetUnitGroupBoundingBox();
                // When the group has no valid box, the border keeps its previous box and
                // visibility.
                if (bb.IsValid())
                {
                    manipulationBorder.SetBoundingBox(bb);
                    manipulationBorder.Visible = this.ShouldDisplayBorder();
                }
                manipulationBorder.EndEdit();
                RenderableConfig.Process_Dirty = true;
                // Grip points are shown even when no valid box was found. The current view is
                // assumed to be a 2D graphics control, otherwise the cast throws.
                manipulationBorder.ShowGripPoints(((IGraphicsControl2D)this.CableDrawing.CurrentView).GripPoints);
            }
        }

        protected bool ShouldDisplayBorder()
        {
            return true;
        }

        public override string LayerId
        {
            get
            {
                return this._layerId;
            }
            set
            {
                this._layerId = value;
            }
        }

        /// <summary>
        /// Function called after an relationship was created on the globalized or specific level. It provides possibility of modification of icons on underlying objects
        /// </summary>
        /// <param name="origInvoker">Original invoker of the signal</param>
        /// <param name="forcedInvoker">Forced invoker of the signal</param>
        /// <param name="prevInvoker">Previous invoker of the signal</param>
        /// <param name="action">Action of the signal</param>
        /// <param name="relHolder">Relation holder of the created relationship whose globalized or specific code is being executed</param>
        /// <param name="data">Additional data associated with the signal</param>
        /// <param name="outForcedInvoker">Modified forced invoker to be sent to next globalized or specific code of the same relationship</param>
        /// <param name="outContinue">Flag incated whether the specific code of the relationship should be executed, this flag is maintained only during globalized code execution!</param>
        /// <param name="outAction">Modified action of the signal to be sent to next globalized or specific code of the same relationship</param>
        /// <param name="outData">Modified additional data associated with the signal to be sent to next globalized or specific code of the same relationship</param>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, QUADATO.Harness.Core.RelationAction action, QUADATO.Harness.Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out QUADATO.Harness.Core.RelationAction outAction, out object outData)
        {
            // No snapshot work is done. The invoker is cleared and propagation stops, while the
            // action and data pass through unchanged.
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
        }

        /// <summary>
        /// Function called from batch execution of a signal. The function implementation should create a set of dynamic commands to act on the object visuals.
        /// </summary>
        /// <param name="origInvoker">Original invoker of the signal</param>
        /// <param name="forcedInvoker">Forced invoker of the signal</param>
        /// <param name="prevInvoker">Previous invoker of the signal</param>
        /// <param name="action">Action of the signal</param>
        /// <param name="relHolder">Relation holder of the created relationship whose globalized or specific code is being executed</param>
        /// <param name="data">Additional data associated with the signal</param>
        /// <param name="outForcedInvoker">Modified forced invoker to be sent to next globalized or specific code of the same relationship</param>
        /// <param name="outContinue">Flag incated whether the specific code of the relationship should be executed, this flag is maintained only during globalized code execution!</param>
        /// <param name="outAction">Modified action of the signal to be sent to next globalized or specific code of the same relationship</param>
        /// <param name="outData">Modified additional data associated with the signal to be sent to next globalized or specific code of the same relationship</param>
        /// <param name="useSnapshot">Flag indicating the dynamic command list should be computed assuming the object is new, if the global implementation wants to modify dynamic commands for an existing object</param>
        /// <returns>List of dynamic commands associated with a signal</returns>
        public override List<QUADATO.Harness.Core.Relations.DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, QUADATO.Harness.Core.RelationAction action, QUADATO.Harness.Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out QUADATO.Harness.Core.RelationAction outAction, out object outData, bool useSnapshot)
        {
            // This always returns an empty command list and stops further relationship processing.
            List<QUADATO.Harness.Core.Relations.DynamicCommandItem> dynCmdList = new List<QUADATO.Harness.Core.Relations.DynamicCommandItem>();
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
            return dynCmdList;
        }

        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);
            // Part, ERP and description are copied only from an OccCableUnit source. Any other
            // source gets only the base properties. The fields are written directly, so
            // SetDocumentDirty is not called here.
            OccCableUnit srcOCCableUnit = sourceOccurrence as OccCableUnit;
            if (srcOCCableUnit != null)
            {
                this._erpNumberCustom = srcOCCableUnit.ERPNumberCustom;
                this._partNumber = srcOCCableUnit.PartNumber;
                this._description = srcOCCableUnit.Description;
            }
        }

        protected override void SetRndrsVisibility(IRenderable rndr, bool visible)
        {
            // A unit-group border renderable, together with its children, is left alone unless the
            // unit is in the select set. This keeps general visibility changes from showing the
            // border of an unselected unit.
            if (this.CableDrawing == null || (rndr is R2DUnitGroup && !this.CableDrawing.SelectSet.Contains(this)))
            {
                return;
            }
            rndr.Visible = visible;
            foreach (IRenderable subRndr in rndr.Children)
            {
                this.SetRndrsVisibility(subRndr, visible);
            }
        }

        public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            return this.CableDrawing.GetSlavedOccs(this);
        }

        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            // The renderable is an empty unit group at the origin. Its real extent is set by
            // DrawManipulationBorder when the unit is selected.
            IRenderable centerMark = new R2DUnitGroup(Point3.Zero, Point3.Zero, true);
            this.AddRenderable(centerMark, parent);
            this.AttachGraphics(null);
            this.AssignLayer(zorderMan);
            return centerMark;
        }

        public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
        {
            bool visFlag = this._visibleByUser;
            // Non-graphical slaved occurrences are ignored. Any graphical member whose user
            // visibility differs from the unit's own gives a mixed state (NotSpecified). With no
            // members, the unit's own flag alone decides.
            foreach (BaseOccurrence slOcc in from occ in this.CableDrawing.GetSlavedOccs(this).Where(delegate (BaseOccurrence occ)
                                                                                                     {
                                                                                                         return !(occ is BaseNonGraphOcc);
                                                                                                     })
                                                                                                     select occ)
            {
                if (slOcc.VisibleByUser != visFlag)
                {
                    return BaseOccurrence.VisibilityType.NotSpecified;
                }
            }
            if (!visFlag)
            {
                return BaseOccurrence.VisibilityType.NotVisible;
            }
            return BaseOccurrence.VisibilityType.Visible;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Transform and Delete are always added to the base disabled actions for cable units.
            return base.GetDefaultDisabledActions() | OccurrenceActionType.Transform | OccurrenceActionType.Delete;
        }

        public override void OnSelect()
        {
            // The highlight set is filled before the border is drawn, in the order both follow
            // from GetOccurrencesForHighlightSet and the current forced index.
            this.AddToHighlightSet();
            this.DrawManipulationBorder();
        }

        /// <summary>
        /// Called from the Harness platform upon deselecting the object.
        /// </summary>
        public override void OnDeselect()
        {
            R2DUnitGroup manipulationBorder = this.GetRenderable() as R2DUnitGroup;
            if (manipulationBorder != null)
            {
                RenderableConfig.Process_Dirty = false;
                manipulationBorder.Visible = false;
                RenderableConfig.Process_Dirty = true;
                // The forced index is reset only when a unit-group renderable exists. Otherwise it
                // survives deselection.
                this._forcedSubCableUnitIdx = -1;
            }
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
        }
    }
}
