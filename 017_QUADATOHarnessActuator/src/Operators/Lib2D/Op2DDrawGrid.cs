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
using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
    //====================================================================================================
    // In this file, the operator Op2DDrawGrid is defined. 
    // It is used to draw a Grid object in the right-angle coordinate.
    //====================================================================================================

    /// <summary>
    /// Interactive Grid_ Constructor
    /// </summary>
    /// <remarks>Draws a grid object defined by three points. ApexPoint1
    /// is the first apex point of the grid. ApexPoint2 is the apex point on which the line based with. ApexPoint3 is the
    /// sigma point to determine where the remaining apex points of the grid lie.</remarks>
    public class Op2DDrawGrid:Base2DDrawWithHelpers
    {
        //Record the current step.
        private int _stage;

        //Store the variables of the process.
        private R2DKeyPoint _kp1;
        private R2DKeyPoint _kp2;
        /// <summary>
        /// Must be created through SetDefaultCounts before the first click; NextStep stage 1 sets
        /// its colour and points without a null check.
        /// </summary>
        private R2DGrid _grid;

        //---------------------------------------------------------------------------
        #region Constructions and Destruction
        //---------------------------------------------------------------------------
        /// <summary>
        /// Constructs a GridConstructor using the specified View.
        /// </summary>
        /// <param name="View">Current GraphicsControl.</param>
        /// <param name="ParentNode">The parent node of current renderable.</param>
        public Op2DDrawGrid(IGraphicsControl View, IRenderable ParentNode)
            : base(View, ParentNode)
        {
        }
        #endregion

        //---------------------------------------------------------------------------
        #region Override Base Operator Methods.
        //---------------------------------------------------------------------------

        /// <summary>
        /// Returns the name of the OP_.
        /// </summary>
        /// <returns>OP_'s name.</returns>
        public override string GetName()
        {
            return "Op2DDrawGrid";
        }

        /// <summary>
        /// Dispose all motivity.
        /// </summary>
        public override void Dispose ()
        {
            _ConstructNode.BeginEdit();
            // Only the key points live in the construct node; the grid was added to the parent
            // node, so it is not removed here.
            if (null!=_kp1)
                _ConstructNode.Remove(_kp1);
            if (null != _kp2)
                _ConstructNode.Remove(_kp2);
            _ConstructNode.EndEdit();
            _View.Render();

            _kp1 = null;
            _kp2 = null;
            _grid = null;

            base.Dispose ();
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
        /// Set ApexPoint1 of the grid.
        /// </summary>
        /// <param name="ApexPoint1">The point of the GridConstructor.</param>
        public void SetApex1(Point3 ApexPoint1)
        {
            NextStep(ApexPoint1);
        }

        /// <summary>
        /// Set ApexPoint2 of the grid.
        /// </summary>
        /// <param name="ApexPoint2">The point coords in the real-coordinate.</param>
        public void SetApex2(Point3 ApexPoint2)
        {
            NextStep(ApexPoint2);
        }

        /// <summary>
        /// Set ApexPoint3 of the grid.
        /// </summary>
        /// <param name="Apex3">The distance of ApexPoint3 in the real-coordinate.</param>
        public void SetApex3(float Apex3)
        {
            Point3 ApexPoint3;
            float dy;
            float dx;

            // Perpendicular to edge 1-2: apex 1 (0,0), apex 2 (5,0) gives dy=0, dx=5, a direction
            // along the y axis.
            dy = _grid.ApexPoint1.Y-_grid.ApexPoint2.Y;
            dx = _grid.ApexPoint2.X-_grid.ApexPoint1.X;
            // ApexPoint3 is placed Apex3 away from apex 2 along that perpendicular, then handled
            // like a third click.
            ApexPoint3 = Math2D.GetRelativePoint(_grid.ApexPoint2, dy, dx,Apex3);
            NextStep(ApexPoint3);
        }

        /// <summary>
        /// Create the grid with the default counts.
        /// </summary>
        /// <param name="Count12">Sets the count of grid 1-2 .</param>
        /// <param name="Count14">Sets the count of grid 1-4 .</param>
        public void SetDefaultCounts(int Count12, int Count14)
        {
            // All apexes start at zero; the first click overwrites them, so this only fixes the
            // counts and creates the object.
            _grid = new R2DGrid(
                Point3.Zero,
                Point3.Zero,
                Point3.Zero,
                Point3.Zero,
                Count12,
                Count14,true);
            _grid.TreeNodeVisible = true;
        }

        /// <summary>
        /// Set Counts of the grid.
        /// </summary>
        /// <param name="Count12">Sets the count of grid 1-2 .</param>
        /// <param name="Count14">Sets the count of grid 1-4 .</param>
        public void SetCounts(int Count12, int Count14)
        {
            // Counts can change while drawing or after; the view is redrawn at once.
            _grid.BeginEdit();
            _grid.Count12 = Count12;
            _grid.Count14 = Count14;
            _grid.EndEdit();
            _View.Render();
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
                    _kp1 = new R2DKeyPoint(lp, null);
                    _ConstructNode.Add(_kp1);
                    // All four apexes collapse onto the first click so the grid starts degenerate
                    // and grows with the mouse.
                    _grid.Color = Color;
                    _grid.BeginEdit();
                    _grid.ApexPoint1 = lp;
                    _grid.ApexPoint2 = lp;
                    _grid.ApexPoint3 = lp;
                    _grid.ApexPoint4 = lp;
                    _grid.EndEdit();
                    // Only when the parent accepts the grid does it become the created object;
                    // otherwise the operator is broken off.
                    if (_ParentNode.Add(_grid))
                    {
                        _CreatedObject = _grid;
                        _View.Render();
                        RaiseStageFinished(1, lp);
                    }
                    else
                    {
                        this.RaiseOperatorBreak();
                    }
                    break;

                case 2:
                    _kp2 = new R2DKeyPoint(lp, null);
                    _ConstructNode.Add(_kp2);
                    _grid.BeginEdit();
                    // Apex 4 stays at apex 1, so until the third click the grid is the flat edge
                    // 1-2.
                    _grid.ApexPoint2 = lp;
                    _grid.ApexPoint3 = lp;
                    _grid.EndEdit();
                    _View.Render();
                    RaiseStageFinished(2, lp);
                    break;

                case 3:
                    // Apex 3 is the cursor projected perpendicular to edge 1-2 at apex 2, apex 4
                    // the same at apex 1, giving a rectangle.
                    Point3 pt = Math2D.Get3rdSquarePoint(_grid.ApexPoint2, _grid.ApexPoint1, lp);
                    Point3 pt2 = Math2D.Get3rdSquarePoint(_grid.ApexPoint1, _grid.ApexPoint2, lp);

                    // Both projections must be valid, otherwise the stage is rolled back and the
                    // next click retries.
                    if (pt.IsValid() && pt2.IsValid())
                    {
                        _grid.BeginEdit();
                        _grid.ApexPoint3 = pt;
                        _grid.ApexPoint4 = pt2;
                        _grid.EndEdit();

                        _ConstructNode.BeginEdit();
                        _ConstructNode.Remove(_kp1);
                        _ConstructNode.Remove(_kp2);
                        _ConstructNode.EndEdit();
                        _View.Render();
                        RaiseObjectCreated(_grid);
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
                    _grid.BeginEdit();
                    // Preview of edge 1-2; apex 4 stays at apex 1.
                    _grid.ApexPoint2 = lp;
                    _grid.ApexPoint3 = lp;
                    _grid.EndEdit();
                    _View.Render();
                    break;

                case 2:
                    Point3 pt = Math2D.Get3rdSquarePoint(_grid.ApexPoint2, _grid.ApexPoint1, lp);
                    Point3 pt2 = Math2D.Get3rdSquarePoint(_grid.ApexPoint1, _grid.ApexPoint2, lp);
                    // The edit bracket always closes, even when no apex changes, so an invalid
                    // projection leaves the last valid preview.
                    _grid.BeginEdit();
                    if (pt.IsValid() && pt2.IsValid())
                    {
                        _grid.ApexPoint3 = pt;
                        _grid.ApexPoint4 = pt2;
                    }
                    _grid.EndEdit();
                    _View.Render();
                    break;
            }
        }
        #endregion
    }
}
