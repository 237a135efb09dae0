/*
 * Extends the 2D select operator for nailboard drawings so that all types can be selected and gray
 * link lines connect each selected occurrence to its one-to-one relation partners. A selection
 * change, a move or modify step, or a visibility change of any occurrence leads to
 * RefreshLinkRelations. That method reuses a growing pool of R2DLine objects that are kept in both
 * _linkLines and the view's LinkLines collection. Lines the current selection does not need are
 * hidden rather than removed. Dispose removes the pooled lines from the view and disposes them.
 * SelectHidden replaces the base pick with a dialog listing the occurrences under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    public class OpN2DSelect : Op2DSelect
    {
        public event EventHandler ObjectSelectionChanged;


        /// <summary>
        /// Attach does nothing until the constructor sets this flag, so no call can reach
        /// RefreshLinkRelations before _drawing and _linkLines exist.
        /// </summary>
        private bool __isInitN = false;

        protected Flex2DDrawing _drawing;
        /// <summary>
        /// Pool of link lines; entries up to the last index used in a refresh are visible, and
        /// later entries are hidden.
        /// </summary>
        private List<R2DLine> _linkLines;


        /// <summary>
        /// Occurrences of the current selection, filled by FillSelObjsCache alongside _selRndrs.
        /// </summary>
        private List<IDrawingOccurrence> _selOccs;

        public List<IDrawingOccurrence> SelNailOccs => _selOccs;
        #region construction and destruction
        public OpN2DSelect(Flex2DDrawing drawing, IPropertyReflectionEditor propEditor): base(drawing.CurrentView, propEditor)
        {
            _drawing     = drawing;
            _linkLines   = new List<R2DLine>();

            // einmalige Initialisierungen

            __isInitN = true;

            Attach();
        }

        public override void Dispose()
        {
            // LinkLines entfernen und disposen
            if (_selOccs != null)
            {
                _selOccs.Clear();
                _selOccs = null;
            }

            foreach (var line in _linkLines)
            {
                // Each pooled line was also added to the view's collection in ShowLinkLine, so it
                // is removed there before being disposed.
                _drawing.CurrentView.LinkLines.Remove(line);
                line.Dispose();
            }

            _linkLines.Clear();
            _linkLines = null;


            base.Dispose();
        }
        #endregion
        #region Attach/Detach
        public override void Attach()
        {
            if (__isInitN)
            {
                base.Attach();

                RefreshLinkRelations();
            }
        }

        public override void Detach()
        {
            // Linklinien am Ende ausblenden.
            HideAllLinkLines();

            base.Detach();
        }

        protected override void AttachEvents(bool on)
        {
            __nbLevel = true;
            base.AttachEvents(on);

            if (on)
            {
                _drawing.SelectSet.SelectionChanged += SelectSetNB_SelectionChanged;

                Singleton<EventProvider>.Instance.Register(NamedEvents.Occ_VisibleChanged, Occurrence_VisibleChanged);
            }
            else
            {
                // Unsubscribing is skipped when the operator state is already Detached.
                if (_State != OperatorState.Detached)
                {
                    Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Occ_VisibleChanged, Occurrence_VisibleChanged);

                    _drawing.SelectSet.SelectionChanged -= SelectSetNB_SelectionChanged;
                }
            }
        }


        protected override void SetSelectSetFilter(bool on)
        {
            base.SetSelectSetFilter(on);

            // Clearing after the base call drops any filters the base installed, so highlighting
            // and selection accept every type.
            _drawing.HighlightSet.ClearFilters();
            _drawing.SelectSet.ClearFilters();
        }
        #endregion

        #region Modifiy methods



        protected override void DoTransform(Point3 worldLoc)
        {
            base.DoTransform(worldLoc);
            // Refreshing after the base step keeps the link lines attached to objects that have
            // just moved.
            RefreshLinkRelations();
        }

        protected override void DoModify(FMouseEventArgs E)
        {
            base.DoModify(E);
            RefreshLinkRelations();
        }

        protected override bool ValidAction()
        {
            if (_modifying)
                return false;

            foreach (var occ in _selOccs)
            {
                // Any selected occurrence that has Selectable among its disabled actions blocks
                // the action for the whole selection.
                if (occ.DisabledActions.HasFlag(OccurrenceActionType.Selectable))
                    return false;
            }
            return true;
        }
        #endregion

        #region HighlightSelection and Grips

        protected override void FillSelObjsCache()
        {
            _selRndrs = _drawing.GetSelectSetRenderables(out _selOccs);
        }
        #endregion


        protected void SelectSetNB_SelectionChanged(object sender, EventArgs e)
        {
            // The cache is refreshed before listeners, lines and grips because all read _selOccs.
            FillSelObjsCache();

            if (ObjectSelectionChanged != null)
            {
                ObjectSelectionChanged(this, new EventArgs());
            }

            RefreshLinkRelations();
            RefreshGrips();
        }

        protected void Occurrence_VisibleChanged(object sender, EPEventArg e)
        {
            RefreshLinkRelations();
        }

        public void RefreshLinkRelations()
        {
            // Index of the last pool line used; it starts at -1, so the first ++i gives 0.
            var i = -1;
            var dict = new Dictionary<string, IRelation>();

            // BeginEdit and EndEdit bracket all line changes before a single Render.
            _drawing.CurrentView.LinkLines.BeginEdit();

            if (_selOccs.Count > 0)
            {
                foreach (var occ in _selOccs)
                {
                    foreach (IRelation rel in _drawing.GetMasterRelationsOcc(occ).Where(rel => rel.Type == RelationType.OneToOne))
                    {
                        var partnerOcc = rel.GetObject() as IDrawingOccurrence;

                        if (partnerOcc == null)
                            continue;

                        // The key is built as master-slave IDs in both loops. Example: with A and
                        // B selected and one relation between them, A's master loop (partner B)
                        // and B's slave loop (partner A) both give "B-A", so only one line is
                        // drawn.
                        string checkKey = StringExtension.FormatMe("{0}-{1}", partnerOcc.ID, occ.ID);
                        if (dict.ContainsKey(checkKey) == false)
                        {
                            // The key is stored even when a partner is hidden, so the same pair is
                            // not checked again in this refresh.
                            dict.Add(checkKey, rel);

                            if (partnerOcc.Visible && occ.Visible)
                            {
                                ShowLinkLine(++i, partnerOcc, occ);
                            }
                        }
                    }

                    foreach (IRelation rel in _drawing.GetSlaveRelationsOcc(occ).Where(rel => rel.Type == RelationType.OneToOne))
                    {
                        var partnerOcc = rel.GetObject() as IDrawingOccurrence;

                        if (partnerOcc == null)
                            continue;

                        string checkKey = StringExtension.FormatMe("{0}-{1}", occ.ID, partnerOcc.ID);
                        if (dict.ContainsKey(checkKey) == false)
                        {
                            dict.Add(checkKey, rel);

                            if (partnerOcc.Visible && occ.Visible)
                            {
                                ShowLinkLine(++i, occ, partnerOcc);
                            }
                        }
                    }
                }

                // Pool lines past the last used index are left over from a larger earlier
                // selection and are hidden.
                for (var k = i + 1; k < _linkLines.Count; k++)
                {
                    _linkLines[k].Visible = false;
                }
            }
            else
            {
                HideAllLinkLines();
            }

            _drawing.CurrentView.LinkLines.EndEdit();
            _drawing.CurrentView.Render();
        }

        private void ShowLinkLine(int index, IDrawingOccurrence masterOcc, IDrawingOccurrence slaveOcc)
        {
            // The pool grows only as far as the requested index; new lines start with zero length
            // and are kept for later refreshes.
            for (var i = _linkLines.Count; i <= index; i++)
            {
                var linkLine = new Graphics.Renderables.Lib2D.R2DLine(Point3.Zero, Point3.Zero, HELP_WIDTH, LPattern.Custom5, FlexColor.Gray40, false);
                linkLine.MortifyRenderable(false);
                _linkLines.Add(linkLine);
                _drawing.CurrentView.LinkLines.Add(linkLine);
            }

            Point3 mpos = masterOcc.GetLinkLinePosition();
            Point3 spos = slaveOcc.GetLinkLinePosition();

            // If either position is invalid, the line at this index keeps its previous state.
            if (mpos.IsValid() && spos.IsValid())
            {
                _linkLines[index].StartPoint = mpos;
                _linkLines[index].EndPoint   = spos;
                _linkLines[index].Visible    = true;
            }
        }

        private void HideAllLinkLines()
        {
            // The check tolerates the null that Dispose leaves in _linkLines.
            if (_linkLines != null)
            {
                foreach (var line in _linkLines)
                {
                    line.Visible = false;
                }
            }
        }

        protected override IEnumerable<IRenderable> SelectHidden(IEnumerable<IRenderable> rndList, bool append = false)
        {
            var occ  = _drawing.GetOccurrencesByRndrs(rndList);

            // The dialog lists the occurrences behind the renderables and uses the select set's
            // CanSelect as its filter; if no form is created, the selection stays unchanged.
            var frm = _View.UserControlFactory_Create<IfrmSelectEntity<BaseOccurrence>>(UIObject.frm_Studio_SelectOccurrence, _drawing, occ, new Func<BaseOccurrence, bool>(_drawing.SelectSet.CanSelect));
            if (frm != null)
            {
                if (!append)
                {
                    _drawing.SelectSet.Clear();
                }

                // Unless append is set, the dialog result replaces the whole selection.
                _drawing.SelectSet.Add(frm.Run());
            }

            // The selection is made directly on the select set here, so an empty sequence of
            // renderables is returned.
            return Enumerable.Empty<IRenderable>();
        }
    }
}
