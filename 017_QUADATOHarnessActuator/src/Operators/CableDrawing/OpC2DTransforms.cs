// The cable drawing's transform operators that
// CmdC2DTranslate, CmdC2DRotate and CmdC2DScale create and OpC2DSelect calls (OpC2DTranslate.UpdateValues).
// Each is the nailboard operator of the same job (OpN2DTranslate, OpN2DRotate, OpN2DScale) on a cable drawing.
// The three derive from three transform operators, so what they share is one OpC2DTransformPart that each
// holds; each keeps only the overrides that hand over to it. They raise the cable drawing's transform events
// (IOpC2DTransform), through which CmdC2DBaseTransform records a move for undo.
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.CableDrawing
{
    /// <summary>
    /// Translate operator for a cable drawing: the handle is shown only while the selection is non-empty and
    /// no selected item has Translate disabled.
    /// </summary>
    public class OpC2DTranslate : Op2DTranslate, IOpC2DTransform
    {
        private readonly OpC2DTransformPart _part;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _part.SelOccs; } }

        public OpC2DTranslate(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _part = new OpC2DTransformPart(cableDrawing, validateOcc, OccurrenceActionType.Translate, FillSelObjsCache,
                show => { if (show) ShowCurrentManipulator(false); else HideCurrentManipulator(false); });
            Attach();
        }

        /// <summary>
        /// The changes of a drag from <paramref name="ptFrom"/> to <paramref name="ptTo"/>, taken from the undo
        /// list <paramref name="changedItems"/> of the dragged renderable (keys Translate, Rotate, Scale, Origin,
        /// Modify, each with the value before the drag and the current one) into <paramref name="dictToUpdate"/>:
        /// the whole drag when <paramref name="wholeDrag"/> (its values before the drag), else this step only
        /// (the translation before the step is the current one less the step, which an axis lock of
        /// <paramref name="manOptions"/> keeps on its axis).
        /// </summary>
        public static void UpdateValues(Dictionary<string, ChangedItem> dictToUpdate, Dictionary<string, ChangedItem> changedItems,
            Manipulator2DOptions manOptions, Point3 ptFrom, Point3 ptTo, bool wholeDrag)
        {
            if (changedItems == null)
            {
                return;
            }

            Vector3 step = new Vector3(ptFrom, ptTo);
            switch (manOptions)
            {
                case Manipulator2DOptions.Horiz:
                    step.Y = 0;
                    break;
                case Manipulator2DOptions.Vert:
                    step.X = 0;
                    break;
            }

            foreach (var kv in changedItems)
            {
                ChangedItem item = kv.Value;
                object oldValue = item.OldValue;
                if (!wholeDrag && kv.Key == "Translate" && item.NewValue is Vector3 current)
                {
                    oldValue = current - step;
                }
                dictToUpdate[kv.Key] = new ChangedItem(item.ParentObject, item.PropertyName, oldValue, item.NewValue, wholeDrag);
            }
        }

        public override void Dispose() { _part.Dispose(); base.Dispose(); }
        public override void Attach() { if (_part != null) base.Attach(); }
        protected override void AttachEvents(bool on) { __nbLevel = true; base.AttachEvents(on); _part.AttachEvents(on, _State); }
        protected override void SetSelectSetFilter(bool on) { _part.SetSelectSetFilter(on); }
        protected override void FillSelObjsCache() { _selRndrs = _part.GetSelectSetRenderables(); }
        protected override bool ValidAction() { return _part.ValidAction(); }
        protected override void BeginTransform() { base.BeginTransform(); _part.OnBegin(this, _changedItems); }
        protected override void EndTransform() { var items = _transformed ? _changedItems : null; base.EndTransform(); _part.OnEnd(this, items); }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectBeginTransformCableDrawing { add { _part.Begin += value; } remove { _part.Begin -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectTransformingCableDrawing { add { _part.Transforming += value; } remove { _part.Transforming -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectEndTransformCableDrawing { add { _part.End += value; } remove { _part.End -= value; } }
    }

    /// <summary>
    /// Rotate operator for a cable drawing (as OpN2DRotate on a nailboard).
    /// </summary>
    public class OpC2DRotate : Op2DRotate, IOpC2DTransform
    {
        private readonly OpC2DTransformPart _part;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _part.SelOccs; } }

        public OpC2DRotate(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _part = new OpC2DTransformPart(cableDrawing, validateOcc, OccurrenceActionType.Rotate, FillSelObjsCache,
                show => { if (show) ShowCurrentManipulator(false); else HideCurrentManipulator(false); });
            Attach();
        }

        public override void Dispose() { _part.Dispose(); base.Dispose(); }
        public override void Attach() { if (_part != null) base.Attach(); }
        protected override void AttachEvents(bool on) { __nbLevel = true; base.AttachEvents(on); _part.AttachEvents(on, _State); }
        protected override void SetSelectSetFilter(bool on) { _part.SetSelectSetFilter(on); }
        protected override void FillSelObjsCache() { _selRndrs = _part.GetSelectSetRenderables(); }
        protected override bool ValidAction() { return _part.ValidAction(); }
        protected override void BeginTransform() { base.BeginTransform(); _part.OnBegin(this, _changedItems); }
        protected override void EndTransform() { var items = _transformed ? _changedItems : null; base.EndTransform(); _part.OnEnd(this, items); }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectBeginTransformCableDrawing { add { _part.Begin += value; } remove { _part.Begin -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectTransformingCableDrawing { add { _part.Transforming += value; } remove { _part.Transforming -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectEndTransformCableDrawing { add { _part.End += value; } remove { _part.End -= value; } }
    }

    /// <summary>
    /// Scale operator for a cable drawing (as OpN2DScale on a nailboard).
    /// </summary>
    public class OpC2DScale : Op2DScale, IOpC2DTransform
    {
        private readonly OpC2DTransformPart _part;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _part.SelOccs; } }

        public OpC2DScale(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _part = new OpC2DTransformPart(cableDrawing, validateOcc, OccurrenceActionType.Scale, FillSelObjsCache,
                show => { if (show) ShowCurrentManipulator(false); else HideCurrentManipulator(false); });
            Attach();
        }

        public override void Dispose() { _part.Dispose(); base.Dispose(); }
        public override void Attach() { if (_part != null) base.Attach(); }
        protected override void AttachEvents(bool on) { __nbLevel = true; base.AttachEvents(on); _part.AttachEvents(on, _State); }
        protected override void SetSelectSetFilter(bool on) { _part.SetSelectSetFilter(on); }
        protected override void FillSelObjsCache() { _selRndrs = _part.GetSelectSetRenderables(); }
        protected override bool ValidAction() { return _part.ValidAction(); }
        protected override void BeginTransform() { base.BeginTransform(); _part.OnBegin(this, _changedItems); }
        protected override void EndTransform() { var items = _transformed ? _changedItems : null; base.EndTransform(); _part.OnEnd(this, items); }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectBeginTransformCableDrawing { add { _part.Begin += value; } remove { _part.Begin -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectTransformingCableDrawing { add { _part.Transforming += value; } remove { _part.Transforming -= value; } }
        public event Op2DTransformObjectEventHandlerCableDrawing ObjectEndTransformCableDrawing { add { _part.End += value; } remove { _part.End -= value; } }
    }

    /// <summary>
    /// What the three cable drawing transform operators share: the drawing, the command's filter, the
    /// selected occurrences, and the handle shown while the selection can take the operator's action.
    /// </summary>
    internal sealed class OpC2DTransformPart
    {
        private readonly FlexCableDrawing _cableDrawing;
        private readonly Predicate<BaseOccurrence> _validateOcc;
        private readonly OccurrenceActionType _action;
        private readonly System.Action _fillSelObjsCache;
        private readonly System.Action<bool> _showManipulator;

        public List<IDrawingOccurrence> SelOccs;

        /// <summary>
        /// The cable drawing's transform events (IOpC2DTransform), by which the command records the move for
        /// undo and syncs related objects: Begin with the state before the move, End with the changed items of
        /// a move that moved something. Transforming is not raised: during the drag the command updates related
        /// objects through the base operator's ObjectTransforming.
        /// </summary>
        public event Op2DTransformObjectEventHandlerCableDrawing Begin, Transforming, End;

        public void OnBegin(object sender, Dictionary<string, ChangedItem> changedItems)
        {
            if (changedItems != null) Begin?.Invoke(sender, changedItems);
        }

        public void OnEnd(object sender, Dictionary<string, ChangedItem> changedItems)
        {
            if (changedItems != null) End?.Invoke(sender, changedItems);
        }

        public OpC2DTransformPart(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, OccurrenceActionType action,
            System.Action fillSelObjsCache, System.Action<bool> showManipulator)
        {
            _cableDrawing = cableDrawing;
            _validateOcc = validateOcc;
            _action = action;
            _fillSelObjsCache = fillSelObjsCache;
            _showManipulator = showManipulator;
        }

        public void Dispose()
        {
            if (SelOccs != null)
            {
                SelOccs.Clear();
                SelOccs = null;
            }
        }

        /// <summary>The drawing's selection drives the operator (a killed operator keeps its handler).</summary>
        public void AttachEvents(bool on, OperatorState state)
        {
            if (on) _cableDrawing.SelectSet.SelectionChanged += SelectSetCD_SelectionChanged;
            else if (state != OperatorState.Detached) _cableDrawing.SelectSet.SelectionChanged -= SelectSetCD_SelectionChanged;
        }

        /// <summary>Highlight and selection take only what the command's predicate accepts while the operator is on.</summary>
        public void SetSelectSetFilter(bool on)
        {
            _cableDrawing.HighlightSet.ClearFilters();
            _cableDrawing.SelectSet.ClearFilters();
            if (on)
            {
                _cableDrawing.HighlightSet.FilterType = SelectionFilterType.Custom;
                _cableDrawing.HighlightSet.CustomSelSetFilterMethod = _validateOcc;
                _cableDrawing.SelectSet.FilterType = SelectionFilterType.Custom;
                _cableDrawing.SelectSet.CustomSelSetFilterMethod = _validateOcc;
            }
        }

        /// <summary>The selected renderables; the selected occurrences are kept in <see cref="SelOccs"/>.</summary>
        public List<BaseTransform2DLayerRenderable> GetSelectSetRenderables()
        {
            return _cableDrawing.GetSelectSetRenderables(out SelOccs);
        }

        /// <summary>One selected occurrence with the action disabled blocks the whole selection.</summary>
        public bool ValidAction()
        {
            foreach (BaseOccurrence occ in _cableDrawing.SelectSet)
            {
                if ((occ.DisabledActions & _action) != 0) return false;
            }
            return true;
        }

        private void SelectSetCD_SelectionChanged(object sender, EventArgs e)
        {
            _fillSelObjsCache();
            _showManipulator(SelOccs.Count > 0 && ValidAction());
        }
    }
}
