/*
 * Places an image in the 2D scene with two clicks while keeping its aspect ratio. A caller first
 * passes the image through SetSymbol. A left click (or LeftTop) then pins its left-top corner and
 * shows a dashed helper rectangle. Mouse moves stretch the helper and the image together, and a
 * second click (or RightBottom) fixes the opposite corner and reports the object. All three steps
 * advance one shared stage counter, so they must come in that order, and GetImagePositions turns
 * each pointer position into corners that match the image's ratio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using Vector3 = QUADATO.Harness.MathLib.Vector3;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    /// <summary>
    ///   Interactively creates a rectangle with a width and height only
    /// </summary>
    public class Op2DImportImage : Base2DDrawWithHelpers
    {
        /// <summary>
        /// Step counter shared by SetSymbol, NextStep and InnerStep: 1 after SetSymbol, 2 while the
        /// left-top corner is pinned and the size is being dragged, 3 once the image is placed.
        /// </summary>
        private int _stage;
        /// <summary>
        /// Horizontal-to-vertical extent factor used by GetImagePositions, whose corner offsets
        /// satisfy |vx| = _aRatio * |vy|.
        /// </summary>
        private float _aRatio;


        /// <summary>
        /// Key point and dashed rectangle shown between the first and second click; they live in
        /// _ConstructNode and are removed when placement completes or in Dispose.
        /// </summary>
        private R2DKeyPoint _kp;
        private R2DRectangle _hrect;
        private R2DImage _image;

        public Op2DImportImage(IGraphicsControl view, IRenderable parentNode)
            : base(view, parentNode)
        {
            // initial state
            _stage = 0;
        }

        public override string GetName()
        {
            return "Op2DImportImage";
        }

        public override void Dispose()
        {
            // Removes any helpers still showing, for example when the operator closes between the
            // two clicks; the image itself is not removed here, only its reference is dropped.
            _ConstructNode.BeginEdit();

            if (_kp != null) _ConstructNode.Remove(_kp);
            if (_hrect != null) _ConstructNode.Remove(_hrect);

            _ConstructNode.EndEdit();

            _View.Render();

            _kp = null;
            _hrect = null;
            _image = null;

            base.Dispose();
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            //base handle
            base.OnLMouseDown(sender, E);

            NextStep(E.ComputedWorldLoc);

            return EventResult.OK;
        }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            //base handle
            base.On_MouseMove(sender, E);

            InnerStep(E.ComputedWorldLoc);

            return EventResult.OK;
        }

        /// <summary>
        /// Right clicks are swallowed without calling the base handler, so they neither cancel nor
        /// advance the placement.
        /// </summary>
        public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
        {
            return EventResult.OK;
        }

        /// <summary>
        /// Must run before the first click, because stage 2 of NextStep writes to _image; the stage
        /// advances even for null, but then no image is stored and no stage event is raised.
        /// </summary>
        public void SetSymbol(R2DImage image)
        {
            _stage++;
            if (image == null)
            {
                return;
            }

            _CreatedObject = _image = image;

            _aRatio = _image.GetAspectRatio();
            // A ratio of zero would make GetImagePositions divide by zero and a negative one would
            // flip sizes, so a square ratio is used instead.
            if (_aRatio <= 0)
            {
                _aRatio = 1;
            }

            _image.TreeNodeVisible = true;

            RaiseStageFinished(1, Point3.Invalid);

            return;
        }

        /// <summary>
        /// Sizes and places an image without mouse input and without touching _stage or the
        /// helpers: all corners collapse to leftTop, then a pointer position is built to the right
        /// of it.
        /// </summary>
        public void SetImageDynamically(R2DImage image, Point3 leftTop, float width)
        {
            image.BeginEdit();
            image.LeftTop = leftTop;
            image.RightTop = leftTop;
            image.RightBottom = leftTop;
            image.LeftBottom = leftTop;
            image.UseAspectRatio = true;

            _aRatio = image.GetAspectRatio();

            // The small downward Y offset gives vy the sign -1; with vy at zero its sign would be
            // 0 and the height would come out 0. Example: width 4 and ratio 2 give corners 4 wide
            // and 2 high below leftTop.
            var mousePositiion = new Point3(leftTop.X + width, leftTop.Y - 0.01f, leftTop.Z);

            Point3 ap2, ap3, ap4;

            GetImagePositions(mousePositiion, leftTop,
                              out ap2, out ap3, out ap4);

            image.LeftTop = leftTop;
            image.RightTop = ap2;
            image.RightBottom = ap3;
            image.LeftBottom = ap4;

            image.EndEdit();

            _image = image;
        }

        /// <summary>
        /// Programmatic equivalents of the two clicks; they share the click counter, so LeftTop
        /// must come first and each call counts as one click.
        /// </summary>
        public void LeftTop(Point3 leftTop)
        {
            NextStep(leftTop);
        }

        public void RightBottom(Point3 rightBottom)
        {
            NextStep(rightBottom);
        }

        private void NextStep(Point3 lp)
        {
            switch (++_stage)
            {
                case 2: //assume valid position (lefttop), set helper nodes, create image node at according place
					// The helpers and the image all start collapsed to the click point; the
					// helper's ApexPoint1 keeps that point as the anchor for the later steps.
					_kp = new R2DKeyPoint(lp, null);
                    _hrect = new R2DRectangle(lp, lp, lp, lp, CONSTRUCT_WIDTH, LPattern.Dashes, FlexColor.Gray40, false);

                    _ConstructNode.BeginEdit();
                    _ConstructNode.Add(_kp);
                    _ConstructNode.Add(_hrect);
                    _ConstructNode.EndEdit();

                    _image.BeginEdit();
                    _image.LeftTop = lp;
                    _image.RightTop = lp;
                    _image.RightBottom = lp;
                    _image.LeftBottom = lp;
                    _image.UseAspectRatio = true;
                    _image.EndEdit();

                    _View.Render();

	                RaiseStageFinished(2, lp);
                    break;  
              
                case 3:
                    // The anchor is read from the helper rather than from _image, so stage 2 must
                    // have run.
                    var ap1 = _hrect.ApexPoint1;

                    Point3 ap2, ap3, ap4;

                    GetImagePositions(lp, ap1,
                                      out ap2, out ap3, out ap4);

                    // If any corner comes back invalid, the helpers stay and the counter is rolled
                    // back, so the next click retries this stage.
                    if (ap2.IsValid() && ap3.IsValid() && ap4.IsValid())
                    {
                        _ConstructNode.BeginEdit();
                        _ConstructNode.Remove(_kp);
                        _ConstructNode.Remove(_hrect);
                        _ConstructNode.EndEdit();

                        _image.BeginEdit();
                        _image.RightTop = ap2;
                        _image.RightBottom = ap3;
                        _image.LeftBottom = ap4;
                        _image.EndEdit();

                        _View.Render();

                        RaiseObjectCreated(_image);
                    }
                    else
                    {
                        //go one step back
                        _stage--;
                    }

                    break;
            }
        }

        /// <summary>
        /// Runs on every mouse move but acts only in stage 2, rubber-banding the helper and the
        /// image to the pointer.
        /// </summary>
        private void InnerStep(Point3 lp)
        {
            switch (_stage)
            {
                case 2: //hrect show helper          
                    var ap1 = _hrect.ApexPoint1;

                    Point3 ap2, ap3, ap4;

                    GetImagePositions(lp, ap1,
                                      out ap2, out ap3, out ap4);

                    _hrect.BeginEdit();
                    _hrect.ApexPoint2 = ap2;
                    _hrect.ApexPoint3 = ap3;
                    _hrect.ApexPoint4 = ap4;
                    _hrect.EndEdit();

                    _image.BeginEdit();
                    _image.RightTop = ap2;
                    _image.RightBottom = ap3;
                    _image.LeftBottom = ap4;
                    _image.EndEdit();

                    _View.Render();

                    break;
            }
        }

        /// <summary>
        /// The vector v runs from the anchor ap1 to the pointer; the shorter axis is recomputed
        /// from the longer one through _aRatio, and each axis keeps its own direction.
        /// </summary>
        private void GetImagePositions(Point3 mouse, Point3 ap1,
                                       out Point3 ap2, out Point3 ap3, out Point3 ap4)
        {
            Vector3 v = new Vector3(ap1, mouse);

            //compute rectangle apex points.. 
            var vx = v.DotProduct(Vector3.UnitX);
            var vy = v.DotProduct(Vector3.UnitY);

            var sx = Math.Sign(vx); //sign x
            var sy = Math.Sign(vy); //sign y

            //which side is longer - magic to image aspect ratio
            if (sx*vx > _aRatio*sy*vy)
            {
                //array width longer
                vy = sy*sx*vx/_aRatio;
            }
            else
            {
                // Example with _aRatio 2 and anchor (0,0): pointer (10,-3) has |vx| 10 > 6, so the
                // first branch sets vy to -5; pointer (2,-3) lands here and sets vx to 6. If vy is
                // 0, sy is 0 and the result has zero height.
                vx = sx*sy*vy*_aRatio;
            }

            // ap3 is the corner opposite the anchor; ap2 and ap4 share an X or a Y with it and get
            // Z 0, while ap3 keeps ap1's Z.
            ap3 = ap1 + new Point3(vx, vy, 0);
            ap2 = new Point3(ap3.X, ap1.Y, 0);
            ap4 = new Point3(ap1.X, ap3.Y, 0);
        }
    }
}
