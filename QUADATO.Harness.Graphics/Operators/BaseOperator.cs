using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>An operator created an object (subscribed by the command that runs it).</summary>
    public delegate void OpCreateObjectEventHandler(object sender, OpCreateEventArgs<Renderables.Common.IRenderable> e);

    /// <summary>An operator finished one of its stages.</summary>
    public delegate void OpStageFinishedEventHandler(object sender, OpStageEventArgs e);

    /// <summary>An operator was broken off.</summary>
    public delegate void OpBreak(object sender, EventArgs e);

    /// <summary>A finished stage and the point it was finished at.</summary>
    public class OpStagePointEventArgs : OpStageEventArgs
    {
        public OpStagePointEventArgs(int stageId, Point3 stepPoint) : base(stageId)
        {
            StepPoint = stepPoint;
        }

        public Point3 StepPoint { get; }
    }

    /// <summary>A mouse-like event of a graphics view an operator answers (joystick moves are passed on as these).</summary>
    public delegate EventResult BasicMouseDelegate(object sender, FMouseEventArgs e);

    /// <summary>
    /// A 3D joystick (space mouse) event: how far it is pushed along (<see cref="Position"/>) and
    /// turned about (<see cref="Rotation"/>) its three axes, each -1..1, over the last
    /// <see cref="Period"/> seconds.
    /// </summary>
    public class FJoystickEventArgs : EventArgs
    {
        public FJoystickEventArgs(Vector3 position, Vector3 rotation, float period)
        {
            Position = position;
            Rotation = rotation;
            Period = period;
        }

        public Vector3 Position { get; }

        public Vector3 Rotation { get; }

        /// <summary>Seconds since the previous event.</summary>
        public float Period { get; }
    }

    /// <summary>
    /// An operator working in one graphics view: while attached (<see cref="Attach"/> ..
    /// <see cref="Detach"/>) it gets the view's mouse and key events and answers whether it
    /// handled them. The handlers of this base do nothing and report the event as not handled;
    /// with <c>handleMoveAlways</c> the operator also gets mouse moves while no button is down.
    /// </summary>
    public abstract class BaseOperator : IDisposable
    {
        protected IGraphicsControl _View;

        protected IPropertyReflectionEditor _propertyEditor;

        protected OperatorState _State = OperatorState.Ready;

        /// <summary>The first point, the newest and the one before it (as the derived operators track them).</summary>
        protected Point3 _ptFirst, _ptNew, _ptLast;

        #region the view's mapping between window (-1..1), pixels and world

        protected Point3 WindowToPixel(Point3 window) => _View.WindowToPixel(window);

        protected Point3 WindowToWorld(Point3 window) => _View.WindowToWorld(window);

        protected Point3 WorldToPixel(Point3 world) => _View.WorldToPixel(world);

        protected Point3 WorldToWindow(Point3 world) => _View.WorldToWindow(world);

        protected Point3 PixelToWorld(Point3 pixel) => _View.PixelToWorld(pixel);

        /// <summary>The world point under the pixel on a plane.</summary>
        protected Point3 PixelToWorld(Point3 pixel, MathLib.Plane plane) => _View.PixelToWorld(pixel, plane);

        /// <summary>The world point under the pixel on (nearest to) a ray.</summary>
        protected Point3 PixelToWorld(Point3 pixel, MathLib.Ray ray) => _View.PixelToWorld(pixel, ray);

        #endregion

        public Point3 FirstPoint => _ptFirst;

        public Point3 NewPoint => _ptNew;

        public Point3 LastPoint => _ptLast;

        private readonly bool _handleMoveAlways;

        protected BaseOperator(IGraphicsControl view) : this(view, false) { }

        protected BaseOperator(IGraphicsControl view, bool handleMoveAlways, IPropertyReflectionEditor propertyEditor = null)
        {
            _View = view;
            _handleMoveAlways = handleMoveAlways;
            _propertyEditor = propertyEditor;
        }

        public IGraphicsControl View => _View;

        /// <summary>The operator's view as a window control (null for a view that is none).</summary>
        protected Control _ViewC => _View as Control;

        /// <summary>The operator has a view and was not detached from it.</summary>
        public bool IsAttached => _View != null && _State != OperatorState.Detached;

        /// <summary>True between <see cref="Attach"/> and <see cref="Detach"/>.</summary>
        protected bool Running { get; private set; }

        /// <summary>The operator's name (its class name unless it names itself).</summary>
        public virtual string GetName() => GetType().Name;

        /// <summary>Raised when the operator has created an object.</summary>
        public event OpCreateObjectEventHandler ObjectCreated;

        /// <summary>Raised when the operator has finished a stage (stage 0 when it is done).</summary>
        public event OpStageFinishedEventHandler StageFinished;

        /// <summary>Raised when the operator is broken off.</summary>
        public event OpBreak OperatorBreak;

        public virtual void RaiseObjectCreated(Renderables.Common.IRenderable createdObject) =>
            ObjectCreated?.Invoke(this, new OpCreateEventArgs<Renderables.Common.IRenderable>(createdObject));

        protected void RaiseStageFinished(OpStageEventArgs e) => StageFinished?.Invoke(this, e);

        protected void RaiseStageFinished(int stageId) => RaiseStageFinished(new OpStageEventArgs(stageId));

        /// <summary>Ends the operator: its last stage (0) is finished.</summary>
        protected void RaiseStageFinished() => RaiseStageFinished(0);

        protected void RaiseOperatorBreak() => OperatorBreak?.Invoke(this, EventArgs.Empty);

        /// <summary>Raised when the operator is done (it tells the command that runs it).</summary>
        public event EventHandler OperatorFinished;

        /// <summary>True once the operator has finished (set before <see cref="OperatorFinished"/> is raised; an operator that starts over clears it).</summary>
        protected bool _finished;

        protected virtual void OnOperatorFinished()
        {
            _finished = true;
            OperatorFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Whether the operator takes the view's joystick (3D mouse) moves: <see cref="OnJoystick"/> is called only while true.</summary>
        public bool TrackJoystick { get; set; }

        /// <summary>True once <see cref="Dispose"/> has run.</summary>
        protected bool _Disposed;

        /// <summary>Hooks the operator on its view: the view's mouse and key events reach it from now on.</summary>
        public virtual void Attach()
        {
            if (Running || _View == null)
                return;
            Running = true;
            _State = OperatorState.Running;
            if (_View is GraphicsControl_New gc)
            {
                gc.on_MouseDown += MouseDown;
                gc.on_MouseMove += MouseMove;
                gc.on_MouseUp += MouseUp;
                gc.on_MouseWheel += OnMouseWheel;
            }
            _View.on_KeyDown += KeyDown;
            _View.on_KeyUp += KeyUp;
            _View.on_JoystickMove += JoystickMove;
        }

        /// <summary>Unhooks the operator from its view's events.</summary>
        public virtual void Detach()
        {
            if (!Running)
                return;
            Running = false;
            _State = OperatorState.Detached;
            if (_View is GraphicsControl_New gc)
            {
                gc.on_MouseDown -= MouseDown;
                gc.on_MouseMove -= MouseMove;
                gc.on_MouseUp -= MouseUp;
                gc.on_MouseWheel -= OnMouseWheel;
            }
            if (_View != null)
            {
                _View.on_KeyDown -= KeyDown;
                _View.on_KeyUp -= KeyUp;
                _View.on_JoystickMove -= JoystickMove;
            }
        }

        private EventResult MouseDown(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
                return OnLMouseDown(sender, e);
            if (e.RButton)
                return OnRMouseDown(sender, e);
            return e.MButton ? OnMMouseDown(sender, e) : EventResult.NOT_HANDLED;
        }

        private EventResult MouseMove(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
                return OnLMouseMove(sender, e);
            if (e.MButton)
                return OnMMouseMove(sender, e);
            return _handleMoveAlways || e.RButton ? On_MouseMove(sender, e) : EventResult.NOT_HANDLED;
        }

        private EventResult MouseUp(object sender, FMouseEventArgs e)
        {
            if (e.LButton)
                return OnLMouseUp(sender, e);
            if (e.RButton)
                return OnRMouseUp(sender, e);
            return e.MButton ? OnMMouseUp(sender, e) : EventResult.NOT_HANDLED;
        }

        private EventResult JoystickMove(object sender, FJoystickEventArgs e) =>
            TrackJoystick ? OnJoystick(sender, e) : EventResult.NOT_HANDLED;

        private void KeyDown(object sender, KeyEventArgs e) => OnKeyDown(sender, new FKeyEventArg(e));

        private void KeyUp(object sender, KeyEventArgs e) => OnKeyUp(sender, new FKeyEventArg(e));

        public virtual EventResult OnLMouseDown(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnLMouseMove(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnLMouseUp(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        /// <summary>A mouse move with no left or middle button down (always when the operator handles moves always).</summary>
        public virtual EventResult On_MouseMove(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnRMouseDown(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnRMouseUp(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnMMouseDown(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnMMouseMove(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnMMouseUp(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnMouseWheel(object sender, FMouseEventArgs e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnKeyDown(object sender, FKeyEventArg e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnKeyUp(object sender, FKeyEventArg e) => EventResult.NOT_HANDLED;

        public virtual EventResult OnJoystick(object sender, FJoystickEventArgs e) => EventResult.NOT_HANDLED;

        public virtual void Dispose()
        {
            Detach();
            _View = null;
            _Disposed = true;
        }

        public static void LogVerbose(string message) => Log.WriteVerbose("{0}", message);
    }
}
