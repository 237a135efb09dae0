using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SelectionSetTests
    {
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
