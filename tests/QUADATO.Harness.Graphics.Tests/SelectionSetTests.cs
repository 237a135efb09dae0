using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SelectionSetTests
    {
        [Fact]
        public void AddsRemovesAndReportsMembers()
        {
            var set = new SelectionSet();
            int changes = 0;
            set.SelectionChanged += (s, e) => changes++;
            var a = new R3DPolycylinderInterpolated(1f, null);
            var b = new R3DPolycylinderBendChecking(1f, null);

            Assert.True(set.Add(a));
            Assert.True(set.Add(b));
            Assert.False(set.Add(a));
            Assert.Equal(2, set.Count);
            Assert.Same(b, set.SelectedItem);
            Assert.Equal(new object[] { a, b }, set.GetSelectionArray());

            set.Remove(b);
            Assert.Same(a, set.SelectedItem);
            set.Clear();
            Assert.Equal(0, set.Count);
            Assert.Null(set.SelectedItem);
            Assert.Equal(4, changes);
        }

        [Fact]
        public void TypeFilterKeepsOtherRenderablesOutUntilPopped()
        {
            var set = new HighLightSet();
            // As the operators do: the filters are reset on push and the list is filled in place.
            set.PushSettings(true);
            set.FilterType = QUADATO.Harness.Core.SelectionFilterType.Type;
            set.FilterTypeList.Add(typeof(R3DPolycylinderBendChecking));
            Assert.False(set.Add(new R3DPolycylinderInterpolated(1f, null)));
            Assert.True(set.Add(new R3DPolycylinderBendChecking(1f, null)));
            set.PopSettings();
            Assert.True(set.Add(new R3DPolycylinderInterpolated(1f, null)));
        }
    }
}
