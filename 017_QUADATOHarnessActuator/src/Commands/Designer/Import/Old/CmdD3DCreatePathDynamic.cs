using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    /// <summary>
    /// Command to create a dynamic path
    /// </summary>
    public class CmdD3DCreatePathDynamic<T> : CmdD3DBase<T> where T : OccControlPath
    {
        private string _name;
        private FlexColor _color;
        private IEnumerable<OccControlPoint> _points;

        // -------------------------------------------------

        private string[] _pointIDs;
        private float _rad;
        #region convenience constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DCreatePathDynamic&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="wsp">The workspace.</param>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        /// <param name="points">The points.</param>
        /// <param name="radius">The radius.</param>
        public CmdD3DCreatePathDynamic(FlexDesigner wsp, string name, FlexColor color, IEnumerable<OccControlPoint> points, float radius)
            : base(wsp)
        {
            _name = name;
            _color = color;
            _points = points;
            _rad = radius;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DCreatePathDynamic&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="wsp">The WSP.</param>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        /// <param name="pointIDs">The point i ds.</param>
        /// <param name="radius">The radius.</param>
        public CmdD3DCreatePathDynamic(FlexDesigner wsp, string name, FlexColor color, IEnumerable<string> pointIDs, float radius) :
            this(wsp, name, color, new OccControlPoint[0], radius)
        {
            // Points are resolved from the ids only in Execute, so the ids may refer to points
            // that exist by then but not at construction.
            _points = null;
            _pointIDs = pointIDs.EmptyIfNull().ToArray();
        }
        #endregion //convenience constructors
        /// <summary>
        /// Gets the created path.
        /// </summary>
        /// <value>The created path.</value>
        public T CreatedPath
        {
            get { return this.Occurrence; }
        }

        /// <summary>
        /// Gets the created path.
        /// </summary>
        /// <returns></returns>
        public T GetCreatedPath()
        {
            return CreatedPath;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            //Lazy init of points.
            if (_points == null)
                _points = _pointIDs.EmptyIfNull().
                    Select<string, BaseOccurrence>(SelfControler<BaseOccurrence>.FindInstance).
                    OfType<OccControlPoint>().ToArray();

            this.Occurrence = CreatePath(_name, _points, _rad, _color);
            this.CreatedPath.Color = _color;

            this.Redo();

            this.Finish();
        }

        /// <summary>
        /// Reverts the work done by <see cref="Execute"/>.
        /// </summary>
        public override void Undo()
        {
            // Restores the active dimensions saved before Redo replaced or added them.
            ADimHolder.RestoreOld();
            this.CreatedPath.DetachGraphics();
            _organizer.RemoveOccurrence(this.CreatedPath);

            // Control points take their colour and radius from the paths they belong to, so they
            // are refreshed after this path is removed.
            _points.ForEach(cp=>cp.UpdateColorRadius(true));

            base.Undo();
        }

        /// <summary>
        /// Repeats the work done by <see cref="Execute"/> after <see cref="Undo"/> was called.
        /// </summary>
        public override void Redo()
        {
            _organizer.AddOccurrence(this.CreatedPath);
            this.CreatedPath.AttachGraphics(null);
            // The last argument marks ties in the relation; each point keeps the same relation
            // arguments on every redo.
            foreach (var cp in _points)
                Designer.AddOccOccRelation(
                    this.CreatedPath, cp,
                    RelationType.OccPathControlPoint, 0, RelationActionDefaults.ControlPoint,
                    cp is OccTie);

            this.CreatedPath.UpdateCPColorRadius();

            // New dimensions are created only on the first Redo, while NewCount is still zero.
            // Later redos restore that same set, so repeated undo and redo does not pile up
            // duplicates.
            if (ADimHolder.NewCount == 0 && Designer.ActiveDimensionsEnabled(Occurrence)) //may only be used ONCE
                ADimHolder.AddNewAD(ADimHolder.CreateDimensionsForPoints(_points, Occurrence), true);
            else
                ADimHolder.RestoreNew();

            base.Redo();
        }

        /// <summary>
        /// Performs an application-defined action associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            if (_unDone)
                this.CreatedPath.Dispose();

            base.Dispose();
        }

        private T CreatePath(string name, IEnumerable<OccControlPoint> points, float radius, FlexColor col)
        {
            // T needs a public parameterless constructor; the organizer is set afterwards.
            T pathOcc = (T)Activator.CreateInstance(typeof(T));
            pathOcc.ParentOrganizer = _organizer;

            pathOcc.CreateRoot(ParentRenderable);

            pathOcc.Color = col;

            // The tube radius is half the default bundle diameter and is separate from the
            // construction radius passed in.
            pathOcc.CreatePolycylinder((float)Designer.Settings.DefaultBundleDiameter.NumVal * 0.5f, 0, points, false);

            pathOcc.Algorithm = pathOcc.GetAlgorithmByOrganizer();
            pathOcc.Radius_Construction = radius;
            if (pathOcc.Algorithm == PathInterpolationAlg.Rounded)
                pathOcc.InterpolationRadius = pathOcc.DefaultInterpBendRadius;

            // Only an empty name triggers a generated one; a null name is not empty and is
            // assigned as it is.
            if (name != string.Empty) 
                pathOcc.Name = name;
            else 
                pathOcc.Name = FlexProject.CurrentProject.OccurrenceFactory.GenerateOccName(pathOcc);

            return pathOcc;
        }
    }
}
