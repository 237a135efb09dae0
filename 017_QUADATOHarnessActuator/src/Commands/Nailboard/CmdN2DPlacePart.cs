/*
 * Offers a nailboard drawing command that browses the library for parts or clips and places the
 * chosen item at a point. The base class runs the browsing and the placement, and this class
 * supplies the category filter, the browser caption and the copy used to run the command again.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPlacePart : BaseN2DPlaceBrowseCommandToPoint
    {
        #region Constructor Methods
        public CmdN2DPlacePart(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        {

        }
        #endregion

        #region Protected Properties

        protected override CategoryType[] _Filter
        {
            get
            {
                // Limits the browser to the Part and Clip categories, passing the array to the
                // base as it stands.
                return new CategoryType[] {
                                            CategoryType.Part, 
                                            CategoryType.Part,
                                            CategoryType.Clip,
                                           };
            }
        }

        protected override string GetPartBrowserCaption()
        {
            return Singleton<LRS>.Instance["Drawing", "pbSelectPart", "pbSelectPart"];
        }
        #endregion

        #region IClonable Members

        public override object Clone()
        {
            // The copy is attached to the scene of the drawing's current view rather than to the
            // parent node this command was given. It carries over the placed part's id and version
            // and the view name, so that running it again places the same item.
            CmdN2DPlacePart newCmd = new CmdN2DPlacePart(Drawing, Drawing.CurrentView.Scene);
            //drawings place partID and place partver are set after UndoInCommand, so it has to be updaded before reInvoke
            newCmd.SetReinvokeFields(this._placedPartId, this._placedPartVer, this._placeViewName);
            return newCmd;
        }
        #endregion
    }
}
