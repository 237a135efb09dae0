using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Designer.Controls.PropEditors;
using Xunit;

namespace QUADATO.Harness.Designer.Tests
{
    /// <summary>
    /// The property-grid editor of the workdesk's "create dimensions for" setting: values of several objects are merged,
    /// a flag they disagree on stays each object's own, the agreed flags are written.
    /// </summary>
    public class ADimVisibilityEditorTests
    {
        [Fact]
        public void DisagreeingFlagKeepsEachObjectsValue()
        {
            using (var editor = new ctrlADimVisibilty())
            {
                var a = new ADimVisibility { Wires = true, Bundle = true };
                var b = new ADimVisibility { Wires = false, Bundle = true };
                editor.SetValue(new object[] { a, b }, new object[] { null, null });

                var newA = (ADimVisibility)editor.PrepareValueForSetToObj(a);
                var newB = (ADimVisibility)editor.PrepareValueForSetToObj(b);

                Assert.True(newA.Wires);
                Assert.False(newB.Wires);
                Assert.True(newA.Bundle && newB.Bundle);
                Assert.False(newA.CablesRounded || newB.CablesFlat);
                Assert.Null(editor.PrepareValueForSetToObj("not a visibility"));
            }
        }
    }
}
