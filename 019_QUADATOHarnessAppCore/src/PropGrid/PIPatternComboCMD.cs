using System;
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
    /// Line pattern editor of the renderables' pattern property (RendPattern): a list of the
    /// members of the given enum (LPattern), for its callers
    /// (ControlFactory, PropGridControlCache), like its sibling RendWidthEditor: it shows the
    /// pattern of the given renderables and turns the chosen pattern into one command that sets
    /// it on all of them.
    /// </summary>
    public class PIPatternComboCMD : PIEnumCombo, IPropertyBarControl, IPropertyBarControlCMD
    {
        private readonly List<IRenderable> _r = new List<IRenderable>();

        public PIPatternComboCMD(Type patternEnum, IGraphicsControl grCtrl) : base(patternEnum)
        {
        }

        public new void SetValue(object[] vals, object[] senders)
        {
            var patterns = vals.OfType<RendPattern>().ToList();
            _r.Clear();
            _r.AddRange(patterns.Select(p => (IRenderable)p.Rend));
            base.SetValue(patterns.Select(p => (object)p.Pattern).ToArray(), senders);
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var pattern = PrepareValueForSetToObj(null);
            return pattern == null ? null : new CmdSetPattern(_r, (LPattern)pattern, ctrl, true);
        }
    }
}
