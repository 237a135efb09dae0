/*
 * Turns 3D selection into a show/hide tool. Each change of the organizer's select set adds the
 * graphical subordinated objects of group masters to the selection, and then toggles the
 * visibility of the resulting occurrences. A left click selects in show mode and a right click
 * selects in hide mode, switched through _visibilityStatus. _changeDict records the IDs the
 * operator has touched, and _colorDict supplies transparencies for items first recorded in show
 * mode.
 */
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Operators;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System.Collections.Generic;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 3D select operator to contribute to the interactive 3D handling...
    /// </summary>
    public class OpD3DInteractiveShowHide3D : OpD3DSelectBase, IInteractiveShowHideOparator
    {
        /// <summary>
        /// True means selections show items and false means they hide them; the field starts false,
        /// and OnRMouseDown sets it false only while its own select call runs.
        /// </summary>
        protected bool _visibilityStatus;
        protected Dictionary<string,float> _colorDict;
        /// <summary>
        /// Maps the IDs of items this operator has touched to the renderable transparency read when
        /// the entry was written; an entry is removed when the item is shown again.
        /// </summary>
        protected Dictionary<string, float> _changeDict;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="org"></param>
        /// <param name="testMethod"></param>
        /// <param name="multiSelect"></param>
        public OpD3DInteractiveShowHide3D(FlexBaseOrganizer org, Predicate<BaseOccurrence> testMethod, bool multiSelect, Dictionary<string, float> transList) : base(org.CurrentView)
        {
            _selectByRectangleEnabled = false;
            _changeDict = new Dictionary<string, float>();
            _colorDict = transList;
            _organizer = org;
            _multiselect = multiSelect;
            ShowKeyPoints = false;

            var ss = org.SelectSet;
            var hs = org.HighlightSet;
            ss.SelectionChanged += SS_SelectionChanged;
            ss.Clear();

            // Orbit on Shift is used only in the designer environment; joystick tracking is used
            // in every other environment.
            OrbitOnShift = (FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.Designer);
            TrackJoystick = !OrbitOnShift;
        }

        public Dictionary<string, float> ChangeDict => _changeDict;

        /// <summary>
        /// SelectionSet is changed by select,unselect,clear
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SS_SelectionChanged(object sender, EventArgs e)
        {
            // The whole current selection is rebuilt on each change, so items already handled pass
            // through ChangeVisibility again, and its dictionary checks decide whether anything
            // changes.
            List<BaseOccurrence> originList = new List<BaseOccurrence>();
            foreach (var item in _organizer.SelectSet)
            {
                originList.Add(item);
                if (item is BaseGraphOcc && item is IOccGroupMaster)
                {
                    var suborderedList = (item as IOccGroupMaster).GetAllGraphicalSuborderedObjects();
                    foreach (var subL in suborderedList)
                    {
                        // Skips subordinated objects that are already selected or that belong to
                        // an earlier master; the check is linear, so large groups cost quadratic
                        // time.
                        if (!originList.Contains(subL))
                        {
                            originList.Add(subL);
                        }
                    }
                }
            }
            ChangeVisibility(originList);
        }

        /// <summary>
        /// showhide 3D occurrence......
        /// </summary>
        /// <param name="items"></param>
        private void ChangeVisibility(IEnumerable<BaseOccurrence> items)
        {
            foreach (var item in items)
            {
                if (_visibilityStatus)
                {
                    //show
                    if (item is BaseGraphOcc)
                    {
                        var rend = (item as BaseGraphOcc).GetRenderable();
                        if (rend != null)
                        {
                            // In show mode, a visible item that is not yet recorded gets the
                            // transparency from _colorDict if one exists, and is recorded while
                            // staying visible.
                            if (!_changeDict.ContainsKey(item.ID) && item.Visible)
                            {
                                if (_colorDict.ContainsKey(item.ID))
                                {
                                    float transparency = _colorDict[item.ID];
                                    new CmdSetColorTransparency((item as BaseGraphOcc).GetAllResponsibleRenderables(), transparency, _organizer.CurrentView,false){ AllowRender = false}.Execute();
                                }
                                _changeDict[item.ID] = rend.Transparency;
                            }
                            else
                            {
                                // Example: a visible item A is left-clicked and recorded; a right
                                // click hides it and keeps it recorded; a further left click
                                // reaches this branch, which sets transparency to 0.5, shows A and
                                // removes its entry.
                                if (_changeDict.ContainsKey(item.ID) && !item.Visible)
                                {
                                    new CmdSetColorTransparency((item as BaseGraphOcc).GetAllResponsibleRenderables(), 0.5f, _organizer.CurrentView, false)
                                    { AllowRender = false }.Execute();
                                    item.SetVisibility(true, this);
                                    _changeDict.Remove(item.ID);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //hide
                    if (item is BaseGraphOcc)
                    {
                        var rend = (item as BaseGraphOcc).GetRenderable();
                        if (rend != null)
                        {
                            // In hide mode, both branches hide a visible item and store its
                            // transparency, whether or not it was recorded before; items that are
                            // already hidden are left unchanged.
                            if (!_changeDict.ContainsKey(item.ID) && item.Visible)
                            {
                                item.SetVisibility(false, this);
                                _changeDict[item.ID] = rend.Transparency;
                            }
                            else
                            {
                                if (_changeDict.ContainsKey(item.ID) && item.Visible)
                                {
                                    item.SetVisibility(false, this);
                                    _changeDict[item.ID] = rend.Transparency;
                                }
                            }
                        }
                    }
                }
            }
            // The view renders once after all items, because each transparency command ran with
            // AllowRender set to false.
            _organizer.CurrentView.Render();
        }

        public override EventResult OnKeyUp(object sender, FKeyEventArg E)
        {
            if (E.KeyCode == Keys.Escape)
            {
                OnOperatorFinished();
            }
            return base.OnKeyUp(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            _visibilityStatus = true;
            return base.OnLMouseDown(sender, E);
        }

        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            // Any selection change handled during this call sees false and hides its items; the
            // flag is then set back to true, and returning OK skips the base handler.
            _visibilityStatus = false;
            _View.SelectByMouse(E.WindowLoc, E.CTRL, true);
            _visibilityStatus = true;
            return EventResult.OK;
        }

        public override void Dispose()
        {
            // Both dictionaries are set to null before the _Disposed check, so this happens even
            // on a repeated Dispose.
            _changeDict = null;
            _colorDict = null;
            if (!_Disposed)
            {
                var ss = _organizer.SelectSet;
                var hs = _organizer.HighlightSet;
                ss.SelectionChanged -= SS_SelectionChanged;
                ss.CustomSelSetFilterMethod = null;
                hs.CustomSelSetFilterMethod = null;
                ss.PopSettings();
                hs.PopSettings();
            }

            base.Dispose();
        }

        /// <summary>
        /// Forwards add and remove to the base OperatorFinished event, so subscribers through the
        /// interface receive the same raises.
        /// </summary>
        event EventHandler IInteractiveShowHideOparator.OperatorFinished
        {
            add
            {
                base.OperatorFinished += value;
            }

            remove
            {
                base.OperatorFinished -= value;
            }
        }

        /// <summary>
        /// Returns true for any recorded ID, whether the item is visible or hidden; a call after
        /// Dispose throws, because the dictionary is then null.
        /// </summary>
        public bool ContainsId(string id)
        {
            return _changeDict.ContainsKey(id);
        }
    }
}
