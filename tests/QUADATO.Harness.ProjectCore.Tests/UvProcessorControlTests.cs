using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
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

        /// <summary>
        /// The user types into a text cell the text another row already holds: the edit is undone and
        /// the processor keeps its texts (StringToBoolControl's strings, StringToColorControl's keys).
        /// </summary>
        [Fact]
        public void EditsThatRepeatAnotherRowsTextAreUndone()
        {
            var toBool = new UvStringToBoolProcessor { Values = new[] { "a", "b" } };
            var toColor = new UvStringToColorProcessor { Strings = new[] { "a", "b" }, Colors = new[] { FlexColor.Red, FlexColor.Blue } };
            foreach (var processor in new UvProcessor[] { toBool, toColor })
                using (var form = new Form())
                {
                    var control = processor.GetControl();
                    form.Controls.Add(control);
                    form.Show();
                    var grid = Grids(control).Single();
                    Assert.True(grid.StartEditing(2, 1));
                    grid.Editor.Text = "a";
                    grid.FinishEditing();
                    Assert.Equal("b", grid[2, 1]);
                }
            Assert.Equal(new[] { "a", "b" }, toBool.Values);
            Assert.Equal(new[] { "a", "b" }, toColor.Strings);
        }

        /// <summary>
        /// Initialize called again on the shown control (as its Processor setter advises) lists each
        /// condition once, so grid rows still match the processor's condition indexes.
        /// </summary>
        [Fact]
        public void ConditionsControlInitializedAgainListsEachConditionOnce()
        {
            var processor = new UvValueHolderToBoolProcessor();
            processor.AddCondition(UNIT_CLASS.NUMBER);
            processor.AddCondition(UNIT_CLASS.NUMBER);
            using (var form = new Form())
            {
                var control = (ValueHolderToSomethingControl<bool>)processor.GetControl();
                form.Controls.Add(control);
                form.Show();
                Assert.True(control.Initialize(processor));
                var grid = Grids(control).Single();
                Assert.Equal(grid.Rows.Fixed + 2, grid.Rows.Count);
            }
        }

        /// <summary>
        /// An interval condition given a comparison operator becomes a comparison with that operator.
        /// </summary>
        [Fact]
        public void IntervalTurnedIntoAComparisonTakesTheOperator()
        {
            var processor = new UvValueHolderToBoolProcessor();
            processor.AddCondition(UNIT_CLASS.NUMBER);
            Assert.True(processor.SetLowerEndpoint(0, "1"));
            Assert.True(processor.SetOperator(0, Comparation.C_IN));
            Assert.IsType<IntervalBool>(processor[0]);

            Assert.True(processor.SetOperator(0, Comparation.C_GREATER));

            Assert.Equal(Comparation.C_GREATER, Assert.IsType<SimpleConditionBool>(processor[0]).ConditionOperator);
        }

        private static IEnumerable<FlexFlexGrid> Grids(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is FlexFlexGrid grid)
                    yield return grid;
                foreach (var inner in Grids(child))
                    yield return inner;
            }
        }
    }
}
