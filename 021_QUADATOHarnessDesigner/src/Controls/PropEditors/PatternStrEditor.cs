/*
 * Closes PatternTxtEditor over string, so text-valued pattern properties reuse its loading and
 * command building unchanged.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    public class PatternStrEditor : PatternTxtEditor<string>
        {
        }
    }
