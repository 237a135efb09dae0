/*
 * Ties a 2D rotate manipulator to a nailboard's selection. While the filter is on, the highlight
 * and select sets pass only occurrences accepted by the predicate given to the constructor. Each
 * selection change refreshes the cached renderables and drawing occurrences. It then shows the
 * manipulator if something is selected and no selected occurrence has Rotate disabled, and hides
 * it otherwise.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard {
  /// <summary>
  /// Rotate operator for a nailboard drawing: the handle is shown only while the selection is
  /// non-empty and no selected item has Rotate disabled.
  /// </summary>
  public class OpN2DRotate : Op2DRotate, IOpD2DTransform {
    /// <summary>
    /// Stays false until the constructor has stored the nailboard and predicate, so any Attach call
    /// made before then does nothing.
    /// </summary>
    private bool __isInitN;
    private Predicate<BaseOccurrence> _validateOcc;
    private FlexNailboard _nailboard;
    private List<IDrawingOccurrence> _selOccs;
    public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _selOccs; } }

    public OpN2DRotate(FlexNailboard nailboard, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
      : base(nailboard.CurrentView, null, propEditor) {
      _nailboard = nailboard;
      _validateOcc = validateOcc;

      __isInitN = true;
      // Attaches only once every field is set, because attaching subscribes to _nailboard's
      // selection event.
      Attach();
    }

    /// <summary>
    /// Empties the same list object that SelectedDrawingOccurrences returned, so a caller still
    /// holding it sees an empty list after disposal.
    /// </summary>
    public override void Dispose() {
      if(_selOccs != null) {
        _selOccs.Clear();
        _selOccs = null;
      }
      base.Dispose();
    }

    public override void Attach() {
      if(__isInitN) base.Attach();
    }

    protected override void AttachEvents(bool on) {
      // Set before base.AttachEvents runs, so the base sees it on both attach and detach.
      __nbLevel = true;
      base.AttachEvents(on);

      if(on) _nailboard.SelectSet.SelectionChanged += SelectSetNB_SelectionChanged;
      else {
        // When the operator is already Detached, the unsubscribe is skipped.
        if(_State != OperatorState.Detached) _nailboard.SelectSet.SelectionChanged -= SelectSetNB_SelectionChanged;
      }
    }

    protected override void SetSelectSetFilter(bool on) {
      if(on) {
        _nailboard.HighlightSet.ClearFilters();
        // Existing filters are cleared first, so the custom predicate replaces any earlier type
        // filter instead of sitting beside it.
        _nailboard.HighlightSet.FilterType = SelectionFilterType.Custom;
        _nailboard.HighlightSet.CustomSelSetFilterMethod = _validateOcc;
        _nailboard.SelectSet.ClearFilters();
        _nailboard.SelectSet.FilterType = SelectionFilterType.Custom;
        _nailboard.SelectSet.CustomSelSetFilterMethod = _validateOcc;
      } else {
        _nailboard.HighlightSet.ClearFilters();
        _nailboard.SelectSet.ClearFilters();
      }
    }

    protected override void FillSelObjsCache() {
      // Renderables go to the inherited _selRndrs and occurrences to _selOccs in one call, so both
      // caches describe the same selection.
      _selRndrs = _nailboard.GetSelectSetRenderables(out _selOccs);
    }

    protected override bool ValidAction() {
      // One selected occurrence with Rotate disabled blocks the whole selection. An empty
      // selection returns true.
      foreach(BaseOccurrence occ in _nailboard.SelectSet) {
        if((occ.DisabledActions & OccurrenceActionType.Rotate) != 0) return false;
      }
      return true;
    }

    protected void SelectSetNB_SelectionChanged(object sender, EventArgs e) {
      // The cache is refilled first so the count check sees the new selection; deselecting
      // everything gives Count 0 and hides the handle.
      FillSelObjsCache();
      if(_selOccs.Count > 0 && ValidAction()) ShowCurrentManipulator(false);
      else HideCurrentManipulator(false);
    }
  }
}
