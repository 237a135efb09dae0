using System.Collections.Generic;
using System.Text;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// How the cells of a drawing raster are named. Cells are counted from the raster's origin
    /// corner, columns along X, rows along Y; the INV variants count both from the opposite end.
    /// </summary>
    public class LabelDescriptor
    {
        /// <remarks>Numbered as the API's raster label type (each reversed kind is its kind + 4); <see cref="GRAY"/> has no API counterpart.</remarks>
        public enum LABEL_TYPE
        {
            /// <summary>A, B, C ... cell by cell, row after row (Z is followed by AA).</summary>
            LT_LETTERS = 0,
            /// <summary>1, 2, 3 ... cell by cell, row after row.</summary>
            LT_NUM = 1,
            /// <summary>Row letter and column number, e.g. "B3".</summary>
            LT_GRID = 2,
            /// <summary>Column letter and row number, e.g. "c2".</summary>
            LT_CHESSBOARD = 3,
            LT_LETTERSINV = 4,
            LT_NUMINV = 5,
            LT_GRIDINV = 6,
            LT_CHESSBOARDINV = 7,
            /// <summary>Cells are not named.</summary>
            GRAY = 8
        }

        public LabelDescriptor(LABEL_TYPE type)
        {
            LabelType = type;
        }

        public LABEL_TYPE LabelType { get; set; }

        public LabelDescriptor Clone() => new LabelDescriptor(LabelType);

        /// <summary>The name of cell (<paramref name="x"/>, <paramref name="y"/>) of a raster of <paramref name="countX"/> x <paramref name="countY"/> cells.</summary>
        public string GetDescription(int countX, int countY, int x, int y)
        {
            bool inv = LabelType == LABEL_TYPE.LT_LETTERSINV || LabelType == LABEL_TYPE.LT_NUMINV
                || LabelType == LABEL_TYPE.LT_GRIDINV || LabelType == LABEL_TYPE.LT_CHESSBOARDINV;
            if (inv)
            {
                x = countX - 1 - x;
                y = countY - 1 - y;
            }
            switch (LabelType)
            {
                case LABEL_TYPE.LT_LETTERS:
                case LABEL_TYPE.LT_LETTERSINV:
                    return Letters(y * countX + x);
                case LABEL_TYPE.LT_NUM:
                case LABEL_TYPE.LT_NUMINV:
                    return (y * countX + x + 1).ToString();
                case LABEL_TYPE.LT_GRID:
                case LABEL_TYPE.LT_GRIDINV:
                    return Letters(y) + (x + 1);
                case LABEL_TYPE.LT_CHESSBOARD:
                case LABEL_TYPE.LT_CHESSBOARDINV:
                    return Letters(x).ToLowerInvariant() + (y + 1);
                default:
                    return string.Empty;
            }
        }

        /// <summary>0 → A, 25 → Z, 26 → AA ...</summary>
        private static string Letters(int index)
        {
            var sb = new StringBuilder();
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
                sb.Insert(0, (char)('A' + (n - 1) % 26));
            return sb.ToString();
        }
    }

    /// <summary>
    /// A raster laid over a drawing: <see cref="CountX"/> x <see cref="CountY"/> cells over a
    /// <see cref="Size"/>, from <see cref="Offset"/>, with the cells named by
    /// <see cref="LabelType"/>.
    /// </summary>
    public class R2DRaster : BaseTransform2DVHSyncRenderable
    {
        private Vector3 _size;
        private int _countX;
        private int _countY;

        public R2DRaster(Point3 offset, Vector3 size, int countX, int countY, bool showBorder, bool showLabel, FlexFont labelFont,
            LabelDescriptor labelType, float lineWidth, LPattern pattern, FlexColor color, bool register) : base(null)
        {
            Offset = offset;
            _size = size;
            _countX = countX;
            _countY = countY;
            ShowBorder = showBorder;
            ShowLabel = showLabel;
            LabelFont = labelFont;
            LabelType = labelType;
            Width = lineWidth;
            Style = new Style(ID) { Color = color, LineColor = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        public Point3 Offset { get; set; }

        public Vector3 Size
        {
            get => _size;
            set { _size = value; Update(); }
        }

        public int CountX
        {
            get => _countX;
            set { _countX = value; Update(); }
        }

        public int CountY
        {
            get => _countY;
            set { _countY = value; Update(); }
        }

        public bool ShowBorder { get; set; }

        public bool ShowLabel { get; set; }

        public LabelDescriptor LabelType { get; set; }

        public FlexLocation LabelLocation { get; set; } = FlexLocation.Default;

        public FlexFont LabelFont { get; set; }

        /// <summary>The raster's cell lines.</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            for (int i = 0; i <= _countX && _countX > 0; i++)
            {
                float x = Offset.X + _size.X * i / _countX;
                Node.Add(new Line3DGeometry(new Point3(x, Offset.Y, 0f), new Point3(x, Offset.Y + _size.Y, 0f)));
            }
            for (int j = 0; j <= _countY && _countY > 0; j++)
            {
                float y = Offset.Y + _size.Y * j / _countY;
                Node.Add(new Line3DGeometry(new Point3(Offset.X, y, 0f), new Point3(Offset.X + _size.X, y, 0f)));
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Offset;
            yield return Offset + _size;
        }
    }
}
