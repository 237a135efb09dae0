/*
 * Interactive show/hide operator for a 2D drawing. A left click selects occurrences to show, and a
 * right click selects occurrences to hide. Each selection change collects the selected
 * occurrences, plus the graphical subordinates of group masters, and passes them to
 * ChangeVisibility. That method follows the show path or the hide path depending on
 * _visibilityStatus. _changeDict maps each occurrence ID touched by the operator to a renderable
 * color, and it decides which hidden items can be shown again. Escape finishes the operator, and
 * Dispose unsubscribes and restores the select and highlight set settings.
 */
namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    // Interactive Show/Hide operation => clickSelect pro 2D drawing
    // Jedna se o rozšíření OpSelect o schopnost skrývat a změnit zobrazených prvků, z toho důvodu hledejte nejprve tolerance a parametry ve třídě OpSelect
    internal class OpN2DInteractiveShowHide2D : OpN2DSelect, IInteractiveShowHideOparator
    {
        /// <summary>
        /// Starts false because the constructor does not set it, so a selection change before any
        /// mouse click takes the hide path.
        /// </summary>
        protected bool _visibilityStatus;
        /// <summary>
        /// Caller-supplied ID-to-color map. It is applied only when an item is first shown.
        /// </summary>
        protected Dictionary<string, FlexColor> _colorDict;
        protected Dictionary<string, FlexColor> _changeDict; //Dočasně viditelné, nebo skryté        

        public OpN2DInteractiveShowHide2D(Flex2DDrawing drawing, Predicate<BaseOccurrence> testMethod, bool multiSelect, Dictionary<string, FlexColor> transList)
            : base(drawing, null)
        {
            _changeDict = new Dictionary<string, FlexColor>();
            _colorDict = transList;
            OccSelectSet ss = _drawing.SelectSet;
            ss.SelectionChanged += this.SS_SelectionChanged;
            // Cleared after subscribing. If this clear raises SelectionChanged, the empty
            // selection only causes a render.
            ss.Clear();
        }
        public Dictionary<string, FlexColor> ChangeDict => _changeDict;

        private void SS_SelectionChanged(object sender, EventArgs e)
        {
            // Subordinates already in the list are skipped. Top-level selected items are added
            // without that check.
            List<BaseOccurrence> occToChange = new List<BaseOccurrence>();
            foreach (BaseOccurrence occ in _drawing.SelectSet)
            {
                occToChange.Add(occ);
                // Only occurrences that are both BaseGraphOcc and IOccGroupMaster are expanded.
                if (occ is BaseGraphOcc && occ is IOccGroupMaster)
                {
                    foreach (BaseOccurrence subOcc in (occ as IOccGroupMaster).GetAllGraphicalSuborderedObjects())
                    {
                        if (!occToChange.Contains(subOcc))
                            occToChange.Add(subOcc);
                    }
                }
            }
            this.ChangeVisibility(occToChange);
        }

        // Tady už provádim jen konkrétní operace s daným seznamem occurencí (nebo budoucim seznamem)
        private void ChangeVisibility(IEnumerable<BaseOccurrence> items)
        {

            foreach (BaseOccurrence occ in items)
            {
                // Items that are not BaseGraphOcc, or that have no renderable, are skipped on both
                // paths.
                if (_visibilityStatus)
                {
                    //každý show prvek se zkontroluje a zjistí se jeho barva. 
                    if (occ is BaseGraphOcc)
                    {
                        IRenderable irender = ((occ as BaseGraphOcc).GetRenderable());
                        if (irender != null)
                        {
                            // Show path, first touch of a visible item: it is recolored from
                            // _colorDict when that map has its ID, and it is recorded in
                            // _changeDict with the color read afterwards. A visible item already
                            // in _changeDict is left alone.
                            if (!_changeDict.ContainsKey(occ.ID) && occ.Visible)
                            {
                                if (_colorDict.ContainsKey(occ.ID))
                                {
                                    var color = _colorDict[occ.ID];
                                    new CmdSetColor(new List<IRenderable>() { irender }, color, _drawing.CurrentView, true) { AllowRender = false }.Execute();
                                }
                                _changeDict[occ.ID] = irender.Color;
                            }
                            // Udelá se na "zviditelnit" jen ty prvky, ktery byly původně hidden.
                            else if (_changeDict.ContainsKey(occ.ID) && !occ.Visible)
                            {
                                new CmdSetColor(new List<IRenderable>() { irender }, FlexColor.BlueGray, _drawing.CurrentView, true) { AllowRender = false }.Execute();
                                occ.SetVisibility(true, this);
                                _changeDict.Remove(occ.ID);
                            }
                        }
                    }
                }
                else
                {
                    if (occ is BaseGraphOcc)
                    {
                        var irender = (occ as BaseGraphOcc).GetRenderable();
                        if (irender != null)
                        {
                            // On the hide path, the two branches do the same thing. Any visible
                            // item is hidden, and its current color is stored under its ID,
                            // whether or not it was already recorded. Already hidden items are
                            // left unchanged.
                            if (!_changeDict.ContainsKey(occ.ID) && occ.Visible)
                            {
                                occ.SetVisibility(false, this);
                                _changeDict[occ.ID] = irender.Color;
                            }
                            else if (_changeDict.ContainsKey(occ.ID) && occ.Visible)
                            {
                                occ.SetVisibility(false, this);
                                _changeDict[occ.ID] = irender.Color;
                            }
                        }
                    }
                }
            }

            // Every recolor ran with AllowRender false, so the view is rendered once here after
            // the whole batch.
            _drawing.CurrentView.Render();
        }

        public override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            if (E.KeyCode == Keys.Escape)
                this.OnOperatorFinished();
            return base.OnKeyUp(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            _visibilityStatus = true;
            return base.OnLMouseDown(sender, E);
        }
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // The flag is false only during SelectByMouse, so any selection change raised by that
            // call takes the hide path. It is then set back to show. The base right-click handling
            // is not called.
            _visibilityStatus = false;
            _View.SelectByMouse(E.WindowLoc, E.CTRL, true);
            _visibilityStatus = true;
            return EventResult.NOT_HANDLED;
         }


        public override void Dispose()
        {
            _changeDict = null;
            _colorDict = null;
            // The handler removal and the settings restore run only once. PopSettings restores the
            // settings last saved on both sets.
            if (!_Disposed)
            {
                _drawing.SelectSet.SelectionChanged -= this.SS_SelectionChanged;
                _drawing.SelectSet.CustomSelSetFilterMethod = null;
                _drawing.HighlightSet.CustomSelSetFilterMethod = null;
                _drawing.SelectSet.PopSettings();
                _drawing.HighlightSet.PopSettings();
            }
            base.Dispose();
        }

        /// <summary>
        /// True while the operator has a recorded change for that ID, that is, an item it recolored
        /// or hid and has not shown again.
        /// </summary>
        public bool ContainsId(string id)
        {
            return _changeDict.ContainsKey(id);
        }
    }
}
