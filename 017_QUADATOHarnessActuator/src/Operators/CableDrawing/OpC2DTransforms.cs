// Written for this build (no first-commit file holds them): the cable drawing's transform operators that
// CmdC2DTranslate, CmdC2DRotate and CmdC2DScale create and OpC2DSelect calls (OpC2DTranslate.UpdateValues).
// Each is the nailboard operator of the same job (OpN2DTranslate, OpN2DRotate, OpN2DScale) on a cable drawing.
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
    public class OpC2DTranslate : Op2DTranslate, IOpD2DTransform
    {
        private bool __isInitN;
        private readonly Predicate<BaseOccurrence> _validateOcc;
        private readonly FlexCableDrawing _cableDrawing;
        private List<IDrawingOccurrence> _selOccs;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _selOccs; } }

        public OpC2DTranslate(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _cableDrawing = cableDrawing;
            _validateOcc = validateOcc;
            __isInitN = true;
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

        public override void Dispose()
        {
            if (_selOccs != null)
            {
                _selOccs.Clear();
                _selOccs = null;
            }
            base.Dispose();
        }

        public override void Attach()
        {
            if (__isInitN) base.Attach();
        }

        protected override void AttachEvents(bool on)
        {
            __nbLevel = true;
            base.AttachEvents(on);
            if (on) _cableDrawing.SelectSet.SelectionChanged += SelectSetCD_SelectionChanged;
            else if (_State != OperatorState.Detached) _cableDrawing.SelectSet.SelectionChanged -= SelectSetCD_SelectionChanged;
        }

        protected override void SetSelectSetFilter(bool on)
        {
            OpC2DTransformShared.SetSelectSetFilter(_cableDrawing, _validateOcc, on);
        }

        protected override void FillSelObjsCache()
        {
            _selRndrs = _cableDrawing.GetSelectSetRenderables(out _selOccs);
        }

        protected override bool ValidAction()
        {
            return OpC2DTransformShared.ValidAction(_cableDrawing, OccurrenceActionType.Translate);
        }

        protected void SelectSetCD_SelectionChanged(object sender, EventArgs e)
        {
            FillSelObjsCache();
            if (_selOccs.Count > 0 && ValidAction()) ShowCurrentManipulator(false);
            else HideCurrentManipulator(false);
        }
    }

    /// <summary>
    /// Rotate operator for a cable drawing (as OpN2DRotate on a nailboard).
    /// </summary>
    public class OpC2DRotate : Op2DRotate, IOpD2DTransform
    {
        private bool __isInitN;
        private readonly Predicate<BaseOccurrence> _validateOcc;
        private readonly FlexCableDrawing _cableDrawing;
        private List<IDrawingOccurrence> _selOccs;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _selOccs; } }

        public OpC2DRotate(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _cableDrawing = cableDrawing;
            _validateOcc = validateOcc;
            __isInitN = true;
            Attach();
        }

        public override void Dispose()
        {
            if (_selOccs != null)
            {
                _selOccs.Clear();
                _selOccs = null;
            }
            base.Dispose();
        }

        public override void Attach()
        {
            if (__isInitN) base.Attach();
        }

        protected override void AttachEvents(bool on)
        {
            __nbLevel = true;
            base.AttachEvents(on);
            if (on) _cableDrawing.SelectSet.SelectionChanged += SelectSetCD_SelectionChanged;
            else if (_State != OperatorState.Detached) _cableDrawing.SelectSet.SelectionChanged -= SelectSetCD_SelectionChanged;
        }

        protected override void SetSelectSetFilter(bool on)
        {
            OpC2DTransformShared.SetSelectSetFilter(_cableDrawing, _validateOcc, on);
        }

        protected override void FillSelObjsCache()
        {
            _selRndrs = _cableDrawing.GetSelectSetRenderables(out _selOccs);
        }

        protected override bool ValidAction()
        {
            return OpC2DTransformShared.ValidAction(_cableDrawing, OccurrenceActionType.Rotate);
        }

        protected void SelectSetCD_SelectionChanged(object sender, EventArgs e)
        {
            FillSelObjsCache();
            if (_selOccs.Count > 0 && ValidAction()) ShowCurrentManipulator(false);
            else HideCurrentManipulator(false);
        }
    }

    /// <summary>
    /// Scale operator for a cable drawing (as OpN2DScale on a nailboard).
    /// </summary>
    public class OpC2DScale : Op2DScale, IOpD2DTransform
    {
        private bool __isInitN;
        private readonly Predicate<BaseOccurrence> _validateOcc;
        private readonly FlexCableDrawing _cableDrawing;
        private List<IDrawingOccurrence> _selOccs;
        public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _selOccs; } }

        public OpC2DScale(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
            : base(cableDrawing.CurrentView, null, propEditor)
        {
            _cableDrawing = cableDrawing;
            _validateOcc = validateOcc;
            __isInitN = true;
            Attach();
        }

        public override void Dispose()
        {
            if (_selOccs != null)
            {
                _selOccs.Clear();
                _selOccs = null;
            }
            base.Dispose();
        }

        public override void Attach()
        {
            if (__isInitN) base.Attach();
        }

        protected override void AttachEvents(bool on)
        {
            __nbLevel = true;
            base.AttachEvents(on);
            if (on) _cableDrawing.SelectSet.SelectionChanged += SelectSetCD_SelectionChanged;
            else if (_State != OperatorState.Detached) _cableDrawing.SelectSet.SelectionChanged -= SelectSetCD_SelectionChanged;
        }

        protected override void SetSelectSetFilter(bool on)
        {
            OpC2DTransformShared.SetSelectSetFilter(_cableDrawing, _validateOcc, on);
        }

        protected override void FillSelObjsCache()
        {
            _selRndrs = _cableDrawing.GetSelectSetRenderables(out _selOccs);
        }

        protected override bool ValidAction()
        {
            return OpC2DTransformShared.ValidAction(_cableDrawing, OccurrenceActionType.Scale);
        }

        protected void SelectSetCD_SelectionChanged(object sender, EventArgs e)
        {
            FillSelObjsCache();
            if (_selOccs.Count > 0 && ValidAction()) ShowCurrentManipulator(false);
            else HideCurrentManipulator(false);
        }
    }

    /// <summary>What the three cable drawing transform operators share.</summary>
    internal static class OpC2DTransformShared
    {
        /// <summary>Highlight and selection take only what the command's predicate accepts while the operator is on.</summary>
        public static void SetSelectSetFilter(FlexCableDrawing cableDrawing, Predicate<BaseOccurrence> validateOcc, bool on)
        {
            cableDrawing.HighlightSet.ClearFilters();
            cableDrawing.SelectSet.ClearFilters();
            if (on)
            {
                cableDrawing.HighlightSet.FilterType = SelectionFilterType.Custom;
                cableDrawing.HighlightSet.CustomSelSetFilterMethod = validateOcc;
                cableDrawing.SelectSet.FilterType = SelectionFilterType.Custom;
                cableDrawing.SelectSet.CustomSelSetFilterMethod = validateOcc;
            }
        }

        /// <summary>One selected occurrence with the action disabled blocks the whole selection.</summary>
        public static bool ValidAction(FlexCableDrawing cableDrawing, OccurrenceActionType action)
        {
            foreach (BaseOccurrence occ in cableDrawing.SelectSet)
            {
                if ((occ.DisabledActions & action) != 0) return false;
            }
            return true;
        }
    }
}
