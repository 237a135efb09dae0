using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Colour editor of the renderables' colour property (RendColor), for
    /// its callers (ControlFactory, PropGridControlCache), like its sibling RendWidthEditor: it
    /// shows the colour of the given renderables and turns the picked colour into one command
    /// that sets it on all of them.
    /// </summary>
    public class PIColorPickerCMD : PIColorPicker, IPropertyBarControl, IPropertyBarControlCMD
    {
        private readonly List<IRenderable> _r = new List<IRenderable>();

        public PIColorPickerCMD(IGraphicsControl grCtrl)
        {
        }

        public new void SetValue(object[] vals, object[] senders)
        {
            var colors = vals.OfType<RendColor>().ToList();
            _r.Clear();
            _r.AddRange(colors.Select(c => c.Rend));
            base.SetValue(colors.Select(c => (object)c.Color).ToArray(), senders);
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            return new CmdSetColor(_r, (FlexColor)PrepareValueForSetToObj(null), ctrl, true);
        }
    }
}
