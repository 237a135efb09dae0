#region Using

using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using System;
using System.Linq;
using System.Collections.Generic;

#endregion

namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
    /// ///////////////////////////////////////////////////////////////////////////
    /// =========================================================================
    /// <summary>
    /// Helper for ghost paths. The <see cref="SetUpGhostPaths"/> operation
    /// can be invoked to locally create correspondent path ghosts.
    /// </summary>
    /// <typeparam name="TPathOccurrence">
    /// The type of occurrence that represents a path - presumably, <see cref="OccControlPath" />.
    /// </typeparam>
    /// <typeparam name="TControlPointOccurrence">
    /// The type of occurrence that represents the path's control point - <see cref="OccControlPoint" />.
    /// </typeparam>
    /// <typeparam name="TPathRenderable">
    /// The type of renderable path that is to be wrapped.
    /// </typeparam>
    /// <typeparam name="TControlPointRenderable">
    /// The type of renderable that represents the path's control point.
    /// </typeparam>
    public abstract class GhostPathHelper<TPathOccurrence, TControlPointOccurrence, TPathRenderable, TControlPointRenderable>
        where TPathOccurrence : class
        where TControlPointOccurrence : class
        where TPathRenderable : class, IRenderable
        where TControlPointRenderable : class, IRenderable
    {
        /// ////////////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Const for conversion of percentage point in a path to decimal number.
        /// </summary>
        public const float FromPercentToDecimal = 0.01f;

        /// /////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// A collection of indicies of control points involved from all paths during
        /// ghost points creation.
        /// </summary>
        protected List<int> PrimalPointIndicies;

        /// //////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// A collection of all primal path renderables.
        /// </summary>
        protected List<TPathRenderable> PrimalPathRenderables;

        /// /////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// A collection of all ghost path renderables.
        /// </summary>
        protected List<TPathRenderable> GhostPathRenderables;

        /// //////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// A collection of all ghost control point renderables.
        /// Each control point is represented as a list of renderables.
        /// </summary>
        protected List<List<TControlPointRenderable>> GhostControlPointRenderables;

        /// /////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// A record of the original coordinates of the affected control points.
        /// </summary>
        protected List<Point3> OriginalPositions;

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Collects all paths involved with the given control point.
        /// </summary>
        /// <param name="occControlPoint">
        /// The control point.
        /// </param>
        /// <param name="occControlPaths">
        /// The collection receiving the involved paths.
        /// </param>
        /// <param name="doNotRecurse">
        /// Whether the search should not recurse.
        /// </param>
        public abstract void GetAllPathsInvolved(TControlPointOccurrence occControlPoint, List<TPathOccurrence> occControlPaths, bool doNotRecurse = false);

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Creates the ghosts for the involved paths of the desired control point.
        /// </summary>
        /// <param name="desiredControlPoint">
        /// The control point.
        /// </param>
        /// <param name="involvedPaths">
        /// The involved paths.
        /// </param>
        public abstract void SetUpGhostPaths(TControlPointOccurrence desiredControlPoint, IEnumerable<TPathOccurrence> involvedPaths);

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Creates the ghosts for the involved paths with an additional control point.
        /// </summary>
        /// <param name="additionalControlPointIndex">
        /// Index of the additional control point.
        /// </param>
        /// <param name="additionalControlPointCoordinates">
        /// Coordinates of the additional control point.
        /// </param>
        /// <param name="additionalControlPointInterpolationRadius">
        /// Interpolation radius of the additional control point.
        /// </param>
        /// <param name="sourceCylinder">
        /// The source path renderable.
        /// </param>
        /// <param name="involvedPaths">
        /// The involved paths.
        /// </param>
        public abstract void SetUpGhostPathsWithAdditionalControlPoint(int additionalControlPointIndex, Point3 additionalControlPointCoordinates, float additionalControlPointInterpolationRadius, TPathRenderable sourceCylinder, IEnumerable<TPathOccurrence> involvedPaths);

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Updates the position of the selected point from the mouse event.
        /// </summary>
        /// <param name="e">
        /// The mouse event arguments.
        /// </param>
        /// <param name="shell">
        /// The shell.
        /// </param>
        public abstract void UpdateSelectedPointPosition(FMouseEventArgs e, IRenderable shell);

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Updates the position of the selected point.
        /// </summary>
        /// <param name="currentPosition">
        /// The current position.
        /// </param>
        public abstract void UpdateSelectedPointPosition(Point3 currentPosition);

        /// //////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Updates all ghost control point positions from <see cref="GhostControlPointRenderables" />.
        /// </summary>
        public abstract void UpdateGhostControlPointsPositions();

        #region Abstract Methods

        /// /////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Creates a ghost control path.
        /// </summary>
        /// <param name="radius">
        /// A raduis for this particular path.
        /// </param>
        /// <returns>
        /// A ghost path renderable.
        /// </returns>
        protected abstract TPathRenderable CreateGhostPath(float radius);

        /// /////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Creates a ghost control point.
        /// </summary>
        /// <param name="pointType">
        /// Type of the point - see <see cref="RENDERABLE_TYPE"/>
        /// </param>
        /// <param name="center">
        /// Center of the ghost control point.
        /// </param>
        /// <param name="radius">
        /// Radius of the ghost control point.
        /// </param>
        /// <returns>
        /// A ghost control point renderable.
        /// </returns>
        protected abstract TControlPointRenderable CreateGhostControlPoint(RENDERABLE_TYPE pointType, Point3 center, float radius);

        /// ///////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Find a point on the path in turn determined only with
        /// <see cref="eventArguments"/>' Position property.
        /// </summary>
        /// <param name="eventArguments">
        /// Is specified as an instance of <see cref="FMouseEventArgs"/>.
        /// </param>
        /// <param name="path">
        /// A path.
        /// </param>
        /// <returns>
        /// If found, a valid position that can replace the primal one, or <see cref="Point3.Invalid"/> otherwise.
        /// </returns>
        protected abstract Point3 TryGetPositionOnPath(FMouseEventArgs eventArguments, TPathRenderable path);

        /// //////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Find a point on the control point in turn determined only with
        /// <see cref="eventArguments"/>' Position property.
        /// </summary>
        /// <param name="eventArguments">
        /// Is specified as an instance of <see cref="FMouseEventArgs"/>.
        /// </param>
        /// <param name="controlPoint">
        /// A control point.
        /// </param>
        /// <returns>
        /// If found, a valid position that can replace the primal one, or <see cref="Point3.Invalid"/> otherwise.
        /// </returns>
        protected abstract Point3 TryGetPositionOfControlPointCenter(FMouseEventArgs eventArguments, TControlPointRenderable controlPoint);

        #endregion

        #region Constructors

        /// ///////////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="GhostPathHelper{TPathOccurrence, TControlPointOccurrence, TPathRenderable, TControlPointRenderable}"/> class.
        /// </summary>
        /// <param name="designer">The designer.</param>
        protected GhostPathHelper(FlexDesigner designer)
        {
            // The designer may be null; View then returns null, so no ghost parent is set and
            // later lookups through View stay null instead of throwing.
            this.Designer = designer;

            // ReSharper disable once SuspiciousTypeConversion.Global
            WorkDesk = designer as FlexWorkdesk;

            // View reads the designer's current view at this moment, so the ghost parent is fixed
            // to the view active at construction, not to any view opened later.
            if (View != null)
            {
                this.GhostParent = View.ConstructionControlPathWYSIWYG;
            }

            // Only the ghost lists are created here; PrimalPathRenderables, PrimalPointIndicies
            // and OriginalPositions stay null until a subclass fills them, which is why disposal
            // checks for null.
            GhostPathRenderables = new List<TPathRenderable>();
            GhostControlPointRenderables = new List<List<TControlPointRenderable>>();
        }


        /// ///////////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="GhostPathHelper{TPathOccurrence, TControlPointOccurrence, TPathRenderable, TControlPointRenderable}"/> class.
        /// </summary>
        /// <param name="workdesk">The workdesk.</param>
        protected GhostPathHelper(FlexWorkdesk workdesk)
            : this((FlexDesigner)workdesk)
        {
            // The workdesk overload casts straight to a designer and the base constructor casts it
            // back with "as"; if that second cast yields null, this flag is set and CleanUpGhosts
            // does nothing for the whole lifetime of the helper.
            this.ConstructedForWorkdeskButFailedToReachIt = this.WorkDesk == null;
        }

        #endregion

        #region Construction Constants

        /// //////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the designer for which the helper has been constructed.
        /// </summary>
        protected FlexDesigner Designer { get; private set; }


        /// ////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the workdesk for which the helper has been constructed.
        /// </summary>
        protected FlexWorkdesk WorkDesk { get; private set; }

        #endregion

        #region Properties

        /// ///////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Get the ghost parent.
        /// </summary>
        protected IRenderable GhostParent { get; private set; }


        /// ////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the graphics control.
        /// </summary>
        protected IGraphicsControl View
        {
            get 
            {
                // Guards against a helper built with a null designer, so callers of View get null
                // rather than an exception.
                if (this.Designer == null) 
                {
                    return null;
                }

                return this.Designer.CurrentView; 
            }
        }


        /// /////////////////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets whether this helper was constructed for a workdesk that could not be reached.
        /// </summary>
        protected bool ConstructedForWorkdeskButFailedToReachIt
        {
            get; 
            private set;
        }

        #endregion

        #region Transform Logic

        /// ////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Destroys all of the ghost elements.
        /// </summary>
        public void CleanUpGhosts()
        {
            // A helper whose workdesk could not be reached leaves every ghost in place; callers
            // must not rely on this method to free renderables in that state.
            if (this.ConstructedForWorkdeskButFailedToReachIt)
            {
                return;
            }

            // Primal and ghost path renderables are disposed and the lists cleared, but the lists
            // themselves are kept, so the helper can be set up again after cleanup.
            DisposeRenderableList(this.PrimalPathRenderables);
            DisposeRenderableList(this.GhostPathRenderables);

            if (this.GhostControlPointRenderables != null)
            {
                // Each control point owns a list of renderables, so every inner list is disposed
                // first and then the outer list is emptied.
                this.GhostControlPointRenderables.ForEach(this.DisposeRenderableList);
                this.GhostControlPointRenderables.Clear();
            }
        }


        /// ////////////////////////////////////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the mouse world location.
        /// </summary>
        /// <returns>The <see cref="Point3"/></returns>
        public Point3 GetMouseWorldLocation(FMouseEventArgs eventArguments)
        {
            // Without a workdesk the raw world location is returned unchanged, because the grid
            // size stays invalid and no snapping happens.
            Point3 tempPoint = eventArguments.WorldLoc;
            Point3 gridSize = Point3.Invalid;
            if (WorkDesk != null)
            {
                gridSize = WorkDesk.GetGridSize();

                // A valid clip location wins over the world location; when there is none, the
                // world point is flattened onto the z = 0 plane so it lies on the work plane.
                if (eventArguments.ClipLoc.IsValid())
                {
                    tempPoint = eventArguments.ClipLoc;
                }
                else
                {
                    tempPoint = eventArguments.WorldLoc;
                    tempPoint.z = 0f;
                }
            }
            // A zero grid size would make grid alignment meaningless, so snapping runs only for a
            // valid, non-zero grid.
            if (gridSize.IsValid() && !gridSize.IsZero())
            {
                tempPoint = Math3D.AlignToGrid(tempPoint, gridSize);
            }
            return tempPoint;
        }


        /// ////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// The get current position.
        /// </summary>
        /// <param name="eventArguments">
        /// The event arguments.
        /// </param>
        /// <param name="shell">
        /// The shell.
        /// </param>
        /// <returns>
        /// The <see cref="Point3"/>.
        /// </returns>
        protected Point3 GetCurrentPosition(FMouseEventArgs eventArguments, IRenderable shell)
        {
            // The shell is tried first as a path and then as a control point; the "as" cast passes
            // null when the shell is of the other type, and the abstract lookups must handle that.
            Point3 migrator = this.TryGetPositionOnPath(eventArguments, shell as TPathRenderable);
            bool isGridEnabled = (this.WorkDesk != null) && (this.WorkDesk.WorkdeskData != null) &&
                                 (this.WorkDesk.WorkdeskData.GlobalGrid.Enabled);

            // A hit on a path is used directly only when the global grid is off; with the grid on,
            // the mouse location snapped to the grid replaces the exact path point.
            if (migrator.IsValid())
            {
                if (!isGridEnabled)
                {
                    return migrator;
                }

                return GetMouseWorldLocation(eventArguments);
            }

            // Control point centres are never snapped to the grid, even when the grid is enabled.
            Point3 center = this.TryGetPositionOfControlPointCenter(eventArguments, shell as TControlPointRenderable);
            if (center.IsValid())
            {
                return center;
            }

            // Point3.Invalid tells the caller that the mouse is over neither a path nor a control
            // point.
            return Point3.Invalid;
        }


        /// ////////////////////////////////////////////
        /// -------------------------------------------------------------------------
        /// <summary>
        /// The dispose renderable list.
        /// </summary>
        /// <param name="collection">
        /// The collection.
        /// </param>
        /// <typeparam name="T">generifier
        /// </typeparam>
        protected void DisposeRenderableList<T>(List<T> collection)
            where T : IRenderable
        {
            if (collection == null)
            {
                return;
            }

            // Disposing does not remove elements, so the explicit Clear afterwards stops disposed
            // renderables from being reused or disposed twice.
            collection.ForEach(element =>
            {
                element.Dispose();
            });

            collection.Clear();
        }

        #endregion
    }
}
