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

        public R2DPrintFrame(string name) : base(null)
        {
            Name = name;
            Add(new R2DInnerGrid(this));
        }

        /// <summary>Number of page (row, column) counted row by row from the top left, from 1.</summary>
        public static int GetPageNumber(int row, int column, int columns) => row * columns + column + 1;

        /// <summary>The page number text: "page/pages".</summary>
        public static string CreatePageNumberText(int pageNumber, int rows, int columns) => pageNumber + "/" + rows * columns;

        /// <summary>The scale text: "1:scale".</summary>
        public static string CreateScaleText(float scale) => "1:" + scale.ToString(System.Globalization.CultureInfo.InvariantCulture);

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

    /// <summary>
    /// The page grid inside a print frame: places the texts (page numbers, scale) of each page
    /// cell at one of its corners or edges.
    /// </summary>
    public class R2DInnerGrid : BaseTransform2DVHSyncRenderable
    {
        private readonly R2DPrintFrame _frame;

        public R2DInnerGrid(R2DPrintFrame frame) : base(null)
        {
            _frame = frame;
        }

        /// <summary>
        /// Where a text goes in page cell (row, column), relative to the frame: the lower left
        /// corner of the text's box placed at <paramref name="location"/> in the cell (rows count
        /// from the top).
        /// </summary>
        public Point3 CalculateTextPosition(string text, MathLib.Styling.FlexLocation location, MathLib.Styling.FlexFont font, int row, int column)
        {
            float w = _frame.PageWidth, h = _frame.PageHeight;
            float x0 = column * w, y0 = (_frame.Rows - row - 1) * h;
            float textW = (text ?? string.Empty).Length * font.Size * 0.6f, textH = font.Size;
            float x;
            switch (location.HLocation)
            {
                case MathLib.Styling.TxtHLocation.Right: x = x0 + w - textW; break;
                case MathLib.Styling.TxtHLocation.Center: x = x0 + (w - textW) / 2; break;
                default: x = x0; break;
            }
            float y;
            switch (location.VLocation)
            {
                case MathLib.Styling.TxtVLocation.Top: y = y0 + h - textH; break;
                case MathLib.Styling.TxtVLocation.Center: y = y0 + (h - textH) / 2; break;
                default: y = y0; break;
            }
            return new Point3(x, y, 0f);
        }
    }

    /// <summary>A renderable that shows grips to be dragged when it is selected.</summary>
    public interface IGrippable
    {
    }

    /// <summary>
    /// A text of a print frame (page number, scale). It remembers where the user last dragged it
    /// (<see cref="LastPos"/>) until its occurrence has taken the new place over.
    /// </summary>
    public class R2DPrintFrameText : R2DText, IGrippable
    {
        public R2DPrintFrameText(Point3 position, float rotation, string text, TextBrackets brackets, MathLib.Styling.FlexFont font, MathLib.Styling.FlexLocation location, MathLib.Styling.FlexColor color, bool register)
            : base(position, rotation, text, brackets, font, location, color, register) { }

        /// <summary>Where the text was last dragged to (invalid when not since taken over).</summary>
        public MathLib.Point2 LastPos { get; private set; } = MathLib.Point2.Invalid;

        public void UpdateLastPosition(MathLib.Point2 position) => LastPos = position;

        public void ResetLastPosition() => LastPos = MathLib.Point2.Invalid;
    }
}
