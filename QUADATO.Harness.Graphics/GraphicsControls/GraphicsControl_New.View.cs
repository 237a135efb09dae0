// Graphics control base (continued): picking into the selection, the helper layers and 2D
// manipulators that operators and commands reach through IGraphicsControl. Written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>A joystick (3D mouse) event of a view.</summary>
    public delegate EventResult FJoystickEventHandler(object sender, FJoystickEventArgs e);

    public partial class GraphicsControl_New
    {
        private HELPER_TYPE _helperType = HELPER_TYPE.Free;

        /// <summary>Joystick (3D mouse) moves over the view.</summary>
        public event FJoystickEventHandler on_JoystickMove;

        /// <summary>Raises <see cref="on_JoystickMove"/> (a plug-in's device reports its moves here).</summary>
        protected virtual void OnJoystickMove(FJoystickEventArgs e) => on_JoystickMove?.Invoke(this, e);

        /// <summary>Lines that link 2D renderables (e.g. a symbol to its table).</summary>
        public RenderableRoot LinkLines { get; private set; }

        /// <summary>Volumes drawn while a construction is in progress (e.g. highlighted path segments).</summary>
        public RenderableRoot ConstructionVolumes { get; private set; }

        /// <summary>Control paths of a construction drawn as they will look.</summary>
        public RenderableRoot ConstructionControlPathWYSIWYG { get; private set; }

        /// <summary>Renderables placed in window space that keep their size on screen (e.g. dimension labels).</summary>
        public RenderableRoot WindowSpaceUniform { get; private set; }

        public Renderables.Nailboard.R2DLocalRotateGrid LocalRotateGrid { get; } = new Renderables.Nailboard.R2DLocalRotateGrid();

        public Renderables.Nailboard.R2DAnchorRotate AnchorRotate2DManipulator { get; set; }

        public Renderables.Nailboard.R2DAnchorShrink AnchorShrink2DManipulator { get; set; }

        public R2DRotateManipulator Rotation2DManipulator { get; set; }

        public R2DTranslateManipulator Translate2DManipulator { get; set; }

        public R2DScaleManipulator Scale2DManipulator { get; set; }

        public event GrphCtrl2DHelperChanged HelperChanged;

        /// <summary>The drawing helper in use (free, orthogonal, ...); a change is reported through <see cref="HelperChanged"/>.</summary>
        public HELPER_TYPE HelperType
        {
            get => _helperType;
            set
            {
                if (_helperType == value)
                    return;
                var old = _helperType;
                _helperType = value;
                HelperChanged?.Invoke(old, value);
            }
        }

        private void CreateHelperLayers()
        {
            LinkLines = new RenderableRoot(_loadingContext);
            ConstructionVolumes = new RenderableRoot(_loadingContext);
            ConstructionControlPathWYSIWYG = new RenderableRoot(_loadingContext);
            WindowSpaceUniform = new RenderableRoot(_loadingContext);
            MetaGeometries = new RenderableRoot(_loadingContext);
            foreach (var layer in new[] { LinkLines, ConstructionVolumes, ConstructionControlPathWYSIWYG, WindowSpaceUniform, MetaGeometries })
                NodeManager.Add(layer.Node);
        }

        /// <summary>Whether the view or one of its child controls has the keyboard focus.</summary>
        public bool HasFocusWithChildren() => Focused || ContainsFocus;

        /// <summary>
        /// Picks in the scene at a window point and puts the hit into the selection. Without
        /// <paramref name="add"/> the selection is emptied first; with <paramref name="toggle"/> a hit that is
        /// selected already is taken out again. A hit whose renderable transfers its selection selects its
        /// parent, unless <paramref name="runTransferSeleciton"/> is false. The raw hits (nearest on top) stay in
        /// <see cref="Selection.SelectionSet.RawSelection"/>. Returns the world point picked, or an invalid point
        /// when nothing was hit.
        /// </summary>
        public virtual Point3 SelectByMouse(Point3 windowLoc, bool add = false, bool toggle = true, bool runTransferSeleciton = true)
        {
            var hits = (SelectByMouse(Scene, windowLoc) ?? Enumerable.Empty<IRenderable>()).Where(h => h != null).ToList();
            SelectSet.RawSelection.Clear();
            for (int i = hits.Count - 1; i >= 0; i--)
                SelectSet.RawSelection.Push(hits[i]);
            if (!add)
                SelectSet.Clear();
            IRenderable hit = null;
            foreach (var h in hits)
            {
                var target = h;
                if (runTransferSeleciton)
                    while (target.TransferSelection && target.Parent is IRenderable parent && !(parent is RenderableRoot))
                        target = parent;
                if (target.Selectable && SelectSet.CanSelect(target))
                {
                    hit = target;
                    break;
                }
            }
            if (hit == null)
                return Point3.Invalid;
            if (toggle && SelectSet.Contains(hit))
                SelectSet.Remove(hit);
            else
                SelectSet.Add(hit);
            return WindowToWorld(windowLoc);
        }

        /// <summary>Selects what lies in a window area of the scene (added to the selection); returns it.</summary>
        public RenderableList SelectByArea(Rect windowArea)
        {
            var found = SelectByArea(Scene, windowArea) ?? new RenderableList();
            SelectSet.Add(SelectSet.Filter(found).ToList());
            return found;
        }

        /// <summary>Fits the camera to one renderable.</summary>
        public void Fit(IRenderable renderable) => Fit(new[] { renderable });

        /// <summary>Fits the camera to a window area.</summary>
        public void Fit(Rect windowArea) => DoFit(windowArea);
    }
}
