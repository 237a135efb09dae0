using System.Windows.Forms;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.ProjectCore.UvProcessors;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// The UVP editor's value processors: each gives its editing control (GetControl, as 019's
    /// UvpComplexEditorControl asks for it when the user adds the processor), which reads its icons and
    /// image list from its resources and is shown.
    /// </summary>
    public class UvProcessorControlTests
    {
        [Fact]
        public void ProcessorsGiveTheirControls()
        {
            var processors = new UvProcessor[]
            {
                new UvColorToBoolProcessor(), new UvStringToBoolProcessor(), new UvStringToColorProcessor(),
                new UvValueHolderToBoolProcessor()
            };
            foreach (var processor in processors)
                using (var form = new Form())
                {
                    var control = processor.GetControl();
                    form.Controls.Add(control);
                    form.Show();
                    Application.DoEvents();
                    Assert.True(control.Visible);
                }
        }
    }
}
