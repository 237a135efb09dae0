/*
 * Lets the user place a text annotation in a 3D view with one or two left clicks. The constructor
 * builds the annotation at the origin and pushes select and highlight filter settings, and Dispose
 * pops them again. A first click on a key point sets the annotation's Target to that point and
 * waits for a second click to place the text; a first click elsewhere places and reports the
 * annotation at once. After the first click the annotation follows the cursor, and every position
 * is stored in the parent node's local frame. Finish sets the final text and font size and reports
 * the annotation as created.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
    public class Op3DConstructAnnotation : Base3DConstructWithHelpers
    {
        /// <summary>
        /// Counts valid clicks: 0 before the first, 1 between the first and second, and above 1
        /// once placement is done, after which mouse events are no longer handled.
        /// </summary>
        private int _step = 0;
        private R3DAnnotation _annotation;
        /// <summary>
        /// When true the annotation goes under the operator's parent node even when the first click
        /// hits a key point.
        /// </summary>
        private bool _forceSceneParent;

        public Op3DConstructAnnotation(IGraphicsControl graphicsControl, IRenderable parentNode, HelperTypes helperType, FlexFont font, bool forceSceneParent) : base(graphicsControl, parentNode, helperType)
        {
            // Starts at Point3.Zero; the real position comes from the first valid click.
            _annotation = new R3DAnnotation(DefaultText, Point3.Zero, _View);
            _annotation.Font = font;
            _annotation.TextColor = FlexColor.White;
            _annotation.BackgroundColor = new FlexColor(70, 70, 70, 255);
            _annotation.LineColor = new FlexColor(70, 70, 70, 255);
            _forceSceneParent = forceSceneParent;
            CreatedObject = _annotation;
            // Highlighting stays off while the annotation is being placed; Finish turns it back
            // on.
            _annotation.Highlightable = false;
            _rawSelect = true;
            // Pushes select and highlight settings, which Dispose pops, so each push has a
            // matching pop over the operator's lifetime.
            SetupHLSSFilter(graphicsControl, HelperTypes.KeyPoint, null, HighlightPlaneAsFace);
        }

        public override void Dispose()
        {
            _View.SelectSet.PopSettings();
            _View.HighLightSet.PopSettings();
            base.Dispose();
        }

        public R3DAnnotation TextLabel
        {
            get
            {
                return _annotation;
            }
        }

        public string Text
        {
            set
            {
                _annotation.Text = value;
            }
        }

        public static string DefaultText
        {
            get
            {
                // Read through LRS.Instance on every access, not cached.
                return QUADATO.Harness.Common.LrsSystem.LRS.Instance["Commands", "R3DLabelDefText", "R3DLabelDefText"];
            }
        }

        public override string GetName()
        {
            return "OpInsertText";
        }

        public override void Attach()
        {
            base.Attach();
            // Plane highlighting and selection stay off until the first valid click turns them on.
            Base3DConstructWithHelpers.SetPlaneHL_SS(_View, false);
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            if (_step > 1)
            {
                return EventResult.NOT_HANDLED;
            }

            if (HelperType == HelperTypes.KeyPoint)
            {
                HighLightKeyPoint(E.WindowLoc);
            }

            if (_annotation.Attached)
            {
                Point3 point = ComputePoint(E);
                if (!point.IsValid())
                {
                    return base.On_MouseMove(sender, E);
                }

                // Applies the inverse of the parent's net matrix to turn the world-space cursor
                // point into the parent's local frame, so the annotation lands under the cursor
                // whatever transforms its parent carries.
                _annotation.Translation = _annotation.Node.Parent.NetMatrix.Inverse() * point;
            }

            _View.Render();

            if (HelperType == HelperTypes.KeyPoint)
            {
                _helperSelected = false;
            }

            return base.On_MouseMove(sender, E);
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (_step > 1)
            {
                return EventResult.NOT_HANDLED;
            }

            if (HelperTypes.KeyPoint == HelperType)
            {
                SelectKeyPoint(E.WindowLoc);
            }

            if (!_annotation.Attached)
            {
                // Attaches to the parent node only when stage 0 will not attach it under a key
                // point's owner: either the scene parent is forced or no key point was hit.
                if ((_forceSceneParent || _keyPointParent == null))
                {
                    _parentNode.Add(_annotation);
                }
            }

            Point3 point = ComputePoint(E);
            if (point.IsValid())
            {
                // _step advances only on a valid point, so clicks that hit nothing leave the stage
                // unchanged.
                switch (_step++)
                {
                case 0:
                    if (_keyPointParent != null)
                    {
                        if (!_forceSceneParent)
                        {
                            IRenderable newParent = _keyPointParent;
                            // Climbs from the key point's owner to the nearest ancestor, itself
                            // included, that is visible in the tree, and attaches the annotation
                            // there.
                            while (!newParent.TreeNodeVisible)
                            {
                                newParent = newParent.Parent;
                            }

                            newParent.Add(_annotation);
                        }

                        _annotation.Target = _selectedKeyPoint;
                        _annotation.Translation = _annotation.Node.Parent.NetMatrix.Inverse() * point;
                        // Stage 1 waits for a second click to place the text away from the
                        // targeted key point.
                        RaiseStageFinished(1);
                    }
                    else
                    {
                        _annotation.Translation = _annotation.Node.Parent.NetMatrix.Inverse() * point;
                        RaiseObjectCreated(_annotation);
                    }

                    if (_View != null)
                    {
                        Base3DConstructWithHelpers.SetPlaneHL_SS(_View, true);
                    }

                    break;

                case 1:
                    // Rebuilds the color from its current value and 1f before reporting creation,
                    // the same step Finish takes.
                    _annotation.Color = new FlexColor(_annotation.Color, 1f);
                    _annotation.Translation = _annotation.Node.Parent.NetMatrix.Inverse() * point;
                    RaiseObjectCreated(_annotation);
                    break;
                }

                if (_View != null)
                {
                    _View.Render();
                }
            }

            return base.OnLMouseUp(sender, E);
        }

        protected override bool CenterPlaneHLSSEnabled
        {
            get
            {
                return false;
            }
        }

        protected override void SetupHLSSFilter(IGraphicsControl view, HelperTypes helperType, System.Collections.Generic.IEnumerable<IRenderable> filterInstanceList, bool enablePlaneAsFace)
        {
            // The parameters are not used; the filter is always built on _View.
            _View.SelectSet.PushSettings();
            _View.SelectSet.FilterType |= SelectionFilterType.Type;
            _View.SelectSet.FilterTypeList = new List<Type>
            {
                typeof(R3DPolycylinderBendChecking),
                typeof(R3DCenterPlanes),
                typeof(CenterPlane),
                typeof(R3DBasePlane),
                typeof(R3DGrid),
                typeof(R3DRadialGrid)
            };
            _View.HighLightSet.PushSettings();
            _View.HighLightSet.FilterType = _View.SelectSet.FilterType;
            // Both sets now hold the same list object, so a later change to it affects selection
            // and highlighting alike.
            _View.HighLightSet.FilterTypeList = _View.SelectSet.FilterTypeList;
            _View.HighLightSet.ColoredSelect = false;
        }

        /// <summary>
        /// Completes the annotation directly: replaces text and font size, rebuilds the color with
        /// 1f, enables highlighting and raises creation.
        /// </summary>
        public void Finish(float fontSize, string Text)
        {
            _annotation.Text = Text;
            _annotation.Font = _annotation.Font.ChangeSize(fontSize);
            _annotation.Color = new FlexColor(_annotation.Color, 1f);
            _annotation.Highlightable = true;
            RaiseObjectCreated(_annotation);
        }
    }
}
