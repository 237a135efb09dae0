using System;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Operators
{
    /// <summary>
    /// A mouse event in a graphics view, with the mouse place in pixels, in window coordinates
    /// (-1..1, Y up), on the camera's target plane in world space, and the modifier keys.
    /// </summary>
    public class FMouseEventArgs : EventArgs
    {
        /// <summary>A mouse event at the current mouse position of the view.</summary>
        public FMouseEventArgs(IGraphicsControl view)
            : this(new MouseEventArgs(Control.MouseButtons, 0, CursorIn(view).X, CursorIn(view).Y, 0), view)
        {
        }

        public FMouseEventArgs(MouseEventArgs e, IGraphicsControl view)
        {
            View = view;
            Button = e.Button;
            Clicks = e.Clicks;
            Delta = e.Delta;
            PixelLoc = new Point3(e.X, e.Y, 0);
            float w = Math.Max(1, view?.Width ?? 1), h = Math.Max(1, view?.Height ?? 1);
            WindowLoc = new Point3(2f * e.X / w - 1f, 1f - 2f * e.Y / h, 0f);
            ClipLoc = Point3.Invalid;
            WorldLoc = view != null ? view.WindowToWorld(WindowLoc) : Point3.Invalid;
            ComputedWorldLoc = WorldLoc;
            var keys = Control.ModifierKeys;
            CTRL = (keys & Keys.Control) != 0;
            SHIFT = (keys & Keys.Shift) != 0;
            ALT = (keys & Keys.Alt) != 0;
        }

        private static System.Drawing.Point CursorIn(IGraphicsControl view)
        {
            return view is Control c ? c.PointToClient(Cursor.Position) : Cursor.Position;
        }

        public IGraphicsControl View { get; }

        public MouseButtons Button { get; }

        public int Clicks { get; }

        public int Delta { get; set; }

        public Point3 PixelLoc { get; set; }

        public Point3 WindowLoc { get; set; }

        /// <summary>The place on the active clip plane, Invalid while none is set.</summary>
        public Point3 ClipLoc { get; set; }

        public Point3 WorldLoc { get; set; }

        /// <summary>The world place after snapping (grid, key points); the world place until set.</summary>
        public Point3 ComputedWorldLoc { get; set; }

        public bool CTRL { get; set; }

        public bool SHIFT { get; set; }

        public bool ALT { get; set; }

        public bool LButton => (Button & MouseButtons.Left) != 0;

        public bool MButton => (Button & MouseButtons.Middle) != 0;

        public bool RButton => (Button & MouseButtons.Right) != 0;
    }

    /// <summary>A key event in a graphics view, with the mouse place at the time.</summary>
    public class FKeyEventArg : EventArgs
    {
        public FKeyEventArg(KeyEventArgs e) : this(e, null) { }

        /// <summary>A key event for <paramref name="key"/> (a key found held, with no window event).</summary>
        public FKeyEventArg(Keys key) : this(new KeyEventArgs(key), null) { }

        public FKeyEventArg(KeyEventArgs e, IGraphicsControl view)
        {
            KeyCode = e.KeyCode;
            KeyData = e.KeyData;
            CTRL = e.Control;
            SHIFT = e.Shift;
            if (view != null)
            {
                var m = new FMouseEventArgs(view);
                PixelLoc = m.PixelLoc;
                WindowLoc = m.WindowLoc;
                WorldLoc = m.WorldLoc;
            }
            else
            {
                PixelLoc = WindowLoc = WorldLoc = Point3.Invalid;
            }
            ClipLoc = Point3.Invalid;
        }

        public Keys KeyCode { get; }

        public Keys KeyData { get; }

        public bool CTRL { get; }

        public bool SHIFT { get; }

        public Point3 PixelLoc { get; set; }

        public Point3 WindowLoc { get; set; }

        public Point3 WorldLoc { get; set; }

        public Point3 ClipLoc { get; set; }
    }

    /// <summary>An operator finished a stage (numbered from 0).</summary>
    public class OpStageEventArgs : EventArgs
    {
        public OpStageEventArgs(int stageId)
        {
            StageID = stageId;
        }

        public int StageID { get; set; }

        public object CreatedObject { get; set; }

        public string BundleID { get; set; }

        /// <summary>The occurrence the stage picked (occurrences live above this layer).</summary>
        public dynamic SelectedOcc { get; set; }
    }

    /// <summary>
    /// An operator created (or is about to drop) an object. Subscribers may clear
    /// <see cref="SelectedOcc"/> to veto what the operator picked.
    /// </summary>
    public class OpCreateEventArgs : EventArgs
    {
        public OpCreateEventArgs() { }

        public OpCreateEventArgs(object createdObject)
        {
            CreatedObject = createdObject;
        }

        public object CreatedObject { get; set; }

        /// <summary>The occurrence the operator picked (occurrences live above this layer).</summary>
        public dynamic SelectedOcc { get; set; }

        public int StageID { get; set; }
    }

    public class OpCreateEventArgs<T> : OpCreateEventArgs
    {
        public OpCreateEventArgs(T createdObject) : base(createdObject) { }

        public new T CreatedObject
        {
            get => (T)base.CreatedObject;
            set => base.CreatedObject = value;
        }
    }
}
