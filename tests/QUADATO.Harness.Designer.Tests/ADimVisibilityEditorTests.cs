using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Designer.Controls.PropEditors;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// The workdesk's "create dimensions for" setting in the property grid: for two selected settings that disagree on
    /// a flag its box shows neither; an edit of another flag is written to both, each keeping its own value of the
    /// first, and is undone.
    /// </summary>
    public class ADimVisibilityEditorTests
    {
        [Fact]
        public void DisagreeingFlagKeepsEachObjectsValueWhenAnotherIsEdited()
        {
            var a = new WorkdeskSettings { ShowDimensions = new ADimVisibility { Wires = true } };
            var b = new WorkdeskSettings { ShowDimensions = new ADimVisibility { Wires = false } };
            var invoker = new CommandInvoker();

            using (var view = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl())
            using (var form = new Form { Width = 400, Height = 600 })
            using (var grid = new AppCore.PropGrid.PropGrid { Width = 380 })
            {
                form.Controls.Add(grid);
                form.Show();
                grid.Init(invoker, view);
                grid.SelectedObjects = new object[] { a, b };
                Application.DoEvents();

                var editor = (ctrlADimVisibilty)grid.Controls.Cast<Control>().Single(c => c.Name == nameof(WorkdeskSettings.ShowDimensions));
                Assert.Equal(CheckState.Indeterminate, ((CheckBoxX)editor.Controls["chbWires"]).CheckState);
                ((CheckBoxX)editor.Controls["chbBundles"]).Checked = true;

                Assert.True(a.ShowDimensions.Wires && a.ShowDimensions.Bundle);
                Assert.True(!b.ShowDimensions.Wires && b.ShowDimensions.Bundle);
                invoker.Undo();
                Assert.False(a.ShowDimensions.Bundle || b.ShowDimensions.Bundle);
                Assert.True(a.ShowDimensions.Wires);
            }
        }
    }
}
