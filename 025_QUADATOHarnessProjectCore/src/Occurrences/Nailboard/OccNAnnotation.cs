/*
 * Wraps a 2D annotation renderable as a text occurrence that can be clipped to a clip point of
 * another graphical occurrence, which becomes its RelatedExtraGraphics master. Nearly every text,
 * font, position and frame property reads and writes through GetRenderable() cast to
 * R2DAnnotation, and getters fall back to null, a default or an invalid value when the renderable
 * is of another type. AddClipRelation stores the master relation with a one-based order. ClipMe
 * and the ClipIndex setter turn that order back into the master's zero-based clip point.
 * InternalSnaphotCreate and SendSignal use the same action filter and branches: the first records
 * undo state in _internalCustomStorage, and the second applies the move and, when useSnapshot is
 * set, turns that stored state into dynamic commands.
 */
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using System.Diagnostics.CodeAnalysis;
    using CableDrawing;
	using CableDrawing.Base;
    using Common;
    using Common.Interfaces;
    using Common.Persistence;
    using Core;
    using Core.Common;
    using Core.Interfaces;
    using Core.Props;
    using Core.Props.Collections;
    using Core.Relations;
    using Graphics;
    using Graphics.Renderables.Lib2D;
    using MathLib;
    using MathLib.Styling;
using QUADATO.Harness.Core.Attributes;

    /// <summary>
    /// This occurrence represents text (e.g. on 2D/3D-Board or cable duct footprints, rings, connection points...).
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Rotation_VH", "Scale_VH" })]
    [SerializedClass("o2_anno")]
    [ApiClass(ApiName = "BaseNbAnnotation", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Interactive)]
    [ApiClass(ApiName = "BaseCdAnnotation", DocumentSelection = ApiAttribute.DocumentSelectionFlags.ForIntegrationModuleOrDirectProcess)]
    public class OccNAnnotation : OccBaseNailEntity, ITextOccurrence, IClippableObject
    {
        #region Properties

        #region ITextOccurrence implementation

        /// <summary>
        /// Position where text is placed in UI coordinates where returned position is already affected by Focus, Transformation (wedge) and Project Scale.
        /// </summary>
        [QUADATO.Harness.CodeGenAttributes.ApiProperty(ApiName = "TextPosition",
            PropertyType = "Transform2DProperty<LengthProperty>",
            DocumentationFile = @"../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/TextPosition/*",
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read,
            Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.VHObject, 
            ApiClassNames = new[] { "BaseNbAnnotation", "BaseCdAnnotation" })]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnTextPosition", Description = "pgdTextPosition", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.SupportsMultipleSelection)]
        [ForceRefresh()]
        public virtual ValueHolderList TextPosition_VH
        {
            // Returns null when the renderable is not an R2DAnnotation, so callers must handle a
            // missing list.
            get { return (GetRenderable() as R2DAnnotation)?.TextPosition_VH; }
            // The value goes to the renderable through the Then extension, and this class keeps no
            // copy of its own.
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.TextPosition_VH = value); }
        }

        /// <summary>
        /// Position where mark is placed in UI coordinates
        /// </summary>
        public ValueHolderList MarkPosition_VH
        {
            // Same delegation as TextPosition_VH, but for the anchor point that ClipMe moves onto
            // the master's clip point.
            get { return (GetRenderable() as R2DAnnotation)?.MarkPosition_VH; }
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.MarkPosition_VH = value); }
        }

        /// <summary>
        /// Text
        /// </summary>
        [QUADATO.Harness.CodeGenAttributes.ApiProperty(ApiName = "Text",
            PropertyType = "TextProperty",
            DocumentationFile = @"../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/AnnotationText/*",
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.MultiTextEditor", Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")]
        public virtual string TextUI
        {
            // Yields null rather than an empty string without an annotation renderable; GetText
            // below is the variant that returns "".
            get { return (GetRenderable() as R2DAnnotation)?.TextUI; }
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.TextUI = value); }
        }

        /// <summary>
        /// Font, text height and underline property
        /// </summary>
        [QUADATO.Harness.CodeGenAttributes.ApiProperty(ApiName = "Font",
            PropertyType = "ApiFont",
            DocumentationFile = @"../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/Font/*",
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read,
            IsReadOnly = true, 
            Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.VHObject,
            ApiClassNames = new[] { "BaseNbAnnotation", "BaseCdAnnotation" })]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public virtual FlexFont FontUI
        {
            // Falls back to FlexFont.Default so property-grid and API readers always get a font
            // object.
            get => (GetRenderable() as R2DAnnotation)?.FontUI ?? FlexFont.Default;
            set => (GetRenderable() as R2DAnnotation).Then(r=>r.FontUI = value);
        }

        /// <summary>
        /// Factor of line spacing
        /// </summary>
        [QUADATO.Harness.CodeGenAttributes.ApiProperty(ApiName = "LineSpacing",
            PropertyType = "DecimalProperty",
            DocumentationFile = @"../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/LineSpacing/*",
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read,
            Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.VHObject,
            ApiClassNames = new[] { "BaseNbAnnotation", "BaseCdAnnotation" })]
        [Editable(Name = "pgnTextSpacing", Description = "pgdTextSpacing", Category = "pgcAppearance")]
        [ForceRefresh()]
        public FlexSpacing LineSpacingUI
        {
            // Falls back to FlexSpacing.Default when no annotation renderable exists.
            get { return (GetRenderable() as R2DAnnotation)?.LineSpacingUI ?? FlexSpacing.Default; }
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.LineSpacingUI = value); }
        }

        /// <summary>
        /// Angle of rotation ESS-10 (Angle property holding the rotation angle other the whole text).
        /// </summary>
        [QUADATO.Harness.CodeGenAttributes.ApiProperty(ApiName = "TextAngle",
            PropertyType = "AngleProperty",
            DocumentationFile = @"../../Documentation/docsOccProperties.xml",
            DocumentationPath = @"docs/members[@name='Properties']/TextAngle/*",
            DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnRotationText2", Description = "pgdRotationText2", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.ANGLE)]
        public virtual ValueHolder TextRotation_VH
        {
            // ValueHolder.Invalid is the fallback, so readers can tell an absent rotation from a
            // zero angle.
            get { return (GetRenderable() as R2DAnnotation)?.TextRotation_VH ?? ValueHolder.Invalid; }
            set { (GetRenderable() as R2DAnnotation).Then(r => r.TextRotation_VH = value); }
        }

        // With no annotation renderable, the getter builds a new default AnnotationConfiguration
        // on every call, and changes made to that instance reach no renderable.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationFrameTypeEditor",
            Name = "pgnFrameType",
            Description = "pgdFrameType",
            Category = "pgcAppearance")]
        public virtual AnnotationConfiguration FrameSettings
        {
            get { return (GetRenderable() as R2DAnnotation)?.FrameSettings ?? new AnnotationConfiguration(); }
            set { (GetRenderable() as R2DAnnotation).Then(r => r.FrameSettings = value); }
        }

        // Same fallback as FrameSettings: a fresh default instance per call when the renderable is
        // missing.
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnnotationEndTypeEditor",
            Name = "pgnEndType",
            Description = "pgdEndType",
            Category = "pgcAppearance")]
        public virtual AnnotationConfiguration EndSettings
        {
            get { return (GetRenderable() as R2DAnnotation)?.EndSettings ?? new AnnotationConfiguration(); }
            set { (GetRenderable() as R2DAnnotation).Then(r => r.EndSettings = value); }
        }
        #endregion

        #region IHasTransformationProperty Members
        public override ValueHolder Rotation_VH
        {
            get { return base.Rotation_VH; }
            set { base.Rotation_VH = value; }
        }
        #endregion

        /// <summary>
        /// Position where mark is placed in UI coordinates
        /// </summary>
        [CopyAfterUpdate(true)]
        public Point3 MarkPosition
        {
            // Point3.Invalid is returned without an annotation renderable; ClipMe checks IsValid
            // before using this value.
            get { return (GetRenderable() as R2DAnnotation)?.MarkPosition ?? Point3.Invalid; }
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.MarkPosition = value); }
        }

        /// <summary>
        /// Position where text is placed in UI coordinates where returned position is already affected by Focus, Transformation (wedge) and Project Scale.
        /// </summary>
        [CopyAfterUpdate(true)]
        public Point3 TextPosition
        {
            // Moving this point shifts the text alone; SendSignal uses += on it when a parent
            // harness moves, so the mark stays where it is.
            get { return (GetRenderable() as R2DAnnotation)?.TextPosition ?? Point3.Invalid; }
            set { (GetRenderable() as R2DAnnotation).Then(r=>r.TextPosition=value); }
        }
        #endregion

        /// <summary>
        /// Application of OccurrenceActionType.Transform and Flip operation to the annotation occurrence must be prevented when its master is a graphical occurrence.
        /// </summary>
        public override OccurrenceActionType DisabledActions
        {
            get
            {
                // Any RelatedExtraGraphics master means the annotation is clipped to another
                // occurrence, so free transform and flip are blocked on top of whatever the base
                // disables.
                if (Drawing.GetMasterOccs(this, RelationType.RelatedExtraGraphics).Count > 0)
                {
                    return base.DisabledActions | OccurrenceActionType.Transform | OccurrenceActionType.Flip;
                }
                else
                {
                    return base.DisabledActions;
                }
            }
        }

        public override Vector3 Translation { get => base.Translation; set => base.Translation = value; }
        #region Constructor

        public OccNAnnotation()
        {
        }

        /// <summary>Initializes new instance of the occurrence</summary>
        /// <param name="drawing">drawing where occurrence will be placed</param>
        public OccNAnnotation(Flex2DDrawing drawing)
            : base(drawing)
        {
            // The parameterless constructor leaves _type unset, so only instances built with a
            // drawing get the nANNOTATION type here.
            _type = OCC_TYPE.nANNOTATION;
        }
        #endregion

        protected override bool DisabledScale
        {
            // Always false, so scaling is allowed on annotations.
            get { return false; }
        }

        #region IRelationTarget Members
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            // Every incoming relation action is replaced by Nothing; the annotation reacts to its
            // masters only through InternalSnaphotCreate and SendSignal.
            return RelationAction.Nothing;
        }

        /// <summary>To record the undo snapshot of the occurrence for incoming signals</summary>
        /// <param name="origInvoker">is the original initiator to whom should receive user data if needed</param>
        /// <param name="forcedInvoker">provides the possibility to force invoker on receivers</param>
        /// <param name="prevInvoker">the occurrence has sent action request to the relation</param>
        /// <param name="action">the occurrence requests</param>
        /// <param name="relHolder">the occurrence relations</param>
        /// <param name="data">an optional user defined data</param>
        /// <param name="outForcedInvoker">sends data outside back to forcedInvoker</param>
        /// <param name="outContinue">sends back if the transmission should continue or not</param>
        /// <param name="outAction">sends back the action to pass on</param>
        /// <param name="outData">sends back an optional user defined data</param>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder
                     , object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Only translation, rotate-translation and Update actions take the custom path; every
            // other action goes straight to the base at the end.
            if (action == RelationAction.TranslateIfMyHrn || action == RelationAction.Translation ||
                action == RelationAction.TranslateIfMyHrn || action == RelationAction.Translation ||
                action == RelationAction.RotateTranslateIfMyHrn || action == RelationAction.RotateTranslation ||
                action == RelationAction.Update)
            {
                // Clears the undo storage before a new snapshot, so the SendSignal checks for a
                // Dictionary only succeed when one of the Store calls below filled it.
                _internalCustomStorage = null;
                // When a harness sends the signal, the annotation stays put unless its clip master
                // is a nailboard outside that harness's sub-harnesses; in that case only the text
                // moves, so a modify list is stored. If there is no master, or the master is
                // inside that harness's sub-harnesses, control falls through to the base.
                if (prevInvoker is OccNHarness)
                {
                    var pp = Nailboard.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics) as OccBaseNailboard;
                    if (pp != null && !pp.IsMyHrnsSubHrns(prevInvoker as OccBaseNailboard))
                    {
                        if (GetRenderable() is BaseTransform2DVHSyncRenderable b)
                            StoreUndoModifyListForDynCmd(b);

                        // Stops propagation with empty outputs, because this occurrence has
                        // handled the action itself.
                        outContinue = false;
                        outData = null;
                        outForcedInvoker = null;
                        outAction = RelationAction.Nothing;
                        return;
                    }
                }
                else if (!IsMyHrnsSubHrns(origInvoker as IDrawingGraphicalOccurrence))
                {
                    // Parsed as (not rotate-translation AND not RotateTranslateIfMyHrn) OR (a
                    // master exists). A clipped annotation, or any plain translate or Update,
                    // stores a transform undo list. Only an unclipped rotate-translation uses the
                    // dedicated rotate handler.
                    if (action != RelationAction.RotateTranslateIfMyHrn && action != RelationAction.RotateTranslation ||
                        Drawing.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics) != null)
                    {
                        if (GetRenderable() is R2DAnnotation r)
                            StoreUndoTransformListForDynCmd(r);
                    }
                    else
                    {
                        // The out values set by this call are overwritten just below, so
                        // propagation still stops with action Nothing.
                        InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
                    }

                    outContinue = false;
                    outData = null;
                    outForcedInvoker = null;
                    outAction = RelationAction.Nothing;
                    return;
                }
            }
            // Every case not handled above, including a harness invoker without a foreign master,
            // uses the base snapshot logic.
            base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder
                        , object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> lstDynCmds = null;
            List<IRelation> clips;
            // Precedence makes this Synchronize without snapshot, or any of the translation,
            // rotate-translation or Update actions. Synchronize is handled here only when no
            // snapshot is involved, while InternalSnaphotCreate never handles it.
            if (action == RelationAction.Synchronize && !useSnapshot || (action == RelationAction.TranslateIfMyHrn || action == RelationAction.Translation ||
                action == RelationAction.TranslateIfMyHrn || action == RelationAction.Translation ||
                action == RelationAction.RotateTranslateIfMyHrn || action == RelationAction.RotateTranslation ||
                action == RelationAction.Update))
            {
                // Mirrors the harness branch of InternalSnaphotCreate, but applies the move.
                if (prevInvoker is OccNHarness)
                {
                    var pp = Nailboard.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics) as OccBaseNailboard;
                    if (pp != null && !pp.IsMyHrnsSubHrns(prevInvoker as OccBaseNailboard))
                    {
                        var r = GetRenderable() as R2DAnnotation;
                        // data is cast to Vector3 and added to the text position only. For
                        // example, a harness shift of (5,0,0) moves text at (10,2,0) to (15,2,0)
                        // and leaves the mark attached to the master.
                        if (r != null)
                            r.TextPosition += (Vector3)data;

                        // Undo commands are built only if InternalSnaphotCreate stored a modify
                        // list, which is a Dictionary, in _internalCustomStorage.
                        if (useSnapshot && r != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
                            lstDynCmds = GetDynamicCmdsForUndoModifyList(r);

                        outContinue = false;
                        outData = null;
                        outForcedInvoker = null;
                        outAction = RelationAction.Nothing;
                        return lstDynCmds;
                    }
                }
                else if (!IsMyHrnsSubHrns(origInvoker as IDrawingGraphicalOccurrence))
                {
                    // Same precedence as in InternalSnaphotCreate. Clipped annotations and plain
                    // translations re-clip here, while an unclipped rotate-translation goes to
                    // SendSignalRotateTranslation.
                    if (action != RelationAction.RotateTranslateIfMyHrn && action != RelationAction.RotateTranslation ||
                        Nailboard.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics) != null)
                    {
                        var ad = prevInvoker as IDrawingGraphicalOccurrence;
                        // The relation Order is the one-based clip index written by
                        // AddClipRelation, and ClipMe converts it back to zero-based.
                        var clps = relHolder.GetMasters(_ID, RelationType.RelatedExtraGraphics).ToList();
                        if (ad != null && clps.Any())
                            ClipMe(ad, clps[0].Order, false, true);

                        if (useSnapshot)
                        {
                            if (GetRenderable() is R2DAnnotation r && _internalCustomStorage is Dictionary<string, ChangedItem>)
                                lstDynCmds = GetDynamicCmdsForUndoTransformList(r);
                        }
                    }
                    else
                    {
                        // Here the out values and the command list come from the rotate handler,
                        // but the outs are reset just below.
                        lstDynCmds = SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
                    }

                    outContinue = false;
                    outData = null;
                    outForcedInvoker = null;
                    outAction = RelationAction.Nothing;
                    return lstDynCmds;
                }
            }
            if (action == RelationAction.Disable)
            {
                // Boolean true re-enables and boolean false disables. Any non-bool data, including
                // null, also disables: for example, data = true gives Disable = false, and data =
                // null gives Disable = true.
                Disable = !(data is bool) || !(bool)data;

                if (useSnapshot)
                {
                    // The raw data is recorded so the transition can be replayed for undo.
                    var ds = new DynamicCommandItem(this, DynamicCommands.TransitionDisabled, data);
                    lstDynCmds = new List<DynamicCommandItem>();
                    lstDynCmds.Add(ds);
                }

                outContinue = false;
                outData = null;
                outForcedInvoker = null;
                outAction = RelationAction.Nothing;
                return lstDynCmds;
            }

            // All other actions, and harness signals without a foreign master, go through the base
            // handling.
            lstDynCmds = base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder
                , data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);

            // After base handling, a clipped annotation adds a ClipIndex property change whose old
            // and new values are both the current order. Replaying it runs the ClipIndex setter,
            // which re-clips the annotation to the same clip point.
            clips = relHolder.GetMasters(_ID, RelationType.RelatedExtraGraphics).ToList();
            // The command is added only when there is a previous invoker and the base returned a
            // list; with a null list the ?. operator skips it.
            if (prevInvoker is object && clips.Any())
                lstDynCmds?.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange
                  , new List<ChangedItem> { new ChangedItem(this, "ClipIndex", clips[0].Order, clips[0].Order, false) }
                  ));

            return lstDynCmds;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Rotation of the occurrence itself is disabled by default; text rotation goes through
            // TextRotation_VH instead.
            return OccurrenceActionType.Rotate;
        }
        #endregion

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            // Base styling is applied first, then overridden by the annotation-specific part of
            // the display configuration.
            base.ApplyDisplayConfiguration(style);
            SetStyleWidthPatternColor(style.Annotation);

            FontUI = style.Annotation.Font;
            // End, frame and rotation settings go through Clone() before assignment, while the
            // font object is assigned as is.
            EndSettings = style.Annotation.EndSettings.Clone();
            FrameSettings = style.Annotation.FrameSettings.Clone();
            TextRotation_VH = style.Annotation.TextRotation.Clone();
        }

        public string GetText()
        {
            // Unlike TextUI, this returns "" when no annotation renderable is present.
            if (GetRenderable() is R2DAnnotation r)
                return r.TextUI;
            return "";
        }

        #region ClippableObject
        public int ClippableGripIndex(Grip2DOption gripOpt)
        {
            // -1 signals that no annotation renderable is present, so there is no clippable grip.
            return (GetRenderable() as R2DAnnotation)?.ClippableGripIndex(gripOpt) ?? -1;
        }

        // Acts only in a cable drawing with a clip master. The master relation is always removed.
        // The waben-diagram and cable-unit relations are also removed, but only for an exact
        // OccNAnnotation and not for subclasses.
        public virtual void RemoveClipRelation(int grpClpSlaveIndex)
        {
            var occMaster = Drawing.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics);
            if (occMaster != null && Drawing is FlexCableDrawing)
            {
                Drawing.RemoveOccRelations(occMaster, this, RelationType.RelatedExtraGraphics);
                // The cable unit is read before its relations are dropped at the next steps, and
                // the tree view is reloaded so the annotation leaves the unit's node.
                var cUnit = this.GetCableUnit();
                if (cUnit != null && GetType() == typeof(OccNAnnotation))
                {
                    // Only the first DrawingWaben master is unlinked.
                    var wabenDiagram = Drawing.GetMasterOccs(this, RelationType.DrawingWaben).FirstOrDefault();
                    if (wabenDiagram != null)
                    {
                        Drawing.RemoveOccRelations(wabenDiagram, this, RelationType.DrawingWaben);
                    }

                    Drawing.RemoveOccRelations(cUnit, this);

                    ReloadInTreeView(true);
                }
            }
        }

        // clpIndex is the master's zero-based clip point. It is stored as a one-based relation
        // order, so clip point 0 becomes order 1, and a negative index skips the relation.
        public virtual void AddClipRelation(IDrawingGraphicalOccurrence occMaster, int clpIndex, int grpClpSlaveIndex)
        {
            if (occMaster != null && clpIndex >= 0)
            {
                // The increment makes the order one-based, and ClipMe undoes it with clpIndex - 1.
                Drawing.AddOccOccRelation(occMaster as BaseOccurrence, this, RelationType.RelatedExtraGraphics, ++clpIndex,
               Drawing.GetRelActs(RelationType.RelatedExtraGraphics), false);
            }

            // This cable-unit linking runs even when clpIndex is negative and no clip relation was
            // added above.
            if (occMaster is ICableDrawingOccurrence)
            {
                var cableUnit = ((ICableDrawingOccurrence)occMaster).GetCableUnit();
                // Linking happens only once: an existing TextNoteOccurrences relation to the cable
                // unit stops a repeated call from creating duplicate relations.
                if (cableUnit != null && Drawing.GetRelation(cableUnit, this, RelationType.TextNoteOccurrences) == null)
                {
                    // The master's sub-cable-unit index is passed along so the relations are
                    // created for that part of the cable unit.
                    var index = ((ICableDrawingOccurrence)occMaster).GetSubCableUnitIndex();

                    new Harness.ProjectCore.Tools.CableDrawing.Adapters.BaseAdapter().CreateCableUnitRelations(this, cableUnit, Drawing as FlexCableDrawing, index);

                    ReloadInTreeView(true);
                }

            }
        }
        #endregion


        // Exists as a target for the ClipIndex property change built in SendSignal; the getter
        // always reports 0, and only the setter acts.
        public int ClipIndex
        {
            get
            {
                return 0;
            }
            set
            {
                // value is a one-based relation order, so setting 1 re-clips the annotation to the
                // master's clip point 0.
                if (Drawing != null)
                {
                    if (Drawing.GetMasterOccsFirst(this, RelationType.RelatedExtraGraphics) is IDrawingGraphicalOccurrence occGraterThenMst)
                        ClipMe(occGraterThenMst, value, false, true);
                }
            }
        }

        // clpIndex is one-based, matching the relation order, and is shifted down before the
        // master is asked for its clip point.
        public void ClipMe(IDrawingGraphicalOccurrence occMaster, int clpIndex, bool autoMethod, bool forceTransl)
        {
            if (GetRenderable() is R2DAnnotation r)
            {
                // In auto or forced mode the whole renderable moves by the offset from mark to
                // clip point. For example, a mark at (10,5) and a clip point at (12,8) translate
                // text and mark by (2,3), so their spacing is kept.
                if (autoMethod | forceTransl)
                {
                    var bb = r.MarkPosition;
                    var cc = occMaster.GetClipPointPosition(clpIndex - 1);
                    // Nothing moves if either point is invalid, for example when the master has no
                    // clip point at that index.
                    if (bb.IsValid() && cc.IsValid()) r.TranslateBy(cc - bb);
                }
                else
                {
                    // Otherwise only the mark snaps to the clip point and the text stays where it
                    // was.
                    var cc = occMaster.GetClipPointPosition(clpIndex - 1);
                    if (cc.IsValid()) r.MarkPosition = cc;
                }
            }
        }
    }
}
