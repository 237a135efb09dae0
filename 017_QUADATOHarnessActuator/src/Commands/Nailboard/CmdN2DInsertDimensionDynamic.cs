/*
 * Inserts a dimension between two given points with its text at a given position, with no
 * interaction. It overrides the InsertDimesnion step of CmdN2DInsertDimension. The override builds
 * a horizontal R2DDimension with the project's default 2D font and applies the display
 * configuration's dimension settings when one exists. It then computes the value and text, adds
 * the renderable to the parent node, renders the view and creates the dimension occurrence.
 * CreatedDimension exposes the base class's _occDimension to callers.
 */
namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    using QUADATO.Harness.Actuator.Commands.Common2D;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Utils.Dimensions;
    using QUADATO.Harness.ProjectCore;

    public class CmdN2DInsertDimensionDynamic : CmdN2DInsertDimension
    {
        private Point3 _point1;
        private Point3 _point2;
        private Point3 _textPosition;
        private R2DDimension _dimensionRndr;

        public ProjectCore.Occurrences.Nailboard.OccNDimension CreatedDimension { get => _occDimension; }

        public CmdN2DInsertDimensionDynamic(Flex2DDrawing drawing, Point3 point1, Point3 point2, Point3 textPosition)
            : base(drawing, drawing.CurrentView.Scene, drawing.CurrentDisplayConfiguration)
        {
            _point1 = point1;
            _point2 = point2;
            _textPosition = textPosition;
        }

        protected override void InsertDimesnion()
        {
            _dimensionRndr = new R2DDimension(_point1, _point2, _textPosition, DimOrientation.Horizontal, false, null, TextBrackets.None, FlexProject.CurrentProject.Settings.DefaultTextFont2D);

            // Without a display configuration, the renderable keeps the constructor's settings,
            // including the project default font.
            if (_displayConfiguration != null)
            {
                _dimensionRndr.ShowUnits = _displayConfiguration.Dimension.ShowUnits;
                _dimensionRndr.ShowLines = _displayConfiguration.Dimension.ShowLines;
                _dimensionRndr.TextPrefix = _displayConfiguration.Dimension.Prefix;
                _dimensionRndr.TextSuffix = _displayConfiguration.Dimension.Suffix;
                _dimensionRndr.TextFont = _displayConfiguration.Dimension.Font;
                _dimensionRndr.Color = _displayConfiguration.Dimension.Color;
            }
            // The value is computed after all settings are applied and before the original text is
            // built.
            _dimensionRndr.ComputeValueFromPosition();
            _dimensionRndr.ComputeOriginalText();
            
            _dimensionRndr.TreeNodeVisible = true;

            // If the node refuses the renderable, _CreatedEntity stays unset, but rendering and
            // occurrence creation still run.
            if (_parentNode.Add(_dimensionRndr))
            {
                _CreatedEntity = _dimensionRndr;
            }
            _drawing.CurrentView.Render();
            CreateDimensionOccurrence(_dimensionRndr);
        }

        public override object Clone()
        {
            // The clone reuses the stored points and text position, so it produces the same
            // dimension.
            return new CmdN2DInsertDimensionDynamic(_drawing, _point1, _point2, _textPosition);
        }
    }
}
