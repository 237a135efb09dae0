using System;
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
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Renderables;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.Old
{
    /// <summary>
    /// Command to create a dynamic control point
    /// </summary>
    public class CmdD3DCreatePointDynamic<TOcc, TRnd> : CmdD3DBase<TOcc> where TOcc : OccControlPoint where TRnd : R3DControlPoint, new()
    {
        private string _name;
        private Point3 _pos;
        private Vector3 _rot;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DCreatePointDynamic&lt;TOcc, TRnd&gt;"/> class.
        /// </summary>
        /// <param name="wsp">The workspace.</param>
        /// <param name="name">The name.</param>
        /// <param name="pos">The position.</param>
        /// <param name="rot">The rotation.</param>
        public CmdD3DCreatePointDynamic(FlexDesigner wsp, string name, Point3 pos, Vector3 rot)
            : base(wsp)
        {
            _name = name;
            _pos = pos;
            _rot = rot;
        }

        /// <summary>
        /// Gets the control point.
        /// </summary>
        /// <value>The control point.</value>
        public TOcc ControlPoint
        {
            get { return this.Occurrence; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The occurrence is built once in Execute. Redo then adds it to the organizer, so
            // Execute and later redos share one path.
            this.Occurrence = CreatePointOcc(_name, _pos, _rot);

            this.Redo();

            this.Finish();
        }

        /// <summary>
        /// Reverts the work done by <see cref="Execute"/>.
        /// </summary>
        public override void Undo()
        {
            // Graphics are detached before the occurrence leaves the organizer, the reverse of the
            // order in Redo.
            this.ControlPoint.DetachGraphics();
            _organizer.RemoveOccurrence(this.ControlPoint);
            base.Undo();
        }

        /// <summary>
        /// Repeats the work done by <see cref="Execute"/> after <see cref="Undo"/> was called.
        /// </summary>
        public override void Redo()
        {
            _organizer.AddOccurrence(this.ControlPoint);
            this.ControlPoint.AttachGraphics(null);
            base.Redo();
        }

        /// <summary>
        /// Performs an application-defined action associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Once undone, the point is no longer owned by the organizer, so only this command
            // disposes it. A point that is still live stays with the organizer.
            if (_unDone)
                this.ControlPoint.Dispose();

            base.Dispose();
        }

        // without renderable parent
        private TOcc CreatePointOcc(string name, Point3 coords, Vector3 rot)
        {
            // TOcc must have a constructor taking the organizer; otherwise Activator throws at run
            // time.
            TOcc occ = (TOcc)Activator.CreateInstance(typeof(TOcc), _organizer);
            IRenderable activeScene = _organizer.CurrentView.Scene;

            // The renderable is created with radius 0.001 and no parent, yet registered in the
            // scene of the current view.
            occ.AddRenderable(CreatePointRnd(coords, rot, 0.001f, /*parent*/ null), activeScene);

            occ.GraphicLoaded = true;
            occ.AttachGraphics(null);

            occ.Name = name;
            occ.Color = Settings.Common.DefaultColor;

            return occ;
        }

        private TRnd CreatePointRnd(Point3 coords, Vector3 rot, float rad, IRenderable parent)
        {
            TRnd pointRnd = new TRnd();

            // Register is called after InitControlPoint, so the renderable is registered with its
            // coordinates and radius already set.
            pointRnd.InitControlPoint(coords, rad, _graphicsControl);

            pointRnd.Register();

            if (parent != null)
                parent.Add(pointRnd);

            // The rotation is set after the renderable is registered and, when a parent is given,
            // after it is added to it.
            pointRnd.Rotation = rot;
            return pointRnd;
        }
    }
}
