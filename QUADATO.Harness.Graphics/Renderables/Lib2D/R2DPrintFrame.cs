using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// The frame of what a drawing prints: a paper of a size less its margins (left, top, right,
    /// bottom), each paper unit covering <see cref="Scale"/> drawing units, over one page or
    /// <see cref="Columns"/> x <see cref="Rows"/> pages. The frame's origin is its lower left
    /// corner; pages are counted row by row from the top left.
    /// </summary>
    public class R2DPrintFrame : BaseTransform2DVHSyncRenderable
    {
        private float _width, _height;
        private float _left, _top, _right, _bottom;
        private float _scale = 1f;
        private bool _multipage;
        private int _columns = 1, _rows = 1;

        public R2DPrintFrame(string name) : base((IRenderableParams)null)
        {
            Name = name;
        }

        public float Scale => _scale;

        public int Columns => _multipage ? _columns : 1;

        public int Rows => _multipage ? _rows : 1;

        public void SetSize(float width, float height)
        {
            _width = width;
            _height = height;
            Update();
        }

        public void SetMargin(float left, float top, float right, float bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
            Update();
        }

        public void SetScale(float scale)
        {
            _scale = scale;
            Update();
        }

        public void SetMultipage(bool multipage)
        {
            _multipage = multipage;
            Update();
        }

        public void SetMultipage(int columns, int rows)
        {
            _columns = Math.Max(1, columns);
            _rows = Math.Max(1, rows);
            Update();
        }

        /// <summary>Width of one page's printed area in drawing units.</summary>
        public float PageWidth => Math.Max(0f, _width - _left - _right) * _scale;

        public float PageHeight => Math.Max(0f, _height - _top - _bottom) * _scale;

        /// <summary>A camera looking straight down at page <paramref name="index"/>, showing exactly its printed area.</summary>
        public CameraBase GetCamera(int index)
        {
            int col = Columns == 0 ? 0 : index % Columns;
            int row = Columns == 0 ? 0 : index / Columns;
            var center = new Point3(Translation.X + (col + 0.5f) * PageWidth, Translation.Y + (Rows - row - 0.5f) * PageHeight, 0f);
            return new CameraBase
            {
                Target = center,
                Position = new Point3(center.X, center.Y, center.Z + 1f),
                Up = Vector3.UnitY,
                Width = PageWidth,
                Height = PageHeight
            };
        }

        /// <summary>The frame and the page borders.</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            float w = PageWidth * Columns, h = PageHeight * Rows;
            for (int i = 0; i <= Columns; i++)
                Node.Add(new Line3DGeometry(new Point3(i * PageWidth, 0f, 0f), new Point3(i * PageWidth, h, 0f)));
            for (int j = 0; j <= Rows; j++)
                Node.Add(new Line3DGeometry(new Point3(0f, j * PageHeight, 0f), new Point3(w, j * PageHeight, 0f)));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            yield return new Point3(PageWidth * Columns, PageHeight * Rows, 0f);
        }
    }
}
