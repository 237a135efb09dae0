// The API's image import into a designer
// (Designer.ImportImage): 017's image import with the corner at FirstPoint and the size given instead of
// the second click. A missing height or width follows the image's aspect ratio; both missing keep the
// size the image is placed with.
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public class CmdD3DImportImageWithSizeR : CmdD3DImportImageBaseR
    {
        private readonly ValueHolder _height;
        private readonly ValueHolder _width;

        public CmdD3DImportImageWithSizeR(FlexBaseOrganizer organizer, string path, ValueHolder height, ValueHolder width)
            : base(organizer, path)
        {
            _height = height;
            _width = width;
        }

        /// <summary>
        /// The corner is fixed where the first point is given; the image is then sized (in the view's
        /// placing frame, growing right and down as the interactive import does) and the command ends.
        /// </summary>
        protected override void HandleFirstClick(Point3 pos)
        {
            base.HandleFirstClick(pos);

            if (_rnd != null && (_height != null || _width != null))
            {
                float ratio = _rnd.Width2HeightRatio;
                float width = _width != null ? (float)_width.NumVal : (float)_height.NumVal * ratio;
                float height = _height != null ? (float)_height.NumVal : (float)_width.NumVal / ratio;
                Point3 diagonalEnd = pos + _mTrans * Vector3.UnitX * width + _mTrans * Vector3.NegativeUnitY * height;
                _rnd.UpdateShapeFromDiagonal(pos, diagonalEnd, _mTrans);
            }
            Finish();
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DImportImageWithSizeR(_org, _file, _height, _width);
        }
    }
}
