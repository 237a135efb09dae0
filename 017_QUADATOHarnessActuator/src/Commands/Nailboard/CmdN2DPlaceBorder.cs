/*
 * Sets up a nailboard drawing command that lets the user browse the library for a border and place
 * it. The base browse command takes the category filter and the caption given here to drive the
 * part browser, and places the chosen item through the operator this class creates.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPlaceBorder : BaseN2DPlaceBrowseCommand
    {
        #region Constructor Methods
        public CmdN2DPlaceBorder(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        { 
        }
        #endregion
        #region Helper Methods

        /// <summary>
        /// Placement goes through the drawing-place operator, built on the same drawing and parent
        /// node that this command was given.
        /// </summary>
        protected override BaseN2DPlace GetPlaceOperator()
        {
            return new OpN2DPlaceDrawing(Drawing, _parentNode);
        }

        #endregion
        #region Protected Properties

        protected override CategoryType[] _Filter
        {
            // The browser offers only items of the Border category.
            get { return new CategoryType[] { CategoryType.Border }; }
        }

        protected override string GetPartBrowserCaption()
        {
            return Singleton<LRS>.Instance["Drawing", "pbSelectBorder", "pbSelectBorder"];
        }
        #endregion

        #region IClonable Members

        public override object Clone()
        {
            return null;
        }

        #endregion
    }
}
