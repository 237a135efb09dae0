using System;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    //=================================================================================================
    //
    //  In this file, the operators Op2DDrawEllipseByR and Op2DDrawEllipseBy3 are defined.
    //
    //=================================================================================================
   
    /// <summary>
    /// Interactive Ellipse Constructor(By Three Points).
    /// </summary>
    /// <remarks> Records the coordinates of the ellipse. First to determine the CenterPoint, 
    /// then determine the MajorAxisPoint, eventually determine the MinorAxisPoint.</remarks>
    public class Op2DDrawEllipseByR : Base2DDrawWithHelpers
    {
        //Record the current step.
        private int _stage;

        //Store the variables of the process.
        private R2DKeyPoint _kpcenter;
        /// <summary>
        /// Set on the second click; InnerStep stage 2 and NextStep stage 3 read its Center, so
        /// neither may run before it exists.
        /// </summary>
        private R2DKeyPoint _kpmajor;
        /// <summary>
        /// Dashed helper through the centre; both ends stay mirror images about the centre, so it
        /// always spans the full major axis.
        /// </summary>
        private R2DLine _hlinemajor;
        private R2DLine _hlineminor;
        /// <summary>
        /// Created on the second click and added to the parent node then, so the user sees it while
        /// the third point is chosen.
        /// </summary>
        private R2DEllipse _ellipse;

        /// <summary>
        /// Constructs a EllipseConstructor using the specified View.
        /// </summary>
        /// <param name="View">Current GraphicsControl.</param>
        /// <param name="ParentNode">Add the ellipse to the specified renderable.</param>
        public Op2DDrawEllipseByR(IGraphicsControl View, IRenderable ParentNode)
            : base(View, ParentNode)
		{
		}

        //---------------------------------------------------------------------------
        #region Override Base Operator Methods.
        //---------------------------------------------------------------------------

        /// <summary>
        /// Returns the name of the OP_.
        /// </summary>
        /// <returns>OP_'s name.</returns>
        public override string GetName()
        {
            return "Op2DDrawEllipseByR";
        }

        /// <summary>
        /// Dispose all motivity.
        /// </summary>
        public override void Dispose()
        {
            // Any field may still be null if the operator is dropped before all clicks, so each
            // removal is guarded; batching them keeps the view from redrawing per removal.
            _ConstructNode.BeginEdit();
            if (null != _kpcenter)
                _ConstructNode.Remove(_kpcenter);
            if (null != _kpmajor)
                _ConstructNode.Remove(_kpmajor);
            if (null != _hlinemajor)
                _ConstructNode.Remove(_hlinemajor);
            if (null != _hlineminor)
                _ConstructNode.Remove(_hlineminor);
            _ConstructNode.EndEdit();
            _View.Render();

            // Clearing the references lets a later InnerStep or NextStep fail visibly instead of
            // editing helpers that are no longer in the construct node.
            _kpcenter = null;
            _kpmajor = null;
            _hlinemajor = null;
            _hlineminor = null;
            _ellipse = null;

            base.Dispose();
        }

        /// <summary>
        /// Left mouse down event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult OnLMouseDown(Object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown (sender, E);
            // The click position is passed on unchanged; the stage counter inside NextStep decides
            // what it means.
            NextStep(E.ComputedWorldLoc);

            return EventResult.OK;//No constrains needed.
        }

        /// <summary>
        /// On mouse move event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult On_MouseMove(Object sender, FMouseEventArgs E)
        {
            base.On_MouseMove (sender, E);
            // Mouse moves only update previews; they never advance the stage.
            InnerStep(E.ComputedWorldLoc);

            return EventResult.OK;//No constrains needed.
        }

        /// <summary>
        /// Right mouse down event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult OnRMouseDown(Object sender, FMouseEventArgs E)
        {
            // Right click is swallowed without cancelling or stepping back.
            return EventResult.OK;//No constrains needed.
        }


		#endregion

        //---------------------------------------------------------------------------
        #region Public interference methods for debug macro_ and script language .
        //---------------------------------------------------------------------------

        /// <summary>
        /// Runs the next step with the point lp.
        /// </summary>
        /// <param name="lp">The point of the next step.</param>
        public void NextStepDynamic(Point3 lp)
        {
            NextStep(lp);
        }

        /// <summary>
        /// Set the CenterPoint of the ellipse directly.
        /// </summary>
        /// <param name="CenterPoint">Pass in the position value.</param>
        public void SetCenter(Point3 CenterPoint)
        {
            // SetCenter, SetMajor and NextStepDynamic all just advance the stage, so a script must
            // call them in click order; calling SetMajor first would place the centre instead.
            NextStep(CenterPoint);

        }

        /// <summary>
        /// Set MajorPoint1 of the ellipse directly.
        /// </summary>
        /// <param name="MajorAxisPoint">Pass in the position value.</param>
        public void SetMajor(Point3 MajorAxisPoint)
        {
            NextStep(MajorAxisPoint);
        }

        /// <summary>
        /// Set the MinorAxis for the ellipse using a distance value.
        /// </summary>
        /// <param name="MinorAxis">The minor axis value in the real-coordinate.</param>
        public void SetMinor(float MinorAxis)
        {
            // Only valid once stage 2 is done, since it reads _ellipse, which is null before the
            // second step.
            Point3 MinorAxisPoint;
            float dy;
            float dx;

            // (dx, dy) here is the major axis turned by a quarter turn: with centre (0,0) and
            // major point (4,0) it gives dy=0, dx=-4, a direction along the y axis.
            dy = _ellipse.Major.Y-_ellipse.Center.Y;
            dx = _ellipse.Center.X-_ellipse.Major.X;
            // The minor point is placed MinorAxis away from the centre along that perpendicular,
            // then handled like a third click.
            MinorAxisPoint = Math2D.GetRelativePoint(_ellipse.Center, dy, dx,MinorAxis);
            NextStep(MinorAxisPoint);
        }
		#endregion

        //------------------------------------------------------------------------
        #region Actual functions to run after each step between mouse taps.
        //------------------------------------------------------------------------
        private void NextStep(Point3 lp)
        {
            // The stage is incremented before the switch, so the first call runs case 1; values
            // above 3 match no case and further clicks do nothing.
            switch(++_stage)
            {
                case 1:
                    //save startpoint.
                    _kpcenter=new R2DKeyPoint(lp,null);
                    // Starts with zero length at the centre; mouse moves then stretch it.
                    _hlinemajor = new R2DLine(
                        lp, lp,
                        CONSTRUCT_WIDTH,
                        LPattern.Solid,
                        FlexColor.Gray40,
                        false);
                    // Marks the helper as construction geometry rather than a drawable result.
                    _hlinemajor.MortifyRenderable(true);
                    _ConstructNode.BeginEdit();
                    _ConstructNode.Add (_kpcenter);
                    _ConstructNode.Add(_hlinemajor);
                    _ConstructNode.EndEdit();
                    _View.Render();
                    RaiseStageFinished(1, lp);
                    break;

                case 2:
                    _kpmajor = new R2DKeyPoint(lp, null);
                    // The minor helper also starts collapsed at the centre until the mouse moves.
                    _hlineminor = new R2DLine(_kpcenter.Center, _kpcenter.Center,
                        CONSTRUCT_WIDTH,
                        LPattern.Solid,
                        FlexColor.Gray40,
                        false);
                    _hlineminor.MortifyRenderable(true);
                    // The minor point starts equal to the major point until the third point is
                    // known.
                    _ellipse=new R2DEllipse(_kpcenter.Center,lp, lp,true);
                    _ellipse.Color=Color;
                    _ellipse.TreeNodeVisible=true;

                    _hlinemajor.BeginEdit();
                    _hlinemajor.StartPoint = lp;
                    // End point is the major point mirrored through the centre: centre (1,1),
                    // major (4,1) gives (-2,1).
                    _hlinemajor.EndPoint = new Point3(
                        2 * _kpcenter.Center.X - lp.X,
                        2 * _kpcenter.Center.Y - lp.Y,
                        0);
                    _hlinemajor.EndEdit();
                    _ConstructNode.BeginEdit();
                    _ConstructNode.Add(_kpmajor);
                    _ConstructNode.Add(_hlineminor);
                    _ConstructNode.EndEdit();
                    // Only when the parent accepts the ellipse is it recorded as the created
                    // object; otherwise the operator is broken off.
                    if (_ParentNode.Add(_ellipse))
                    {
                        _CreatedObject=_ellipse;
                        _View.Render();
                            RaiseStageFinished(2, lp);
                    }
                    else
                    {
                        RaiseOperatorBreak();
                    }
                    break;

                case 3:
                    // The third click is projected onto the line through the centre perpendicular
                    // to the major axis; an invalid result, e.g. no usable projection, keeps the
                    // user in stage 2.
                    lp=Math2D.Get3rdSquarePoint(this._kpcenter.Center,this._kpmajor.Center,lp);
                    if (lp.IsValid())
                    {
                        _ellipse.Minor=lp;
                        _ConstructNode.BeginEdit();
                        // On success the helpers and key points are removed, but the ellipse stays
                        // in the parent node.
                        _ConstructNode.Remove(_kpcenter);
                        _ConstructNode.Remove(_kpmajor);
                        _ConstructNode.Remove(_hlinemajor);
                        _ConstructNode.Remove(_hlineminor);
                        _ConstructNode.EndEdit();
                        _View.Render();
                        RaiseObjectCreated(_ellipse);
                    }
                    else
                        _stage--;//Back to the previous step.
                    break;
            }
        }
		#endregion

        //------------------------------------------------------------------------
        #region Dynamic drawing functions.
        //------------------------------------------------------------------------
        private void InnerStep(Point3 lp)
        {
            switch(_stage)
            {
                case 1:
                    _hlinemajor.BeginEdit();
                    _hlinemajor.StartPoint = lp;
                    // Same mirroring as in NextStep, so the preview matches what the second click
                    // will fix.
                    _hlinemajor.EndPoint = new Point3(
                        2 * _kpcenter.Center.X - lp.X,
                        2 * _kpcenter.Center.Y - lp.Y,
                        0);
                    _hlinemajor.EndEdit();
                    _View.Render();
                    break;

                case 2:
                    // Same projection as the final click, so the preview equals the result.
                    lp=Math2D.Get3rdSquarePoint(this._kpcenter.Center,this._kpmajor.Center,lp);
                    if (lp.IsValid())
                    {
                        _hlineminor.BeginEdit();
                        _hlineminor.StartPoint = lp;
                        // Mirrors the projected minor point through the centre so the helper spans
                        // the whole minor axis.
                        _hlineminor.EndPoint = new Point3(
                            2 * _kpcenter.Center.X - lp.X,
                            2 * _kpcenter.Center.Y - lp.Y,
                            0);
                        _hlineminor.EndEdit();
                        _ellipse.Minor = lp;
                        _View.Render();
                    }
                    break;
            }
        }
		#endregion
    }
   
    /// <summary>
    /// Interactive Ellipse Constructor(By Three Points).
    /// </summary>
    /// <remarks> Records the coordinates of the ellipse. First to determine the MajorPoint1, then determine 
    /// the MajorPoint2, eventually determine the MinorAxisPoint.</remarks>
    public class Op2DDrawEllipseBy3 : Base2DDrawWithHelpers
    {
        //Record the current step.
        private int _stage;

        //Store the variables of the process.
        private R2DKeyPoint _kpmajor1;
        /// <summary>
        /// Second major-axis end; the ellipse centre is the midpoint of the two ends.
        /// </summary>
        private R2DKeyPoint _kpmajor2;
        private R2DLine _hlinemajor;
        private R2DLine _hlineminor;
        private R2DEllipse _ellipse;

        /// <summary>
        /// Constructs a EllipseConstructor using the specified View.
        /// </summary>
        /// <param name="View">Current GraphicsControl.</param>
        /// <param name="ParentNode">Add the ellipse to the specified renderable.</param>
        public Op2DDrawEllipseBy3(IGraphicsControl View, IRenderable ParentNode)
            : base(View, ParentNode)
		{
		}

        //---------------------------------------------------------------------------
        #region Override Base Operator Methods.
        //---------------------------------------------------------------------------

        /// <summary>
        /// Returns the name of the OP_.
        /// </summary>
        /// <returns>OP_'s name.</returns>
        public override string GetName()
        {
            // This name differs in prefix from the class name; callers matching on it must use it
            // as written.
            return "OpDrawEllipseBy3";
        }

        /// <summary>
        /// Dispose all motivity.
        /// </summary>
        public override void Dispose()
        {
            _ConstructNode.BeginEdit();
            if (null != _kpmajor1)
                _ConstructNode.Remove(_kpmajor1);
            if (null != _kpmajor2)
                _ConstructNode.Remove(_kpmajor2);
            if (null != _hlinemajor)
                _ConstructNode.Remove(_hlinemajor);
            if (null != _hlineminor)
                _ConstructNode.Remove(_hlineminor);
            _ConstructNode.EndEdit();
            _View.Render();

            _kpmajor1 = null;
            _kpmajor2 = null;
            _hlinemajor = null;
            _hlineminor = null;
            _ellipse = null;

            base.Dispose();
        }

        /// <summary>
        /// Left mouse down event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult OnLMouseDown(Object sender, FMouseEventArgs E)
        {
            base.OnLMouseDown (sender, E);
            NextStep(E.ComputedWorldLoc);

            return EventResult.OK;//No constrains needed.
        }

        /// <summary>
        /// On mouse move event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult On_MouseMove(Object sender, FMouseEventArgs E)
        {
            base.On_MouseMove (sender, E);
            InnerStep(E.ComputedWorldLoc);

            return EventResult.OK;//No constrains needed.
        }

        /// <summary>
        /// Right mouse down event handler.
        /// </summary>
        /// <param name="sender">The sender of the event(Normally a GraphicsControl object).</param>
        /// <param name="E">Mouse Event arg (contains location of the mouse).</param>
        /// <returns>Done whether to keep on dispatch an receive events from the event chain</returns>
        public override EventResult OnRMouseDown(Object sender, FMouseEventArgs E)
        {
            return EventResult.OK;//No constrains needed.
        }


		#endregion

        //---------------------------------------------------------------------------
        #region Public interference methods for debug macro_ and script language .
        //---------------------------------------------------------------------------

        /// <summary>
        /// Runs the next step with the point lp.
        /// </summary>
        /// <param name="lp">The point of the next step.</param>
        public void NextStepDynamic(Point3 lp)
        {
            NextStep(lp);
        }

        /// <summary>
        /// Set MajorPoint1 of the ellipse directly.
        /// </summary>
        /// <param name="MajorPoint1">Pass in the position value.</param>
        public void SetMajor1(Point3 MajorPoint1)
        {
            NextStep(MajorPoint1);
        }

        /// <summary>
        /// Set MajorPoint2 of the ellipse directly.
        /// </summary>
        /// <param name="MajorPoint2">Pass in the position value.</param>
        public void SetMajor2(Point3 MajorPoint2)
        {
            NextStep(MajorPoint2);
        }

        /// <summary>
        /// Set the MinorAxis for the ellipse using a distance value.
        /// </summary>
        /// <param name="MinorAxis">The minor axis value in the real-coordinate.</param>
        public void SetMinor(float MinorAxis)
        {
            Point3 MinorAxisPoint;
            float dy;
            float dx;

            dy = _ellipse.Major.Y-_ellipse.Center.Y;
            dx = _ellipse.Center.X-_ellipse.Major.X;
            MinorAxisPoint = Math2D.GetRelativePoint(_ellipse.Center, dy, dx,MinorAxis);
            NextStep(MinorAxisPoint);
        }
		#endregion

        //------------------------------------------------------------------------
        #region Actual functions to run after each step between mouse taps.
        //------------------------------------------------------------------------
        private void NextStep(Point3 lp)
        {
            switch(++_stage)
            {
                case 1:
                    //save startpoint.
                    _kpmajor1=new R2DKeyPoint(lp,null);
                    _hlinemajor = new R2DLine(
                        lp, lp,
                        CONSTRUCT_WIDTH,
                        LPattern.Solid,
                        FlexColor.Gray40,
                        false);
                    _hlinemajor.MortifyRenderable(true);
                    _ConstructNode.BeginEdit();
                    _ConstructNode.Add (_kpmajor1);
                    _ConstructNode.Add(_hlinemajor);
                    _ConstructNode.EndEdit();
                    _View.Render();
                    RaiseStageFinished(1, lp);
                    break;

                case 2:
                    _kpmajor2 = new R2DKeyPoint(lp, null);
                    // The centre is derived here, not clicked: ends (0,0) and (6,2) give (3,1).
                    Point3 center=Math2D.GetCenterPoint(_kpmajor1.Center,lp);
                    _hlineminor = new R2DLine(
                        center, center,
                        CONSTRUCT_WIDTH,
                        LPattern.Solid,
                        FlexColor.Gray40,
                        false);
                    _hlineminor.MortifyRenderable(true);
                    // The second end is passed as the major point; the first end is only implied
                    // by symmetry about the centre.
                    _ellipse=new R2DEllipse(center,lp, lp,true);
                    _ellipse.Color=Color;
                    _ellipse.TreeNodeVisible=true;

                    // Single property set without BeginEdit/EndEdit, unlike the ByR variant.
                    _hlinemajor.EndPoint = lp;
                    _ConstructNode.BeginEdit();
                    _ConstructNode.Add(_kpmajor2);
                    _ConstructNode.Add(_hlineminor);
                    _ConstructNode.EndEdit();
                    if (_ParentNode.Add(_ellipse))
                    {
                        _CreatedObject=_ellipse;
                        _View.Render();
                        RaiseStageFinished(2, lp);
                    }
                    else
                    {
                        RaiseOperatorBreak();
                    }
                    break;

                case 3:
                    // Projection uses the derived centre and the second end; an invalid result
                    // keeps stage 2 for another try.
                    lp=Math2D.Get3rdSquarePoint(this._ellipse.Center,this._kpmajor2.Center,lp);
                    if (lp.IsValid())
                    {
                        _ellipse.Minor=lp;
                        _ConstructNode.BeginEdit();
                        _ConstructNode.Remove(_kpmajor1);
                        _ConstructNode.Remove(_kpmajor2);
                        _ConstructNode.Remove(_hlinemajor);
                        _ConstructNode.Remove(_hlineminor);
                        _ConstructNode.EndEdit();
                        _View.Render();
                        RaiseObjectCreated(_ellipse);
                    }
                    else
                        _stage--;//Back to the previous step.
                    break;
            }
        }
		#endregion

        //------------------------------------------------------------------------
        #region Dynamic drawing functions.
        //------------------------------------------------------------------------
        private void InnerStep(Point3 lp)
        {
            switch(_stage)
            {
                case 1:
                    // In stage 1 the helper only stretches from the first end to the cursor; no
                    // mirroring, since the first point is an end, not the centre.
                    _hlinemajor.EndPoint = lp;
                    _View.Render();
                    break;

                case 2:
                    lp=Math2D.Get3rdSquarePoint(this._ellipse.Center,this._kpmajor2.Center,lp);
                    if (lp.IsValid())
                    {
                        _hlineminor.BeginEdit();
                        _hlineminor.StartPoint = lp;
                        // Mirrors the projected point through the derived centre to show the full
                        // minor axis.
                        _hlineminor.EndPoint = new Point3(
                            2 * _ellipse.Center.X - lp.X,
                            2 * _ellipse.Center.Y - lp.Y,
                            0);
                        _hlineminor.EndEdit();
                        _ellipse.Minor = lp;
                        _View.Render();
                    }
                    break;
            }
        }
		#endregion
    }
}
