/*
 * Holds selection results and provides a selection operator that recenters the camera on
 * Shift+left-click. SelectedEventArgs pairs a picked occurrence with its renderable, or with null
 * when only the occurrence is known. Op3DSelectOcc works on the organizer's current view. It picks
 * the new camera target from the organizer's selection and the view's highlight.
 */
using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public class SelectedEventArgs : EventArgs
    {
        public BaseOccurrence Selected;
        public IRenderable SelectedRenderable;

        public SelectedEventArgs(BaseOccurrence selected)
        {
            this.Selected = selected;
            this.SelectedRenderable = null;
        }

        public SelectedEventArgs(BaseOccurrence occurence, IRenderable renderable)
        {
            this.SelectedRenderable = renderable;
            this.Selected = occurence;
        }
    }

    public class Op3DSelectOcc : OpD3DSelectBase
    {
        public Op3DSelectOcc(FlexBaseOrganizer org) : base(org.CurrentView)
        {
            _organizer = org;
            // Orbiting on Shift is enabled only in the Constructor environment. Joystick tracking
            // is enabled exactly when orbiting is not, so the two are never on together.
            OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(org) == CmdRunEnv.Constructor;
            TrackJoystick = !OrbitOnShift;
            
        }

        /// <summary>
        /// Each of these casts yields null when the organizer is a different kind, so callers must
        /// check the result before use.
        /// </summary>
        protected FlexWorkspace Wsp => _organizer as FlexWorkspace;
        protected FlexDesigner Designer => _organizer as FlexDesigner;
        protected FlexWorkdesk Wdsk => _organizer as FlexWorkdesk;


        /// <summary>
        /// A selected control path retargets the camera to the highlighted sub-entity's center. A
        /// selected workspace graph occurrence retargets it to its bounding sphere center. Either
        /// case needs something highlighted, and UpdateCamera follows each change of target.
        /// </summary>
        protected override void HandleShiftLMB()
        {
            // just moving camera
            if (_organizer.SelectSet.SelectedItem is OccControlPath)
            {
                // camera
                if (_View.HighLightSet.SelectedItem == null)
                {
                    return;
                }

                var rndr = _View.HighLightSet.SelectedItem;
                _View.Camera.Target = rndr.SubEntity.Center;
                _View.UpdateCamera();
            }
            else
            {
                if (_View.HighLightSet.SelectedItem != null && _organizer.SelectSet.SelectedItem is BaseGraphOccWsp)
                {
                    _View.Camera.Target = (_organizer.SelectSet.SelectedItem as BaseGraphOccWsp).BoundingSphere.center;
                    _View.UpdateCamera();
                }
            }
        }
    }
}
