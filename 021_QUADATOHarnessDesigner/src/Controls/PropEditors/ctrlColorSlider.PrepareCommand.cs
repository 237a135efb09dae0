using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    // The rest of ctrlColorSlider: the PrepareCommand of IPropertyBarControlCMD.
    public partial class ctrlColorSlider
    {
        /// <summary>
        /// The command that gives the parts SetValue was called with the slider's transparency (the slider runs 0..100
        /// for 0..1, as SetValue reads it); null when no part is left in the organizer.
        /// </summary>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            if (_org == null || _occIDs == null)
                return null;
            var renderables = _occIDs.Select(id => _org.GetOccurrenceByID(id)).OfType<OccPartBase>()
                .Select(occ => occ.GetRenderable()).Where(r => r != null).ToList();
            if (renderables.Count == 0)
                return null;
            return new Actuator.Commands.Common.CmdSetColorTransparency(renderables, slider.Value / 100f, ctrl, false);
        }
    }
}
