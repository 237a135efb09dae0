/*
 * Ties a 2D translate manipulator to a nailboard's selection. While the filter is on, the
 * drawing's highlight and select sets pass only occurrences the constructor's predicate accepts.
 * Each selection change reloads the selected renderables and drawing occurrences. It then shows
 * the manipulator for a non-empty selection with no Translate-disabled item, and hides it
 * otherwise.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.Nailboard {
  /// <summary>
  /// Translate operator for a nailboard drawing: the handle is shown only while the selection is
  /// non-empty and no selected item has Translate disabled.
  /// </summary>
  public class OpN2DTranslate : Op2DTranslate, IOpD2DTransform {
    /// <summary>
    /// False until the drawing and predicate have been stored, so any Attach call before that point
    /// does nothing.
    /// </summary>
    private bool __isInitN;
    private Predicate<BaseOccurrence> _validateOcc;
    /// <summary>
    /// Holds the nailboard through its Flex2DDrawing type; only the select and highlight sets and
    /// GetSelectSetRenderables are used through it.
    /// </summary>
    private Flex2DDrawing _drawing;
    private List<IDrawingOccurrence> _selOccs;
    public List<IDrawingOccurrence> SelectedDrawingOccurrences { get { return _selOccs; } }

    public OpN2DTranslate(FlexNailboard nailboard, Predicate<BaseOccurrence> validateOcc, IPropertyReflectionEditor propEditor)
      : base(nailboard.CurrentView, null, propEditor) {
      _drawing = nailboard;
      _validateOcc = validateOcc;

      __isInitN = true;
      // Attaches once the fields are set, because attaching subscribes to _drawing's selection
      // event.
      Attach();
    }

    /// <summary>
    /// Empties the list returned by SelectedDrawingOccurrences before dropping it, so holders of
    /// that reference see no stale occurrences.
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
      // Assigned ahead of base.AttachEvents so the base sees it when attaching and when detaching.
      __nbLevel = true;
      base.AttachEvents(on);

      if(on) _drawing.SelectSet.SelectionChanged += SelectSetNB_SelectionChanged;
      else {
        // No unsubscribe happens if the operator is already Detached.
        if(_State != OperatorState.Detached) _drawing.SelectSet.SelectionChanged -= SelectSetNB_SelectionChanged;
      }
    }

    protected override void SetSelectSetFilter(bool on) {
      if(on) {
        // Each set is cleared before the custom predicate is installed, so no earlier filter stays
        // active with it.
        _drawing.HighlightSet.ClearFilters();
        _drawing.HighlightSet.FilterType = SelectionFilterType.Custom;
        _drawing.HighlightSet.CustomSelSetFilterMethod = _validateOcc;
        _drawing.SelectSet.ClearFilters();
        _drawing.SelectSet.FilterType = SelectionFilterType.Custom;
        _drawing.SelectSet.CustomSelSetFilterMethod = _validateOcc;
      } else {
        _drawing.HighlightSet.ClearFilters();
        _drawing.SelectSet.ClearFilters();
      }
    }

    protected override void FillSelObjsCache() {
      // Fills _selRndrs and _selOccs together from the same selection so the two caches agree.
      _selRndrs = _drawing.GetSelectSetRenderables(out _selOccs);
    }

    /// <summary>
    /// One selected occurrence with Translate disabled blocks the whole selection. An empty selection
    /// returns true.
    /// </summary>
    protected override bool ValidAction() {
      // Reads the live select set, not the cached _selOccs, so the result does not depend on the
      // last cache refresh.
      foreach(BaseOccurrence occ in _drawing.SelectSet) {
        if((occ.DisabledActions & OccurrenceActionType.Translate) != 0) return false;
      }
      return true;
    }

    protected void SelectSetNB_SelectionChanged(object sender, EventArgs e) {
      // The cache is refilled before the check; for example, selecting three items where one has
      // Translate disabled gives Count 3 but ValidAction false, so the handle is hidden.
      FillSelObjsCache();
      if(_selOccs.Count > 0 && ValidAction()) ShowCurrentManipulator(false);
      else HideCurrentManipulator(false);
    }
  }
}
